using System.Windows.Controls;
using Xunit;

namespace SportsDataInterface.Tests.Common
{
    public class WpfLoadTests
    {
        private class SampleControl : UserControl { }

        [Fact]
        public void UserControlSubclassResolves()
        {
            Assert.Equal(typeof(System.Windows.DependencyObject), typeof(SampleControl).BaseType.BaseType.BaseType.BaseType.BaseType.BaseType.BaseType);
        }
    }
}
