using SportsDataInterface.Constants;
using SportsDataInterface.Domain.Resources.Data;
using SportsDataInterface.Domain.Resources.Reports;
using SportsDataInterface.Domain.Resources.Engines;
using SportsDataInterface.Domain.Services.Reports;
using SportsDataInterface.Presentation.Common.Models;
using SportsDataInterface.Presentation.Common.ViewModels.LiveInserts;
using System.Windows;
using System.Windows.Controls;
using SportsDataInterface.Presentation.Common.EventMessages.LiveInserts;
using SportsDataInterface.Domain.SafeTimers;
using SportsDataInterface.Domain.Extensions;
using SportsDataInterface.Presentation.Common.Dispatcher;
using System.Security.Cryptography;
using SportsDataInterface.Domain.Resources.Rounds;
using SportsDataInterface.Domain.Resources.Events;
using SportsDataInterface.Domain.Resources.Teams;
using SportsDataInterface.Presentation.Common.EventMessages.Events;
using SportsDataInterface.Domain.Resources.Salons;
using SportsDataInterface.Domain.Resources.Venues;
using SportsDataInterface.Domain.Services;
using SportsDataInterface.Domain.Services.Scoring;
using SportsDataInterface.Domain.Services.ArtBoard;
using SportsDataInterface.Domain.Services.AlertService;
using SportsDataInterface.Domain.Services.POService;
using SportsDataInterface.Domain.Services.Salons;
using SportsDataInterface.Domain.Util.LEXmlParsers;
using SportsDataInterface.Domain.Services.LiveDataBackups;
using SportsDataInterface.Domain.Resources.ArtBoard;
using SportsDataInterface.Domain.Util.Serialization;
using Newtonsoft.Json;
using System.Collections.Concurrent;
using SportsDataInterface.Domain.Constants;
using System.Windows.Threading;
using SportsDataInterface.Domain.Services.ApplicationServices;
using SportsDataInterface.Domain.Resources.Sba;
using SportsDataInterface.Presentation.Common.EventMessages.Reports;
using SportsDataInterface.Domain.Util.POService;
using FlowRunningOrderByTime = SportsDataInterface.Domain.Resources.Reports.FlowRunningOrderByTime;
using PageElement = SportsDataInterface.Domain.Resources.Reports.PageElement;
using Newtonsoft.Json.Linq;
using System.Windows.Controls.Primitives;
using SportsDataInterface.Domain.Services.LiveInserts;
using SportsDataInterface.Presentation.Common.Validators.PageSetup;
using SportsDataInterface.Presentation.Common.Rossxpression.Dataset.MessageModel;
using SportsDataInterface.Presentation.Common.Factories;
using System.Windows.Interop;
using SportsDataInterface.Domain.Engines.LiveInserts;
using SportsDataInterface.Domain.Resources.LiveInserts;
using SportsDataInterface.Domain.Resources.Engines.LiveInserts;
using SportsDataInterface.Presentation.Common.Common;

namespace SportsDataInterface.Presentation.Common.Views.LiveInserts
{
    /// <summary>
    /// Interaction logic for VizTrioSocketControl.xaml
    /// </summary>
    public partial class VizTrioSocketControl : UserControl
    {
        /// <summary>
        /// The registered name must stay "LiveInsertViewModel" to match the CLR wrapper, or XAML
        /// attributes and bindings will not find it. The default is null and no change callback is
        /// registered, so a new value triggers nothing through this metadata.
        /// </summary>
        public static readonly DependencyProperty LiveInsertViewModelProperty =
           DependencyProperty.Register("LiveInsertViewModel", typeof(LiveInsertViewModel), typeof(VizTrioSocketControl), new PropertyMetadata(null));
        /// <summary>
        /// Keep the accessors to GetValue and SetValue only, because bindings and styles write the
        /// dependency property directly and skip this wrapper.
        /// </summary>
        public LiveInsertViewModel LiveInsertViewModel
        {
            get => (LiveInsertViewModel)GetValue(LiveInsertViewModelProperty);
            set => SetValue(LiveInsertViewModelProperty, value);
        }

        public VizTrioSocketControl()
        {
            InitializeComponent();
            // Set after InitializeComponent, so it replaces any DataContext the markup put on the
            // root, and existing bindings re-evaluate. Each instance gets its own view model.
            // Because this DataContext is local, a parent's binding on LiveInsertViewModel
            // resolves against this view model unless it names a source.
            DataContext = new VizTrioSocketViewModel();
        }
    }
}
