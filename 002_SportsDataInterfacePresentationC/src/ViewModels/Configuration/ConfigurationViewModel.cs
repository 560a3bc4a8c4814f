/*
 * Builds the category tree from the configuration container resolved at construction and keeps at
 * most one category marked selected. LoadCategories recurses depth-first and passes each node its
 * level, while the SelectedCategory setter walks the whole tree so that every node's IsSelected
 * matches the selection.
 */
using System.Collections.Generic;
using System.Linq;

namespace SportsDataInterface.Presentation.Common.ViewModels.Configuration
{
	using Domain.Configuration;
	using Domain.Managers;

	public class ConfigurationViewModel : ProjectViewModel
	{
		public ViewModelCollection<CategoryViewModel> Categories { get; } = new ViewModelCollection<CategoryViewModel>();

		private CategoryViewModel _selectedCategory = null;

		public ConfigurationViewModel() 
		{
			var container = DependencyManager.Instance.ResolveInstance<IConfigurationContainer>();

			LoadCategories(Categories, container.Categories, 0);
		}

		private void LoadCategories(ViewModelCollection<CategoryViewModel> viewModels, IEnumerable<Category> models, int level)
		{
			viewModels.Clear();

			foreach (var category in models)
			{
				var viewModel = new CategoryViewModel(this, category, level);
				viewModels.Add(viewModel);

				// Children are loaded after their parent is added, so levels count up from 0 at
				// the roots.
				LoadCategories(viewModel.Categories, category.Categories, level + 1); 
			}

			// Runs at every recursion level but always picks the first root category, or none if
			// there are no root categories.
			SelectedCategory = Categories.FirstOrDefault();
		}

		private void UpdateSelectedCategory(IEnumerable<CategoryViewModel> categories)
		{
			foreach (var category in categories)
			{
				// Every node is visited, so the previous selection is cleared wherever it sits in
				// the tree.
				category.IsSelected = _selectedCategory == category;

				UpdateSelectedCategory(category.Categories);
			}
		}

		public CategoryViewModel SelectedCategory
		{
			get
			{
				return _selectedCategory;
			}
			set
			{
				if (_selectedCategory != value)
				{
					_selectedCategory = value;

					NotifyPropertyChanged(nameof(SelectedCategory));

					UpdateSelectedCategory(Categories);
				}
			}
		}
	}
}
