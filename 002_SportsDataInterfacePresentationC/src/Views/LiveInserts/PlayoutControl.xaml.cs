/*
 * Holds a fixed set of sample tab rows for the playout control's markup to bind to; each row pairs
 * a tab name with a value and an editable override.
 */
using System.Collections.Generic;
using System.Windows.Controls;

namespace SportsDataInterface.Presentation.Common.Views.LiveInserts
{
    public partial class PlayoutControl : UserControl
    {
        /// <summary>
        /// A mutable row with public setters, so a two-way binding can write an edited Override
        /// back into the row.
        /// </summary>
        public class SampleTabSet
        {
            // fixed
            public string Tab { get; set; }
            public string Value { get; set; }

            // modified
            public string Override { get; set; } = string.Empty;
        }

        /// <summary>
        /// A plain List raises no change notifications, so every row is added in the constructor,
        /// before any binding reads the list.
        /// </summary>
        public List<SampleTabSet> SampleTabs { get; } = [];

        public PlayoutControl()
        {
            InitializeComponent();

            // Rows keep this insertion order in the list. Tab names are not unique: two rows use
            // P11, so anything looking rows up by Tab would find both.
            SampleTabs.Add(new() { Tab = "L01", Value = "PTS" });
            SampleTabs.Add(new() { Tab = "L02", Value = "AST" });
            SampleTabs.Add(new() { Tab = "L03", Value = "FG" });
            SampleTabs.Add(new() { Tab = "P10", Value = "HOU" });
            SampleTabs.Add(new() { Tab = "P11", Value = "FRED VANVLEET" });
            SampleTabs.Add(new() { Tab = "P11", Value = "5" });
            SampleTabs.Add(new() { Tab = "P12", Value = "PG" });
            SampleTabs.Add(new() { Tab = "S11", Value = "20" });
            SampleTabs.Add(new() { Tab = "S12", Value = "10" });
            SampleTabs.Add(new() { Tab = "S13", Value = "7/19" });
            SampleTabs.Add(new() { Tab = "P20", Value = "CHI" });
            SampleTabs.Add(new() { Tab = "P21", Value = "ZACH LAVINE" });
            SampleTabs.Add(new() { Tab = "P22", Value = "8" });
            SampleTabs.Add(new() { Tab = "P23", Value = "SG" });
            SampleTabs.Add(new() { Tab = "S21", Value = "25" });
            SampleTabs.Add(new() { Tab = "S22", Value = "7" });
            SampleTabs.Add(new() { Tab = "S23", Value = "8/15" });
            // The N01.Enabled row stores its flag as the string "1" in Value, like every other
            // row.
            SampleTabs.Add(new() { Tab = "N01", Value = "Sample Note Text Here" });
            SampleTabs.Add(new() { Tab = "N01.Enabled", Value = "1" });
        }
    }
}
