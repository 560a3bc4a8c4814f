/*
 * Presents a service's loadable score bug configurations grouped by their Category string, with
 * one ScoreBugConfigurationCategoryViewModel per group holding one ScoreBugConfigurationViewModel
 * per configuration. Each item's LoadCommand loads that configuration, tells the user a restart is
 * needed and shuts the application down.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace SportsDataInterface.Presentation.Common.ViewModels.Configuration
{
	using Commands;
	using Domain.Configuration;
	using Domain.Dialogs;
	using Domain.Managers;
	using Domain.Services;

	public class ScoreBugViewModel : BaseViewModel
	{
		public ObservableCollection<ScoreBugConfigurationCategoryViewModel> Categories { get; } = new ObservableCollection<ScoreBugConfigurationCategoryViewModel>();
		public ScoreBugViewModel(ILoadableConfigurationService service)
		{
			// GroupBy keeps groups in the order their keys first appear, and items within a group
			// keep their source order.
			var cs = service.Configurations.GroupBy(x => x.Category);
			foreach (var c in cs)
			{
				var ccv = new ScoreBugConfigurationCategoryViewModel(c.Key);
				Categories.Add(ccv);

				foreach(var x in c)
				{
					var cv = new ScoreBugConfigurationViewModel(x);
					ccv.Configurations.Add(cv);
				}
			}
		}
	}

	public class ScoreBugConfigurationCategoryViewModel
	{
		public ScoreBugConfigurationCategoryViewModel(string name)
		{
			Name = name;
		}

		public string Name { get; }
		public ObservableCollection<ScoreBugConfigurationViewModel> Configurations { get; } = new ObservableCollection<ScoreBugConfigurationViewModel>();
	}

	public class ScoreBugConfigurationViewModel
	{
		public ScoreBugConfigurationViewModel(ILoadableConfiguration configuration)
		{
			Configuration = configuration;
		}

		public ILoadableConfiguration Configuration { get; }

		public RelayCommand LoadCommand
		{
			get
			{
				return new RelayCommand(Load);
			}
		}

		/// <summary>
		/// The dialog service is resolved on each call. If Load throws, the exception is rethrown
		/// before the alert and the shutdown, so the application keeps running.
		/// </summary>
		private void Load(object obj)
		{			
			var app = DependencyManager.Instance.ResolveInstance<IApplicationDialogService>();
			try
			{
				Configuration.Load();
				app.Alert("Score bug configuration loaded.  You must restart SRDI.\n\nThe application will now exit.", "Load Configuration", false);
				Application.Current.Shutdown();
			}
			catch(Exception)
			{
				throw;
			}
		}
	}
}
