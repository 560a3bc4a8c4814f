/*
 * Loads the control's XAML and then gives it its own freshly created view model as DataContext. A
 * separate live insert view model can be passed in from outside through a dependency property.
 */
using SportsDataInterface.Presentation.Common.ViewModels.LiveInserts;
using System.Windows;
using System.Windows.Controls;

namespace SportsDataInterface.Presentation.Common.Views.LiveInserts
{
    /// <summary>
    /// Interaction logic for GardadexXpressionControl.xaml
    /// </summary>
    public partial class GardadexXpressionControl : UserControl
    {
        /// <summary>
        /// Registered with a null default, so the property reads null until a binding or caller
        /// sets it.
        /// </summary>
        public static readonly DependencyProperty LiveInsertViewModelProperty =
           DependencyProperty.Register("LiveInsertViewModel", typeof(LiveInsertViewModel), typeof(GardadexXpressionControl), new PropertyMetadata(null));
        public LiveInsertViewModel LiveInsertViewModel
        {
            get => (LiveInsertViewModel)GetValue(LiveInsertViewModelProperty);
            set => SetValue(LiveInsertViewModelProperty, value);
        }

        public GardadexXpressionControl()
        {
            InitializeComponent();
            // Runs after InitializeComponent, so bindings declared in the XAML resolve against
            // this new instance. Each control therefore gets its own view model rather than
            // inheriting one.
            DataContext = new GardadexXpressionViewModel();
        }
    }
}
