/*
 * Base for the runtime state of a user element, holding the element and a page service. Subclasses
 * override ValidateProperties to fill unset values from the element's properties, and Update
 * raises Updated.
 */
using System;
using SportsDataInterface.Domain.PageServices;
using SportsDataInterface.Domain.Projects;

namespace SportsDataInterface.Domain.UserElements
{
    public class UserElementState : BindableBase, IUserElementState
    {
        #region Constructor

        public UserElementState(IPageService pageService, UserElement userElement)
        {
            this.PageService = pageService;
            this.UserElement = userElement;
        }

        #endregion

        #region Properties

        public UserElement UserElement { get; }

        public IPageService PageService { get; }

        #endregion

        #region Events

        public event EventHandler Updated;

        #endregion

        #region Methods

        protected virtual void OnUpdated()
        {
            this.Updated?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// The base only raises Updated, so an override must call the base or OnUpdated for Updated
        /// to fire.
        /// </summary>
        public virtual void Update()
        {
            this.OnUpdated();
        }

        public virtual void ValidateProperties()
        {
        }

        #endregion
    }
}
