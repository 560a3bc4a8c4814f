/*
 * Builds a small fixed set of player stat rows right after the XAML loads, and exposes them
 * through a read-only list property for the control's markup to bind to.
 */
using System.Collections.Generic;
using System.Windows.Controls;

namespace SportsDataInterface.Presentation.Common.Views.LiveInserts
{
    /// <summary>
    /// Interaction logic for LiveInsertUiControl.xaml
    /// </summary>
    public partial class LiveInsertUiControl : UserControl
    {
        public LiveInsertUiControl()
        {
            this.InitializeComponent();
            SampleData.Add(new SampleDataSet { Name = "F. VanVleet", Points = "20", Assists = "10", FieldGoals = "7/19" });
            SampleData.Add(new SampleDataSet { Name = "Z. LaVine", Points = "25", Assists = "7", FieldGoals = "8/15" });
        }

        /// <summary>
        /// This list is created before the constructor body runs, so the Add calls there never see
        /// null. All stats are strings, which keeps text such as 7/19 as written.
        /// </summary>
        public List<SampleDataSet> SampleData { get;  } = new List<SampleDataSet>();

        public class SampleDataSet
        {
            public string Name { get; set; }
            public string Points { get; set; }
            public string Assists { get; set; }
            public string FieldGoals { get; set; }
        }
    }
}
