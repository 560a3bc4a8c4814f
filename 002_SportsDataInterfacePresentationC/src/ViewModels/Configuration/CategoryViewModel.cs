/*
 * Wraps one configuration category as a node in a tree owned by a ConfigurationViewModel, exposing
 * the model's name, sections and control and tracking which section is shown. Selection goes
 * through the owner: setting IsSelected to true or running SelectCommand assigns the owner's
 * SelectedCategory, which then resets IsSelected on every node. When the model's control is a
 * FrameworkElement whose DataContext is a CategoryConfigurationViewModel, the constructor links
 * that view model back to this node.
 */
using System.Collections.Generic;
using System.Linq;

namespace SportsDataInterface.Presentation.Common.ViewModels.Configuration
{
	using System.Windows;
	using Commands;
	using Domain.Configuration;

	public class CategoryViewModel : ProjectViewModel
	{
		public CategoryViewModel(ConfigurationViewModel configuration, Category model, int level)
		{
			_configuration = configuration;
			Model = model;
			Level = level;

			// Starts on the first section, or null when the model has none.
			SelectedSection = model.Sections.FirstOrDefault();

			if (model.Control is FrameworkElement fe)
			{
				if (fe.DataContext is CategoryConfigurationViewModel ccv)
				{
					ccv.CategoryViewModel = this;
				}
			}
		}

		public ViewModelCollection<CategoryViewModel> Categories { get; } = new ViewModelCollection<CategoryViewModel>();

		private ConfigurationViewModel _configuration;
		private bool _isSelected = false;

		public bool IsSelected
		{
			get
			{
				return _isSelected;
			}
			set
			{
				if (_isSelected != value)
				{
					_isSelected = value;

					NotifyPropertyChanged(nameof(IsSelected));

					// Only true is pushed to the owner; the owner sets false on the other nodes,
					// and setting true again on the selected node changes nothing because the
					// value is unchanged.
					if (value)
					{
						_configuration.SelectedCategory = this;
					}
				}
			}
		}

		private string _selectedSection = null;
		public string SelectedSection
		{
			get
			{
				return _selectedSection;
			}
			set
			{
				if (_selectedSection != value)
				{
					_selectedSection = value;
					NotifyPropertyChanged(nameof(SelectedSection));
				}
			}
		}

		public bool HasChildren
		{
			get
			{
				return Categories.Any();
			}
		}

		public Category Model { get; }

		public string Name
		{
			get
			{
				return Model.Name;
			}
		}

		public bool ProjectSpecific
		{
			get
			{
				return Model.ProjectSpecific;
			}
		}

		public object Control
		{
			get
			{
				return Model.Control;
			}
		}

		public int Level
		{
			get;
		}

		public bool HasSections
		{
			get
			{
				return Model.HasSections;
			}
		}

		public IEnumerable<string> Sections
		{
			get
			{
				return Model.Sections;
			}
		}

		public RelayCommand SelectCommand
		{
			get
			{
				return new RelayCommand(_ => _configuration.SelectedCategory = this);
			}
		}

		public RelayCommand SelectSectionCommand
		{
			get
			{
				return new RelayCommand(SelectSection);
			}
		}

		private void SelectSection(object o)
		{
			if (o is string section)
			{
				if (Sections.Contains(section))
				{
					SelectedSection = section;
				}
			}
		}
		
	}
}
