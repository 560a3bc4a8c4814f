/*
 * Control for a live insert that creates its own view model as DataContext once its XAML is
 * loaded. The shared live insert view model is exposed separately as a dependency property for the
 * host to bind.
 */
using SportsDataInterface.Domain.Services;
using SportsDataInterface.Presentation.Common.Extensions;
using SportsDataInterface.Presentation.Common.ViewModels.LiveInserts;
using System.Windows;
using System.Windows.Controls;

namespace SportsDataInterface.Presentation.Common.Views.LiveInserts
{
    /// <summary>
    /// Interaction logic for IntelligentInterfaceControl.xaml
    /// </summary>
    public partial class IntelligentInterfaceControl : UserControl
    {
        /// <summary>
        /// The default value is null, so consumers must handle the property being unset before a
        /// binding supplies it.
        /// </summary>
        public static readonly DependencyProperty LiveInsertViewModelProperty =
           DependencyProperty.Register("LiveInsertViewModel", typeof(LiveInsertViewModel), typeof(IntelligentInterfaceControl), new PropertyMetadata(null));
        public LiveInsertViewModel LiveInsertViewModel
        {
            get => (LiveInsertViewModel)GetValue(LiveInsertViewModelProperty);
            set => SetValue(LiveInsertViewModelProperty, value);
        }

        public IntelligentInterfaceControl()
        {
            InitializeComponent();
            // Assigning DataContext here replaces any inherited one, which keeps the control's
            // inner bindings pointed at this instance.
            DataContext = new IntelligentInterfaceViewModel();
        }
    }
}
