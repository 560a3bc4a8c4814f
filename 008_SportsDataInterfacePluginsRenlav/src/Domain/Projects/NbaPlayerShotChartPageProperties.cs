/*
 * Shot chart settings with two fixed option tables, shot type and time split, each mapping a
 * display label to a short code.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using SportsDataInterface.Domain.Sports.Basketball.Projects;

namespace SportsDataInterface.Plugins.RenlavanNba.Domain.Projects
{
    public class NbaPlayerShotChartPageProperties : PlayerShotChartPageProperties
    {
        /// <summary>
        /// Nine shot types, covering field goals, three pointers and two pointers, each as all,
        /// made or missed; for example "Three Pointers (Made)" maps to "3pt-made". XmlIgnore keeps
        /// the table out of serialized settings, and each read returns a new dictionary.
        /// </summary>
        [XmlIgnore]
        public override Dictionary<string, string> ShotTypeOptions =>
            new Dictionary<string, string>
            {
                {"Field Goals (All)", "fg"},
                {"Field Goals (Made)", "fg-made"},
                {"Field Goals (Missed)", "fg-missed"},
                {"Three Pointers (All)", "3pt"},
                {"Three Pointers (Made)", "3pt-made"},
                {"Three Pointers (Missed)", "3pt-missed"},
                {"Two Pointers (All)", "2pt"},
                {"Two Pointers (Made)", "2pt-made"},
                {"Two Pointers (Missed)", "2pt-missed"}
            };

        /// <summary>
        /// Ten splits: the whole game, regulation, the current quarter, each of the four quarters,
        /// each half and overtime. Quarters use period codes, so "3rd Quarter" maps to "period3".
        /// </summary>
        [XmlIgnore]
        public override Dictionary<string, string> ShotSplitOptions =>
            new Dictionary<string, string>
            {
                { "Game", "game"},
                { "Regulation Time", "regulation"},
                { "Current Quarter", "currentperiod"},
                { "1st Quarter", "period1"},
                { "2nd Quarter", "period2"},
                { "3rd Quarter", "period3"},
                { "4th Quarter", "period4"},
                { "1st Half", "half1"},
                { "2nd Half", "half2"},
                { "Overtime", "overtime"}

            };
    }
}
