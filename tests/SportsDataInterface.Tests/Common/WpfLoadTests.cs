using System.Windows.Controls;
using SportsDataInterface.Presentation.Common.Views.PageSetup;
using Xunit;

namespace SportsDataInterface.Tests.Common
{
    public class WpfLoadTests
    {
        /// <summary>
        /// Code naming WPF types runs here: the view's type and its WPF base types resolve.
        /// </summary>
        [Fact]
        public void ViewTypeResolvesOnThisMachine()
        {
            Assert.True(typeof(PageSetupView).IsSubclassOf(typeof(UserControl)));
        }
    }
}
