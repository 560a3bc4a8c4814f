/*
 * Tracks which collection owns each project entity: every item inserted into one of these
 * collections gets its Container set to that collection. The typed subclasses below add no members
 * and only fix the element type.
 */
using System.Collections.ObjectModel;


namespace SportsDataInterface.Domain.Projects.Collections
{
	public class ProjectEntityCollection<T> : ObservableCollection<T> where T : ProjectEntity<T>
	{
		#region Methods
		/// <summary>
		/// Add and Insert on ObservableCollection both go through InsertItem, so this one override
		/// covers both. Container is assigned before base.InsertItem runs, so CollectionChanged
		/// handlers raised by the base call already see the item's new container.
		/// </summary>
		protected override void InsertItem(int index, T item)
		{
			item.Container = this;

			base.InsertItem(index, item);
		}
		#endregion Methods
	}

	public class PageFolderCollection        : ProjectEntityCollection<PageFolder> {}
	public class PageCollection              : ProjectEntityCollection<Page> {}
	public class FieldCollection             : ProjectEntityCollection<Field> {}
	public class UserElementCollection       : ProjectEntityCollection<UserElement> {}
	public class CustomFieldArgumentCollection: ProjectEntityCollection<CustomFieldArgument> {}
	public class CustomFieldKeyCollection    : ProjectEntityCollection<CustomFieldKey> {}
	public class LinkedReportCollection      : ProjectEntityCollection<LinkedReport> {}
}
