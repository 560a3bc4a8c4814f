/*
 * Socket-based live insert control that loads its XAML and then installs a newly created view
 * model as its DataContext. An outer live insert view model is carried separately in a dependency
 * property, so the control's own bindings and the host's value stay apart.
 */
using SportsDataInterface.Presentation.Common.ViewModels.LiveInserts;
using System.Windows;
using System.Windows.Controls;
using SportsDataInterface.Domain.Extensions;
using System.Security.Cryptography;
using SportsDataInterface.Domain.Services;
using Newtonsoft.Json;
using System.Collections.Concurrent;
using System.Windows.Threading;
using Newtonsoft.Json.Linq;
using System.Windows.Controls.Primitives;
using System.Windows.Interop;

namespace SportsDataInterface.Presentation.Common.Views.LiveInserts
{
    /// <summary>
    /// Interaction logic for VizTrioSocketControl.xaml
    /// </summary>
    public partial class VizTrioSocketControl : UserControl
    {
        /// <summary>
        /// The registered default is null; the property changes only when a binding or caller sets
        /// it.
        /// </summary>
        public static readonly DependencyProperty LiveInsertViewModelProperty =
           DependencyProperty.Register("LiveInsertViewModel", typeof(LiveInsertViewModel), typeof(VizTrioSocketControl), new PropertyMetadata(null));
        public LiveInsertViewModel LiveInsertViewModel
        {
            get => (LiveInsertViewModel)GetValue(LiveInsertViewModelProperty);
            set => SetValue(LiveInsertViewModelProperty, value);
        }

        public VizTrioSocketControl()
        {
            InitializeComponent();
            // This happens after InitializeComponent so the loaded elements pick up this view
            // model through DataContext inheritance. Without it, they would fall back to the
            // parent's DataContext.
            DataContext = new VizTrioSocketViewModel();
        }
    }
}
