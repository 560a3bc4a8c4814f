/*
 * Models a hitter's scorecard as a list of entries, one per plate appearance or base-running
 * event, with base movement, how the player was put out, RBI and errors. Fielded outs can be
 * printed in scorer notation. Each type has a copy constructor that deep-copies its lists, so a
 * copied scorecard shares no entry, out or list objects with its source.
 */
using System.Collections.Generic;
using System.Linq;

namespace SportsDataInterface.Domain.Sports.Baseball.Entities
{
    public class Scorecard
    {
        public string PlayerId { get; set; } = string.Empty;

        /// <summary>
        /// Get-only, so entries are added to this list in place.
        /// </summary>
        public List<ScorecardEntry> Entries { get; } = new List<ScorecardEntry>();

        public Scorecard() { }

        /// <summary>
        /// Each entry is copied through ScorecardEntry's own copy constructor. The clone must not
        /// be null.
        /// </summary>
        public Scorecard(Scorecard clone)
        {
            PlayerId = clone.PlayerId;
            clone.Entries.ForEach(x => Entries.Add(new ScorecardEntry(x)));
        }
    }

    /// <summary>
    /// Records one scorecard box: where the player started and ended on the bases, the result, and
    /// any ways they were put out or advanced.
    /// </summary>
    public class ScorecardEntry
    {
        public int Index { get; set; } = 0;

        public ScorecardEntryType Type { get; set; } = ScorecardEntryType.PlateAppearance;

        /// <summary>
        /// StartBase starts at int.MaxValue and EndBase at int.MinValue instead of zero;
        /// ActualEndBase starts at zero.
        /// </summary>
        public int StartBase { get; set; } = int.MaxValue;

        public int EndBase { get; set; } = int.MinValue;

        public int ActualEndBase { get; set; } = 0;

        public AtBatType Result { get; set; } = AtBatType.Unknown;

        public int Rbi { get; set; } = 0;

        public bool CaughtStealing { get; set; } = false;

        public bool PickedOff { get; set; } = false;

        public bool ForcedOut { get; set; } = false;

        public bool TaggedOut { get; set; } = false;

        public int StolenBases { get; set; } = 0;

        public bool Scored { get; set; } = false;

        public List<ScorecardFieldedOut> FieldedOuts { get; } = new List<ScorecardFieldedOut>();

        public List<int> ErrorPositions { get; } = new List<int>();

        public bool OutAtSecond { get; set; } = false;

        public bool OutAtThird { get; set; } = false;

        public bool OutAtHome { get; set; } = false;

        public bool KLooking { get; set; } = false;

        public bool KSwinging { get; set; } = false;

        public int Inning { get; set; } = 0;

        public ScorecardEntry() { }

        /// <summary>
        /// Copies every scalar. Each fielded out is copied again through its own copy constructor,
        /// and error positions are copied as int values into this entry's list, so changing the
        /// copy leaves the source unchanged.
        /// </summary>
        public ScorecardEntry(ScorecardEntry clone)
        {
            Index = clone.Index;
            Type = clone.Type;
            StartBase = clone.StartBase;
            EndBase = clone.EndBase;
            ActualEndBase = clone.ActualEndBase;
            Result = clone.Result;
            Rbi = clone.Rbi;
            CaughtStealing = clone.CaughtStealing;
            PickedOff = clone.PickedOff;
            TaggedOut = clone.TaggedOut;
            ForcedOut = clone.ForcedOut;
            StolenBases = clone.StolenBases;
            Scored = clone.Scored;
            Inning = clone.Inning;
            OutAtSecond = clone.OutAtSecond;
            OutAtThird = clone.OutAtThird;
            OutAtHome = clone.OutAtHome;
            KLooking = clone.KLooking;
            KSwinging = clone.KSwinging;

            clone.FieldedOuts.ForEach(x => FieldedOuts.Add(new ScorecardFieldedOut(x)));
            clone.ErrorPositions.ForEach(x => ErrorPositions.Add(x));
        }
    }
    /// <summary>
    /// Records one fielded out: the position that made the putout and the positions that assisted,
    /// in order.
    /// </summary>
    public class ScorecardFieldedOut
        : System.IComparable<ScorecardFieldedOut>
    {
        public int OutNumber { get; set; } = 0;

        public int OutPosition { get; set; } = 0;

        public List<int> AssistPositions { get; } = new List<int>();

        public ScorecardFieldedOut() { }

        public ScorecardFieldedOut(ScorecardFieldedOut clone)
        {
            OutNumber = clone.OutNumber;
            OutPosition = clone.OutPosition;
            clone.AssistPositions.ForEach(x => AssistPositions.Add(x));
        }

        /// <summary>
        /// Orders only by OutNumber, so sorting a list of outs puts them in the order the outs were
        /// made. The other argument must not be null.
        /// </summary>
        public int CompareTo(ScorecardFieldedOut other)
            => OutNumber.CompareTo(other.OutNumber);

        /// <summary>
        /// Gives numbers only, for example "6-4-3".
        /// </summary>
        public override string ToString() => ToString(false);

        /// <summary>
        /// Joins the assists with dashes, then adds the putout position. For example, assists [6,
        /// 4] and putout 3 give "6-4-3", or "SS-2B-1B" with labels. With no assists only "3" is
        /// returned, with no leading dash.
        /// </summary>
        public string ToString(bool showLabels)
        {
            var assists = string.Empty;

            if (AssistPositions.Count > 0)
            {
                assists = string.Join("-", AssistPositions.Select(x => Label(x, showLabels)));
                assists += "-";
            }

            return assists + Label(OutPosition, showLabels);
        }

        /// <summary>
        /// Without labels any integer is printed as is. With labels, positions 1 to 9 map to
        /// standard abbreviations, and any other value gives the configured null placeholder.
        /// </summary>
        private string Label(int position, bool showLabel)
        {
            if (!showLabel)
                return position.ToString();

            switch (position)
            {
                case 1: return "P";
                case 2: return "C";
                case 3: return "1B";
                case 4: return "2B";
                case 5: return "3B";
                case 6: return "SS";
                case 7: return "LF";
                case 8: return "CF";
                case 9: return "RF";
                default: return Domain.Configuration.FormattingManager.Instance.NullValuePlaceholder;
            }
        }
    }
}
