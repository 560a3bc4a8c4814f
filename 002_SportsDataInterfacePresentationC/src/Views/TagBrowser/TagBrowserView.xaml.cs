using System.Windows;

namespace SportsDataInterface.Presentation.Common.Views.TagBrowser
{
    /// <summary>
    /// Dialog window; the opener supplies its view model.
    /// </summary>
    public partial class TagBrowserView : Window
    {
        public TagBrowserView()
        {
            InitializeComponent();
        }
    }
}
