namespace SportsDataInterface.Plugins.RenlavanMlb.Presentation.Main.Views
{
    using System.Windows;
    using System.Windows.Controls;
    using SportsDataInterface.Domain.Sports.Baseball.Services;
    using SportsDataInterface.Plugins.RenlavanMlb.Presentation.Main.ViewModels;

    /// <summary>
    /// Interaction logic for MainTabControl.
    /// </summary>
    public partial class MainTabControl : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MainTabControl"/> class.
        /// </summary>
        /// <param name="renlavanMlbDataService">Data service.</param>
        public MainTabControl(BaseballDataService renlavanMlbDataService)
        {
            // Set before InitializeComponent so the tab bindings in the XAML resolve against this
            // view model as they are built.
            this.DataContext = new PluginMainViewModel(renlavanMlbDataService);
            this.InitializeComponent();
        }
    }
}
