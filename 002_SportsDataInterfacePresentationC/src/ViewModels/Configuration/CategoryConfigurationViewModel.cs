/*
 * Holds a back-reference to the CategoryViewModel whose control uses this as DataContext, with
 * change notification through SetField.
 */
namespace SportsDataInterface.Presentation.Common.ViewModels.Configuration
{
	public class CategoryConfigurationViewModel : ViewModelBase
	{
		public CategoryViewModel CategoryViewModel
		{
			get
			{
				return _categoryViewModel;
			}
			set
			{
				SetField(ref _categoryViewModel, value, "CategoryViewModel");
			}
		}
		private CategoryViewModel _categoryViewModel = null;
	}
}
