/*
 * Control for a graphics live insert. Once its XAML is loaded, it sets a fresh view model of its
 * own as DataContext, and it accepts the shared live insert view model through a dependency
 * property.
 */
using SportsDataInterface.Domain.Services;
using SportsDataInterface.Presentation.Common.Extensions;
using SportsDataInterface.Presentation.Common.ViewModels.LiveInserts;
using System.Windows;
using System.Windows.Controls;

namespace SportsDataInterface.Presentation.Common.Views.LiveInserts
{
    /// <summary>
    /// Interaction logic for TvGraphicsEgcControl.xaml
    /// </summary>
    public partial class TvGraphicsEgcControl : UserControl
    {
        /// <summary>
        /// Starts as null and holds whatever a parent binding or caller assigns.
        /// </summary>
        public static readonly DependencyProperty LiveInsertViewModelProperty =
           DependencyProperty.Register("LiveInsertViewModel", typeof(LiveInsertViewModel), typeof(TvGraphicsEgcControl), new PropertyMetadata(null));
        public LiveInsertViewModel LiveInsertViewModel
        {
            get => (LiveInsertViewModel)GetValue(LiveInsertViewModelProperty);
            set => SetValue(LiveInsertViewModelProperty, value);
        }

        public TvGraphicsEgcControl()
        {
            InitializeComponent();
            // Every control instance creates a separate view model, so state kept there is never
            // shared between two copies of this control.
            DataContext = new TvGraphicsEgcViewModel();
        }
    }
}
