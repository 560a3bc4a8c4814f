using SportsDataInterface.Constants;
using SportsDataInterface.Domain.Resources.Engines;
using SportsDataInterface.Domain.Resources.Events;
using SportsDataInterface.Domain.Resources.Rounds;
using SportsDataInterface.Domain.Services;
using SportsDataInterface.Domain.Services.PageSetup;
using SportsDataInterface.Presentation.Common.Common;
using SportsDataInterface.Presentation.Common.EventMessages.Events;
using SportsDataInterface.Presentation.Common.EventMessages.Reports;
using SportsDataInterface.Presentation.Common.Extensions;
using SportsDataInterface.Presentation.Common.Models;
using SportsDataInterface.Presentation.Common.ViewModels.PageSetup;
using System.Dynamic;
using System.Timers;
using System.Windows;
using System.Windows.Threading;
using SportsDataInterface.Domain.Util.POService;
using SportsDataInterface.Presentation.Common.Rossxpression.Dataset.MessageModel;

namespace SportsDataInterface.Presentation.Common.Views.PageSetup
{
    /// <summary>
    /// Interaction logic for LinkedReportsControl.xaml
    /// </summary>
    public partial class LinkedReportsControl : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Sets no DataContext in code, so the bindings in its markup resolve against the
        /// DataContext inherited from the hosting element, unless the markup assigns one itself.
        /// </summary>
        public LinkedReportsControl()
        {
            InitializeComponent();
          
        }
    }
}
