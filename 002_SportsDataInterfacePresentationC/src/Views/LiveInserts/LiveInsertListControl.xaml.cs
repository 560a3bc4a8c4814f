/*
 * List control whose code only loads its XAML. It sets no DataContext in code, so unless the XAML
 * assigns one, it inherits whatever its parent provides.
 */
using SportsDataInterface.Domain.Extensions;
using SportsDataInterface.Presentation.Common.ViewModels.Reports;
using System.Windows;
using System.Windows.Controls;
using SportsDataInterface.Presentation.Common.ViewModels.LiveInserts;

namespace SportsDataInterface.Presentation.Common.Views.LiveInserts
{
    /// <summary>
    /// Interaction logic for LiveInsertListControl.xaml
    /// </summary>
    public partial class LiveInsertListControl : UserControl
    {
        public LiveInsertListControl()
        {
            // The markup defines all of the list's content and bindings.
            InitializeComponent();
        }        
    }
}
