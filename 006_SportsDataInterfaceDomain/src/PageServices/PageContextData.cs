/*
 * Base for the context data a page service finds for a page. Subclasses must supply a token prefix
 * for each field index. Page and field entities default to null, and variable evaluation is
 * forwarded to the owning page service. The entity-list helpers wrap a single entity as a
 * one-element array and return a sequence unchanged.
 */
using System.Collections.Generic;

namespace SportsDataInterface.Domain.PageServices
{
	public abstract class PageContextData
	{
		#region Constructors
		public PageContextData(IPageService pageService)
		{
			this.PageService = pageService;
		}
		#endregion

		#region Properties
		protected IPageService PageService { get; }
		#endregion

		#region Methods
		public virtual IEnumerable<object> GetPageEntities(Projects.Page page) => null;
		public virtual IEnumerable<object> GetFieldEntities(int fieldIndex) => null;
		public abstract string GetTokenPrefix(int fieldIndex);
		public virtual IEnumerable<object> EvaluateVariable(string name) => this.PageService.EvaluateVariable(name);

		protected virtual IEnumerable<object> CreateEntityList(object entity) => new object[] { entity };
		protected virtual IEnumerable<object> CreateEntityList(IEnumerable<object> entities) => entities;
		#endregion
	}
}
