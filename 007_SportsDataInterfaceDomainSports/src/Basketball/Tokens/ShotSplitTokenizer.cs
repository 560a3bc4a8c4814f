using SportsDataInterface.Domain.Sports.Basketball.Entities;
using SportsDataInterface.Domain.Tokens;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using TVGraphics.Tokens;

namespace SportsDataInterface.Domain.Sports.Basketball.Tokens
{
    /// <summary>
    /// The tokenizer for the shot splits
    /// </summary>
    public class ShotSplitsTokenizer : BaseTokenizer
    {
        /// <summary>
        /// The shot information
        /// </summary>
        /// <value></value>
        public IEnumerable<ShotInformation> Shots { get; }

        /// <summary>
        /// The number of regulation periods for the game
        /// </summary>
        /// <value></value>
        public int RegulationPeriods { get; }

        /// <summary>
        /// Constructs a ShotSplitsTokenizer
        /// </summary>
        /// <param name="shots">The shot information</param>
        public ShotSplitsTokenizer(IEnumerable<ShotInformation> shots, int regulationPeriods)
        {
            // Free throws are removed once here, so no split or shot type under this tokenizer
            // ever includes them. The filter is lazy and runs again each time Shots is enumerated.
            Shots = shots.Where(x => x.Type != "FREETHROW");
            RegulationPeriods = regulationPeriods;
        }

        /// <summary>
        /// Gets the splits for the shots in the game
        /// </summary>
        /// <returns>Tokenizer for the shots in the game</returns>
        [TokenObject("game")]
        public ShotSubSplitsTokenizer ShotsInGame() => new ShotSubSplitsTokenizer(Shots, "game");

        /// <summary>
        /// Gets the splits for the shots in the regulation periods
        /// </summary>
        /// <returns>Tokenizer for the shots in the regulation periods</returns>
        [TokenObject("regulation")]
        public ShotSubSplitsTokenizer ShotsInRegulation() => new ShotSubSplitsTokenizer(
            Shots.Where(shot => shot.Period <= RegulationPeriods), "regulation");

        /// <summary>
        /// Gets the splits for the shots in the overtime periods
        /// </summary>
        /// <returns>Tokenizer for the shots in the overtime periods</returns>
        [TokenObject("overtime")]
        public ShotSubSplitsTokenizer ShotsInOvertime() => new ShotSubSplitsTokenizer(
            Shots.Where(shot => shot.Period > RegulationPeriods), "overtime");

        /// <summary>
        /// Gets the splits for the shots in the first half
        /// </summary>
        /// <returns>Tokenizer for the shots in the first half</returns>
        [TokenObject("half1")]
        public ShotSubSplitsTokenizer ShotsInHalf1() => new ShotSubSplitsTokenizer(
            Shots.Where(shot => shot.Period <= RegulationPeriods / 2), "half1");

        /// <summary>
        /// Gets the splits for the shots in the second half
        /// </summary>
        /// <returns>Tokenizer for the shots in the second half</returns>
        [TokenObject("half2")]
        public ShotSubSplitsTokenizer ShotsInHalf2() => new ShotSubSplitsTokenizer(
            Shots.Where(shot => shot.Period > RegulationPeriods / 2 && shot.Period <= RegulationPeriods), "half2");

        /// <summary>
        /// Gets the splits for the shots in the specified period(s)
        /// </summary>
        /// <param name="match">A regex match</param>
        /// <returns>Tokenizer for the shots in the period(s)</returns>
        [TokenArray("period", "period(?'index1'\\d+)(-(?'index2'\\d+))?")]
        public ShotSubSplitsTokenizer ShotsInPeriod(Match match)
        {
            // index1 always matches at least one digit. index2 is optional, so "period2" covers
            // the single period 2.
            var startPeriod = int.Parse(match.Groups["index1"].Value);

            var endPeriod = match.Groups["index2"].Success
                ? int.Parse(match.Groups["index2"].Value)
                : startPeriod;

            var split = string.Format("period{0}", startPeriod);
            // The split label only shows a range when the end is after the start. So "period2-2"
            // is labelled "period2".
            if (endPeriod > startPeriod) split += string.Format("-{0}", endPeriod);

            // A reversed range such as "period3-1" gives an empty split instead of swapping the
            // bounds. Its label is "period3".
            if (endPeriod < startPeriod)
                return new ShotSubSplitsTokenizer(Enumerable.Empty<ShotInformation>(), split);

            return new ShotSubSplitsTokenizer(Shots.Where(shot => (shot.Period >= startPeriod && shot.Period <= endPeriod)), split);
        }

        /// <summary>
        /// Gets the tokenized possible shot periods
        /// </summary>
        /// <returns>The tokenized shot periods</returns>
        [TokenArrayElements("period")]
        public IEnumerable<string> ShotsInPeriodElements()
        {
            // Only periods 1-4 and the two ranges are listed. Any other "periodN" or "periodN-M"
            // still resolves through ShotsInPeriod when it is requested.
            for (var i = 1; i <= 4; i++) yield return string.Format("period{0}", i);

            yield return "period1-3";
            yield return "period2-3";
        }
    }

    /// <summary>
    /// The tokenizer of the shots
    /// </summary>
    public class ShotsTokenizer : BaseTokenizer
    {
        /// <summary>
        /// The shot information
        /// </summary>
        /// <value></value>
        public IEnumerable<ShotInformation> Shots { get; }

        /// <summary>
        /// Constructs a ShotsTokenizer
        /// </summary>
        /// <param name="shots">The shot information</param>
        public ShotsTokenizer(IEnumerable<ShotInformation> shots, string split, string type)
        {
            // The filter is kept lazy, so Count, the shot lookup and the element list each
            // enumerate the shots again. The source shots are also filtered again on every pass.
            Shots = GetShotsByType(shots, type);
            Split = split;
            Type = type;
        }

        /// <summary>
        /// The number of shots for the statistic
        /// </summary>
        /// <value></value>
        [TokenValue("count")]
        public int Count => Shots.Count();

        /// <summary>
        /// The split of periods
        /// </summary>
        /// <value></value>
        [TokenValue("split")]
        public string Split { get; }

        /// <summary>
        /// The type of shot
        /// </summary>
        /// <value></value>
        [TokenValue("type")]
        public string Type { get; }

        /// <summary>
        /// Gets the tokenizer for shot information
        /// </summary>
        /// <param name="match">A regex match</param>
        /// <returns>The tokenizer for shot information</returns>
        [TokenArray("shot", "shot(?'index'\\d+)")]
        public ShotInformationTokenizer GetShotInformationTokenizer(Match match)
        {
            var index = int.Parse(match.Groups["index"].Value);
            // Shot numbers are 1-based in source order. "shot0" or a number past the count gives
            // null.
            if (index < 1 || index > Shots.Count()) return null;

            return new ShotInformationTokenizer(Shots.ElementAt(index - 1));
        }

        /// <summary>
        /// Gets the tokenized possible shot information
        /// </summary>
        /// <returns>The tokenized shot information</returns>
        [TokenArrayElements("shot")]
        public IEnumerable<string> GetShotInformationElements()
        {
            // One element is listed per filtered shot, so there are no elements for an empty
            // filter. The loop calls Count() on every pass.
            for (var i = 1; i <= Shots.Count(); i++) yield return string.Format("shot{0:0}", i);
        }

        /// <summary>
        /// Filters the shots based on the type of shot
        /// </summary>
        /// <param name="shots">The shot information</param>
        /// <param name="type">The type of shot</param>
        /// <returns>Shots by type</returns>
        private IEnumerable<ShotInformation> GetShotsByType(IEnumerable<ShotInformation> shots, string type)
        {
            return shots.Where(shot => FilterShotByType(shot, type));
        }

        /// <summary>
        /// Determines whether the shot in in the group based on type
        /// </summary>
        /// <param name="shot">The shot information</param>
        /// <param name="type">The shot type</param>
        /// <returns>True if the shot belongs in the group</returns>
        private bool FilterShotByType(ShotInformation shot, string type)
        {
            // Type names must match exactly. An unknown type falls through to false, giving an
            // empty shot list rather than an error. "fg" is the union of the 2pt and 3pt types,
            // and the made/missed variants split on Success.
            switch (type)
            {
                case "fg":
                    return shot.Type == "2-POINT FG" || shot.Type == "3-POINT FG";
                case "fg-made":
                    return shot.Success && (shot.Type == "2-POINT FG" || shot.Type == "3-POINT FG");
                case "fg-missed":
                    return !shot.Success && (shot.Type == "2-POINT FG" || shot.Type == "3-POINT FG");
                case "2pt":
                    return shot.Type == "2-POINT FG";
                case "2pt-made":
                    return shot.Success && shot.Type == "2-POINT FG";
                case "2pt-missed":
                    return !shot.Success && shot.Type == "2-POINT FG";
                case "3pt":
                    return shot.Type == "3-POINT FG";
                case "3pt-made":
                    return shot.Success && shot.Type == "3-POINT FG";
                case "3pt-missed":
                    return !shot.Success && shot.Type == "3-POINT FG";
                default:
                    return false;
            }
        }
    }

    /// <summary>
    /// Basketball sub-splits tokenizer
    /// </summary>
    public class ShotSubSplitsTokenizer : BaseTokenizer
    {
        /// <summary>
        /// The list of shot info objects for a split
        /// </summary>
        /// <value></value>
        public IEnumerable<ShotInformation> Shots { get; }

        /// <summary>
        /// Basketball sub splits tokenizer
        /// </summary>
        /// <param name="shots">The basketball game data</param>
        /// <param name="split">The sub split that is being tokenized</param>
        public ShotSubSplitsTokenizer(IEnumerable<ShotInformation> shots, string split)
        {
            // The shots are stored as given and not copied. Each type object below filters the
            // same sequence again.
            Shots = shots;
            Split = split;
        }

        /// <summary>
        /// The number of shot infroamtion objects in the split
        /// </summary>
        /// <value></value>
        [TokenValue("count")]
        public int Count => Shots.Count();

        /// <summary>
        /// The current split
        /// </summary>
        /// <value></value>
        [TokenValue("split")]
        public string Split { get; }

        /// <summary>
        /// Field goals in the split
        /// </summary>
        /// <value></value>
        [TokenObject("fg")]
        public ShotsTokenizer FieldGoals => new ShotsTokenizer(Shots, Split, "fg");

        /// <summary>
        /// Field goals made in the split
        /// </summary>
        /// <value></value>
        [TokenObject("fg-made")]
        public ShotsTokenizer FieldGoalsMade => new ShotsTokenizer(Shots, Split, "fg-made");

        /// <summary>
        /// Field goals missed in the split
        /// </summary>
        /// <value></value>
        [TokenObject("fg-missed")]
        public ShotsTokenizer FieldGoalsMissed => new ShotsTokenizer(Shots, Split, "fg-missed");

        /// <summary>
        /// 2-pointers in the split
        /// </summary>
        /// <value></value>
        [TokenObject("2pt")]
        public ShotsTokenizer TwoPointers => new ShotsTokenizer(Shots, Split, "2pt");

        /// <summary>
        /// 2-pointers made in the split
        /// </summary>
        /// <value></value>
        [TokenObject("2pt-made")]
        public ShotsTokenizer TwoPointersMade => new ShotsTokenizer(Shots, Split, "2pt-made");

        /// <summary>
        /// 2-pointers missed in the split
        /// </summary>
        /// <value></value>
        [TokenObject("2pt-missed")]
        public ShotsTokenizer TwoPointersMissed => new ShotsTokenizer(Shots, Split, "2pt-missed");

        /// <summary>
        /// 3-pointers in the split
        /// </summary>
        /// <value></value>
        [TokenObject("3pt")]
        public ShotsTokenizer ThreePointers => new ShotsTokenizer(Shots, Split, "3pt");

        /// <summary>
        /// 3-pointers made in the split
        /// </summary>
        /// <value></value>
        [TokenObject("3pt-made")]
        public ShotsTokenizer ThreePointersMade => new ShotsTokenizer(Shots, Split, "3pt-made");

        /// <summary>
        /// 3-pointers missed in the split
        /// </summary>
        /// <value></value>
        [TokenObject("3pt-missed")]
        public ShotsTokenizer ThreePointersMissed => new ShotsTokenizer(Shots, Split, "3pt-missed");
    }
}
