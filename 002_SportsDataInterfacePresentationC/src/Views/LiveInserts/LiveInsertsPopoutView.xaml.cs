/*
 * Window whose code-behind only loads its XAML, leaving content and data binding to the markup or
 * whoever opens the window.
 */
using SportsDataInterface.Presentation.Common.ViewModels.LiveInserts;
using System.Windows;
using System.Windows.Controls;

namespace SportsDataInterface.Presentation.Common.Views.LiveInserts
{
    /// <summary>
    /// Interaction logic for LiveInsertsPopoutView.xaml
    /// </summary>
    public partial class LiveInsertsPopoutView : Window
    {
        public LiveInsertsPopoutView()
        {
            // No DataContext is assigned here.
            InitializeComponent();
        }  
    }
}
