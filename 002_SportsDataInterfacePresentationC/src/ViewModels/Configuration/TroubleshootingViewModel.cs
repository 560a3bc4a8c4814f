/*
 * Holds a number of days, five by default, that GenerateCommand passes to the log manager's
 * SaveEventLogCrashEntries.
 */
using System.Windows;

namespace SportsDataInterface.Presentation.Common.ViewModels.Configuration
{
	using Commands;
	using Domain.Managers;

	public class TroubleshootingViewModel : BaseViewModel
	{
		public int NumberOfDays
		{
			get
			{
				return _numberOfDays;
			}
			set
			{
				if (_numberOfDays != value)
				{
					_numberOfDays = value;
					NotifyPropertyChanged(nameof(NumberOfDays));
				}
			}
		}
		private int _numberOfDays = 5;

		public RelayCommand GenerateCommand
		{
			get
			{
				return new RelayCommand(Generate);
			}
		}

		private void Generate(object obj)
		{
			LogManager.Instance.SaveEventLogCrashEntries(NumberOfDays);
		}
	}
}
