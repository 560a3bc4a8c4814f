/*
 * Supplies the fixed shot-type and shot-split choices for a team shot chart page by overriding the
 * base page properties, without adding any state of its own.
 */
using SportsDataInterface.Domain.Sports.Basketball.Projects;
using System.Collections.Generic;
using System;

namespace SportsDataInterface.Plugins.RenlavanNba.Domain.Projects
{
    public class NbaTeamShotChartPageProperties : TeamShotChartPageProperties
    {
        /// <summary>
        /// Rebuilt on each read and marked XmlIgnore, so these choices live in code and never in a
        /// saved project; each maps a display label to a short identifier.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public override Dictionary<string, string> ShotTypeOptions => new()
        {
            {"Field Goals (All)", "fg"},
            {"Field Goals (Made)", "fg-made" },
            {"Field Goals (Missed)", "fg-missed" },
            {"Three Pointers (All)", "3pt" },
            {"Three Pointers (Made)", "3pt-made" },
            {"Three Pointers (Missed)", "3pt-missed" },
            {"Two Pointers (All)", "2pt" },
            {"Two Pointers (Made)", "2pt-made" },
            {"Two Pointers (Missed)", "2pt-missed" }
        };

        /// <summary>
        /// Keys must stay unique, because the collection initializer calls Add and throws on a
        /// duplicate key whenever this property is read.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public override Dictionary<string, string> ShotSplitOptions => new()
        {
            {"Game", "game"},
            {"Regulation Time", "regulation" },
            {"Current Quarter", "currentperiod" },
            {"1st Quarter", "period1" },
            {"2nd Quarter", "period2" },
            {"3rd Quarter", "period3" },
            {"4th Quarter", "period4" },
            {"1st Half", "half1" },
            {"2nd Half", "half2" },
            {"Overtime", "overtime" }
        };
    }
}
