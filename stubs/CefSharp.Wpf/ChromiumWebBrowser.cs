// Stand-in for CefSharp's CefSharp.Wpf.ChromiumWebBrowser (and CefSharp.IWebBrowser). A browser is not rebuilt:
// the control shows its Address in a text box; typing or pasting an address and pressing Enter navigates to it,
// which raises AddressChanged as the real control does when a page redirects.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace CefSharp
{
    public interface IWebBrowser
    {
        string Address { get; }
    }
}

namespace CefSharp.Wpf
{
    public class ChromiumWebBrowser : TextBox, IWebBrowser
    {
        public static readonly DependencyProperty AddressProperty = DependencyProperty.Register(nameof(Address),
            typeof(string), typeof(ChromiumWebBrowser), new PropertyMetadata(null, OnAddressChanged));

        public ChromiumWebBrowser()
        {
            KeyDown += (s, e) =>
            {
                if (e.Key == Key.Enter)
                    Address = Text;
            };
        }

        public string Address
        {
            get => (string)GetValue(AddressProperty);
            set => SetValue(AddressProperty, value);
        }

        public event DependencyPropertyChangedEventHandler AddressChanged;

        private static void OnAddressChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var browser = (ChromiumWebBrowser)d;
            browser.Text = (string)e.NewValue;
            browser.AddressChanged?.Invoke(browser, e);
        }
    }
}
