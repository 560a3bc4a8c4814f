using SportsDataInterface.Domain.Services.AlertService;
using SportsDataInterface.Presentation.Common.EventMessages.LiveInserts;
using SportsDataInterface.Presentation.Common.ViewModels.LiveInserts;
using SportsDataInterface.Presentation.Common.Views.Scoring;
using SportsDataInterface.Presentation.Common.Windows;
using System.Windows;
using System.Windows.Controls;

namespace SportsDataInterface.Presentation.Common.Views.LiveInserts
{
    /// <summary>
    /// Interaction logic for LiveInsertsPopoutView.xaml
    /// </summary>
    public partial class LiveInsertsPopoutView : Window
    {
        /// <summary>
        /// A top-level window has no parent to inherit a DataContext from, so it must come from the
        /// markup or from whoever opens the window.
        /// </summary>
        public LiveInsertsPopoutView()
        {
            InitializeComponent();
        }  
    }
}
