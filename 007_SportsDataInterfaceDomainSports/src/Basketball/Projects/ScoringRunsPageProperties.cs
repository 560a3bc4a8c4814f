/*
 * Scoring-run page settings. The stored run type decides whether the page uses numbered blocks.
 * Only the "lastXX" type turns on blocks, and changing RunType raises change notices.
 */
using System.Collections.Generic;
using System.ComponentModel;

using System.Xml.Serialization;
using SportsDataInterface.Domain.Projects;

namespace SportsDataInterface.Domain.Sports.Basketball.Projects
{
    [XmlType("Domain.Sports.Basketball.Projects.ScoringRunsPageProperties")]
    public class ScoringRunsPageProperties : PageProperties
    {
        private string _runType = "selected";

        /// <summary>
        /// When blocked, the page uses 2-wide blocks with values from 1 to 99. Otherwise all three
        /// block values are 0.
        /// </summary>
        public override int BlockSize => IsBlocked ? 2 : 0;

        public override int MinimumBlockValue => IsBlocked ? 1 : 0;

        public override int MaximumBlockValue => IsBlocked ? 99 : 0;

        /// <summary>
        /// The comparison is exact, including case. It matches the stored value "lastXX", not the
        /// display label.
        /// </summary>
        private bool IsBlocked => RunType == "lastXX";

        [XmlAttribute("run-type")]
        [DefaultValue("selected")]
        public string RunType
        {
            get => _runType;
            set
            {
                if (_runType != value)
                {
                    _runType = value;
                    NotifyPropertyChanged(nameof(RunType));
                    NotifyUiChanged();
                }
            }
        }

        public override void Sync(PageProperties properties)
        {
            base.Sync(properties);

            if (properties is ScoringRunsPageProperties srpp)
            {
                RunType = srpp.RunType;
            }
        }

        /// <summary>
        /// Maps display labels to stored values. A new dictionary is built on each read.
        /// </summary>
        [XmlIgnore]
        public Dictionary<string, string> RunTypeOptions =>
            new()
            {
                {"Selected", "selected"},
                {"Streak (Unanswered)", "streak"},
                {"Last XX Points", "lastXX"},
            };
    }
}
