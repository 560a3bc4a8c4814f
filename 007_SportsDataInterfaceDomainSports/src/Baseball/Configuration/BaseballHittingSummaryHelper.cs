/*
 * Builds short text summaries of one batter's game from the recorded at-bats and totals on a
 * HittingPerformance, plus small lookups for position names, at-bat abbreviations and scorecard
 * fielding strings. Format turns one at-bat into a label. It reads a static table that
 * InitializeMappings fills on first use and adds RBI prefixes or an inning suffix. The summary
 * methods group at-bats by type into SortableStat entries and add run, RBI and stolen-base
 * entries. They then shorten the result. The flex version abbreviates or drops entries in a fixed
 * order until the text fits a length limit, and the full version keeps at most four entries,
 * chosen by SortableStat's ordering.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SportsDataInterface.Domain.Configuration;
using SportsDataInterface.Domain.Sports.Baseball.Entities;
using SportsDataInterface.Domain.Utilities;

namespace SportsDataInterface.Domain.Sports.Baseball.Configuration
{
    public static class BaseballHittingSummaryHelper
    {
        /// <summary>
        /// Null until the first Format call, then filled once by InitializeMappings.
        /// AddAtBatMapping writes straight into it, so it must only run after the dictionary
        /// exists.
        /// </summary>
        private static Dictionary<AtBatType, AtBatTypeMapping> _mappings;
        /// <summary>
        /// Fills the label table once. Each entry gives a plain singular label, a plain plural
        /// template, an expanded singular label and an expanded plural template, in that order. The
        /// plural templates take the count at {0}. Dictionary.Add throws on a repeated type, so
        /// each AtBatType may appear only once here.
        /// </summary>
        private static void InitializeMappings()
        {
            if (_mappings == null)
            {
                _mappings = new Dictionary<AtBatType, AtBatTypeMapping>();
                AddAtBatMapping(AtBatType.Single, "Single", "{0} Singles", "Single", "{0} Singles");
                AddAtBatMapping(AtBatType.Double, "Double", "{0} Doubles", "Double", "{0} Doubles");
                AddAtBatMapping(AtBatType.Triple, "Triple", "{0} Triples", "Triple", "{0} Triples");
                AddAtBatMapping(AtBatType.HomeRun, "Home Run", "{0} Home Runs", "Home Run", "{0} Home Runs");
                AddAtBatMapping(AtBatType.Flyout, "Flyout", "{0} Flyouts", "Flyout", "{0} Flyouts");
                AddAtBatMapping(AtBatType.Lineout, "Lineout", "{0} Lineouts", "Lineout", "{0} Lineouts");
                AddAtBatMapping(AtBatType.Groundout, "Groundout", "{0} Groundouts", "Groundout", "{0} Groundouts");
                AddAtBatMapping(AtBatType.Popout, "Popout", "{0} Popouts", "Popout", "{0} Popouts");
                // For these double- and triple-play types, only the expanded singular differs from
                // the plain label. Both plural forms keep the short code.
                AddAtBatMapping(AtBatType.FIDP, "FIDP", "{0} FIDP", "Flied into DP", "{0} FIDP");
                AddAtBatMapping(AtBatType.LIDP, "LIDP", "{0} LIDP", "Lined into DP", "{0} LIDP");
                AddAtBatMapping(AtBatType.GIDP, "GIDP", "{0} GIDP", "Grounded into DP", "{0} GIDP");
                AddAtBatMapping(AtBatType.PIDP, "PIDP", "{0} PIDP", "Popped into DP", "{0} PIDP");
                AddAtBatMapping(AtBatType.FITP, "FITP", "{0} FITP", "Flied into TP", "{0} FITP");
                AddAtBatMapping(AtBatType.LITP, "LITP", "{0} LITP", "Lined into TP", "{0} LITP");
                AddAtBatMapping(AtBatType.GITP, "GITP", "{0} GITP", "Grounded into TP", "{0} GITP");
                AddAtBatMapping(AtBatType.PITP, "PITP", "{0} PITP", "Popped into TP", "{0} PITP");
                AddAtBatMapping(AtBatType.Foulout, "Foulout", "{0} Foulouts", "Foulout", "{0} Foulouts");
                // The expanded singular here is "Grounded into FC", which the later "Fielder's
                // Choice" to "FC" replacement in the flex summary does not match.
                AddAtBatMapping(AtBatType.FieldersChoice, "Fielder's Choice", "{0} Fielder's Choice", "Grounded into FC", "{0} Fielder's Choice");
                AddAtBatMapping(AtBatType.Strikeout, "Strikeout", "{0} Strikeouts", "Strikeout", "{0} Strikeouts");
                AddAtBatMapping(AtBatType.Walk, "Walk", "{0} Walks", "Walk", "{0} Walks");
                AddAtBatMapping(AtBatType.IntentionalWalk, "IBB", "{0} IBB", "Intentional Walk", "{0} Intentional Walks");
                AddAtBatMapping(AtBatType.HitByPitch, "HBP", "{0} HBP", "Hit By Pitch", "{0} HBP");
                AddAtBatMapping(AtBatType.ReachedOnInterference, "Reached on Interference", "{0} Reached on Interference", "Reached on Interference", "{0} Reached on Interference");
                AddAtBatMapping(AtBatType.ReachedOnError, "Reached on Error", "{0} Reached on Error", "Reached on Error", "{0} Reached on Error");
                AddAtBatMapping(AtBatType.SacFly, "Sac Fly", "{0} Sac Flies", "Sac Fly", "{0} Sac Flies");
                AddAtBatMapping(AtBatType.SacBunt, "Sac Bunt", "{0} Sac Bunts", "Sac Bunt", "{0} Sac Bunts");
            }
        }
        /// <summary>
        /// Turns one at-bat into a label, given the expanded or plain choice, the count and an
        /// optional inning suffix. Types with no table entry, such as RBI, Runs or StolenBase, give
        /// an empty string and never get an inning. Callers drop entries with empty names on that
        /// basis.
        /// </summary>
        private static string Format(RecordedAtBat atBat, bool expanded, bool addInning, int amount)
        {
            InitializeMappings();
            string value = string.Empty;
            if (_mappings.ContainsKey(atBat.Type))
            {
                // A count above 1 takes the plural template. A count of 1 or less takes the
                // singular label, so a count of 3 for a Double in plain mode gives "3 Doubles".
                value = _mappings[atBat.Type].Format(expanded, amount);
                if (!string.IsNullOrEmpty(value))
                {
                    // RBI wording is added only to an expanded label for a single at-bat. Plural
                    // and plain labels never carry it, and the callers then rely on a separate RBI
                    // entry.
                    if (expanded && amount == 1)
                    {
                        switch (atBat.Type)
                        {
                            case AtBatType.SacFly:
                                // A sac fly with any RBI becomes "Sac Fly, RBI". The count is not
                                // shown, so 1 and 2 RBI read the same.
                                if (atBat.Rbi > 0)
                                {
                                    value = string.Format("{0}, RBI", value);
                                }
                                break;
                            case AtBatType.Walk:
                            case AtBatType.IntentionalWalk:
                            case AtBatType.HitByPitch:
                                // Walks and hit-by-pitch use the same suffix rule. For example, an
                                // Intentional Walk with Rbi 1 gives "Intentional Walk, RBI".
                                if (atBat.Rbi > 0)
                                {
                                    value = string.Format("{0}, RBI", value);
                                }
                                break;
                            case AtBatType.Groundout:
                            case AtBatType.Triple:
                            case AtBatType.Double:
                            case AtBatType.Single:
                                // Only 1 to 3 RBI change the label. A Double with Rbi 2 becomes
                                // "2-Run Double", and one with Rbi 0 or above 3 keeps "Double".
                                // Groundout shares this rule, so Rbi 1 gives "RBI Groundout".
                                switch (atBat.Rbi)
                                {
                                    case 1:
                                        value = string.Format("RBI {0}", value);
                                        break;
                                    case 2:
                                        value = string.Format("2-Run {0}", value);
                                        break;
                                    case 3:
                                        value = string.Format("3-Run {0}", value);
                                        break;
                                }
                                break;
                            case AtBatType.HomeRun:
                                // For home runs, 1 gives "Solo Home Run" and 4 replaces the whole
                                // label with "Grand Slam". Any other value, including 0, leaves
                                // "Home Run" unchanged.
                                switch (atBat.Rbi)
                                {
                                    case 1:
                                        value = string.Format("Solo {0}", value);
                                        break;
                                    case 2:
                                        value = string.Format("2-Run {0}", value);
                                        break;
                                    case 3:
                                        value = string.Format("3-Run {0}", value);
                                        break;
                                    case 4:
                                        value = "Grand Slam";
                                        break;
                                }
                                break;
                            // These three cases change nothing and behave like types without a
                            // case.
                            case AtBatType.Strikeout:
                                break;
                            case AtBatType.ReachedOnError:
                                break;
                            case AtBatType.ReachedOnInterference:
                                break;
                        }
                    }

                    // The suffix is added only to a non-empty label. The inning number passes
                    // through Ordinalize, so the result reads "<label> in <ordinal inning>".
                    value += addInning ? string.Format(" in {0}", atBat.Inning.Ordinalize()) : string.Empty;
                }
            }
            return value;
        }
        /// <summary>
        /// Builds a one-line summary no longer than limit where the steps allow it. Some text may
        /// still exceed the limit after every shortening step has run. A null performance returns
        /// the shared placeholder.
        /// </summary>
        public static string GetFlexAtBatSummary(HittingPerformance hitting, int limit)
        {
            if (hitting == null) return FormattingManager.Instance.NullValuePlaceholder;

            // The limit is clamped to 10..99, so 5 becomes 10 and 200 becomes 99.
            limit = Math.Min(99, Math.Max(10, limit));

            // Works on a copy, so the RemoveAll calls below never change hitting.RecordedAtBats.
            var atBats = hitting.RecordedAtBats.ToList();
            // Must be computed before the removal that follows, which deletes the non-positive
            // at-bats it checks. It is true only when a non-positive at-bat drove in runs and a
            // positive at-bat also exists.
            bool hasRbisFromNonPositiveAtBats = atBats.Any(ab => !ab.IsPositive && ab.Rbi > 0) && atBats.Any(ab => ab.IsPositive);
            // When any positive at-bat exists, only positive ones are kept. Otherwise every at-bat
            // stays and the summary describes outs.
            if (atBats.Any(ab => ab.IsPositive))
            {
                atBats.RemoveAll(ab => !ab.IsPositive);
            }
            bool negOnly = false;
            // True when nothing positive is left, which includes an empty list, because All
            // returns true on an empty sequence.
            bool onlyNegAtBats = atBats.All(x => !x.IsPositive);
            List<SortableStat> stats = new List<SortableStat>();

            // these will be modifications to stats already captured
            var homers = atBats.Where(ab => ab.Type == AtBatType.HomeRun);
            // homers is a deferred query, but atBats is not changed after this point, so Count and
            // Sum see the same at-bats.
            var hrCount = homers.Count();
            // number of rbis associated with home runs (solo home runs should be attached if not already part of the game summary)
            var homeRunRbis = 0;
            var sacFlyCount = atBats.Where(ab => ab.Type == AtBatType.SacFly).Count();

            // Stays null when RunsBattedIn is 0. Later steps add it only when they need a separate
            // RBI entry.
            SortableStat rbiStat = null;
            // Records that the RBI entry was already added in the !negOnly block, so the step for
            // RBIs from removed at-bats does not add it a second time.
            var addAfter = false;

            // get home run count up front so we can remove any rbi counts if there are hrs
            if (hrCount > 0)
            {
                homeRunRbis = homers.Sum(hr => hr.Rbi);
            }

            // when only one entry, it's probably a quick-entry type game summary
            if (atBats.Count > 1)
            {
                // here we need to group by type
                var summaries = from ab in atBats
                                group ab by ab.Type into g
                                let first = g.OrderBy(x => x.Index).First()
                                let count = g.Count()
                                select new { AtBat = first, Count = count };
                // Entries follow the index of each type's earliest at-bat. For surviving at-bats
                // Single, Double, Single at indexes 1, 2, 3, the entries are "2 Singles" then
                // "Double". Expanded labels are used only when every at-bat shares one type.
                foreach (var group in summaries.OrderBy(group => group.AtBat.Index))
                {
                    string name = Format(group.AtBat, summaries.Count() == 1, false, group.Count);
                    stats.Add(new SortableStat(group.AtBat.Type, name, group.Count));
                }
            }
            else if (atBats.Count == 1)
            {
                // With one at-bat, the expanded label already carries the RBI wording. negOnly
                // therefore skips the home-run relabel and the RBI entry.
                negOnly = true;
                string name = Format(atBats[0], true, false, 1);
                // If that single at-bat is positive but the RBIs came from removed at-bats, the
                // plain label is used instead. negOnly is cleared so an RBI entry can follow.
                if (atBats[0].IsPositive && hasRbisFromNonPositiveAtBats)
                {
                    negOnly = false;
                    name = Format(atBats[0], false, false, 1);
                }  
                stats.Add(new SortableStat(atBats[0].Type, name, 1));
            }

            if (hitting.RunsBattedIn > 0)
            {
                // Label is "RBI" for one and "N RBI" for more, for example "3 RBI".
                rbiStat = new SortableStat(AtBatType.RBI, hitting.RunsBattedIn > 1 ?
                string.Format("{0} RBI", hitting.RunsBattedIn) : "RBI", hitting.RunsBattedIn);
            }

            // Runs for zero or several at-bats, or for the single-positive case above.
            if (!negOnly)
            {
                var add = true;
                // reconstruct home runs (make single homer sound better)
                if (hrCount > 0 && sacFlyCount > 0)
                {
                    // RBIs count as already shown when home runs plus sac flies equal the total.
                    // For example, 1 HR, 1 sac fly and 2 RBI gives no RBI entry. This branch uses
                    // the homer count, not homeRunRbis.
                    if ((hrCount + sacFlyCount) == hitting.RunsBattedIn)
                    {
                        add = false;
                    }
                }
                else if (sacFlyCount > 0)
                {
                    if (sacFlyCount == hitting.RunsBattedIn)
                    {
                        add = false;
                    }
                }
                else if (hrCount > 0)
                {
                    // A lone homer whose own RBI equal the total needs no RBI entry, because its
                    // expanded label, such as "2-Run Home Run", shows them.
                    if (hrCount == 1 && homeRunRbis == hitting.RunsBattedIn)
                    {
                        add = false;
                    }
                }

                // The home-run entry is relabelled from its own at-bat. It uses the expanded label
                // only when no other at-bat drove in runs, and the plain "Home Run" otherwise.
                if (hrCount == 1)
                {
                    // signify walk off homer for those without
                    var isWalkOffHomer = !atBats.Any(ab => ab.Type != AtBatType.HomeRun && ab.Rbi > 0);
                    // there's no previous bases for the batter; we have no idea where he started from (hit per batter/runner?)
                    var hrStat = stats.Find(x => x.Type == AtBatType.HomeRun);
                    var homer = atBats.Find(x => x.Type == AtBatType.HomeRun);
                    hrStat.Update(Format(homer, isWalkOffHomer, false, 1));
                }

                // solo rbis need to be added after the HRs
                if (add && rbiStat != null)
                {
                    // Added at the end of the list so it comes after the home-run entry.
                    addAfter = true;
                    stats.Add(rbiStat);
                }
            }

            // game summary only
            if (!addAfter && hasRbisFromNonPositiveAtBats)
            {
                // Shows RBIs that came from at-bats removed earlier when the !negOnly block did
                // not add them, including when add was false there.
                stats.Add(rbiStat);
            }

            // Runs appear only when they exceed home runs, since each homer implies a run. With 2
            // runs and 1 HR the entry reads "2 Runs", the full count. With 1 run and 1 HR there is
            // no entry.
            if (hitting.Runs > hitting.HomeRuns)
            {
                if (hitting.Runs > 0)
                {
                    var name = hitting.Runs > 1 ?
                        string.Format("{0} Runs", hitting.Runs) : "Run";
                    stats.Add(new SortableStat(AtBatType.Runs, name, hitting.Runs));
                }
            }
            if (hitting.StolenBases > 0)
            {
                var name = hitting.StolenBases > 1 ?
                    string.Format("{0} Stolen Bases", hitting.StolenBases) : "Stolen Base";
                stats.Add(new SortableStat(AtBatType.StolenBase, name, hitting.StolenBases));
            }

            // ensure it's all on one line; crops out RBIs and other stats accordingly
            if (onlyNegAtBats)
            {
                var nameText = string.Join(", ", stats.Select(x => x.Name).ToArray());
                if (nameText.Length > Math.Min(25, limit))
                {
                    if (stats.Count(ab => ab.Type != AtBatType.RBI) > 1)
                    {
                        stats.Clear();
                        var last = atBats.LastOrDefault();
                        var addRbi = false;
                        if (last != null)
                        {
                            // The plain label with inning is the starting choice. If the last
                            // at-bat holds all the RBIs, the expanded label with inning is used,
                            // or without inning when that is longer than limit. Otherwise the
                            // plain label stays and the RBI entry is appended. With no RBIs, the
                            // inning is dropped only when the label is too long.
                            string name = Format(last, false, true, 1);
                            if (hitting.RunsBattedIn > 0)
                            {
                                if (last.Rbi == hitting.RunsBattedIn)
                                {
                                    name = Format(last, true, true, 1);
                                    if (name.Length > limit)
                                    {
                                        name = Format(last, true, false, 1);
                                    }
                                }
                                else
                                {
                                    addRbi = true;
                                }
                            }
                            else if (name.Length > limit)
                            {
                                name = Format(last, false, false, 1);
                            }

                            // An unmapped type gives an empty label, which is not added.
                            if (name != string.Empty)
                            {
                                stats.Add(new SortableStat(last.Type, name, 1));
                            }

                            if (addRbi)
                            {
                                stats.Add(rbiStat);
                            }
                        }
                    }
                }
            }

            // home runs
            foreach (var stat in stats.Where(x => x.Type == AtBatType.HomeRun))
            {
                // The plural must be replaced first. Otherwise "2 Home Runs" would become "2 HRs"
                // instead of "2 HR".
                stat.Replace("Home Runs", "HR");
                stat.Replace("Home Run", "HR");
            }

            // stolen bases
            foreach (var stat in stats.Where(x => x.Type == AtBatType.StolenBase))
            {
                // Same order rule as home runs: "2 Stolen Bases" becomes "2 SB".
                stat.Replace("Stolen Bases", "SB");
                stat.Replace("Stolen Base", "SB");
            }

            // fielder's choice
            foreach (var stat in stats.Where(x => x.Type == AtBatType.FieldersChoice))
            {
                stat.Replace("Fielder's Choice", "FC");
            }

            // sac fly rbi removal
            foreach (var stat in stats.Where(x => x.Type == AtBatType.SacFly))
            {
                // Removes the suffix Format adds to an expanded sac-fly label, leaving "Sac Fly".
                stat.Replace("Sac Fly, RBI", "Sac Fly");
            }
            
            // remove any stats without a name
            stats.RemoveAll(x => string.IsNullOrEmpty(x.Name));
            var text = string.Join(", ", stats.Select(x => x.Name).ToArray());

            // Each pass applies one step and rebuilds the text. The steps run in this order: drop
            // hit-by-pitch, errors and interference; swap sac flies for RBI; abbreviate walks;
            // drop singles, intentional walks and walks; abbreviate doubles, triples and runs;
            // drop doubles and triples. The level advances even when a step changes nothing. After
            // step 11 the default step ends the loop, so the text can still be too long.
            if (text.Length > limit)
            {
                int priorityLvl = 0;
                bool done = false;
                while (text.Length > limit)
                {
                    switch (priorityLvl)
                    {
                        case 0:
                            stats.RemoveAll(s => s.Type == AtBatType.HitByPitch);
                            break;
                        case 1:
                            stats.RemoveAll(s => s.Type == AtBatType.ReachedOnError);
                            break;
                        case 2:
                            stats.RemoveAll(s => s.Type == AtBatType.ReachedOnInterference);
                            break;
                        case 3:
                            // Sac flies are dropped, and the RBI entry is appended if it is
                            // missing, so the runs they drove in still show.
                            if (stats.Any(s => s.Type == AtBatType.SacFly))
                            {
                                stats.RemoveAll(s => s.Type == AtBatType.SacFly);

                                if (rbiStat != null && !stats.Any(s => s.Type == AtBatType.RBI))
                                {
                                    stats.Add(rbiStat);
                                }
                            }
                            break;
                        case 4:
                            // Longer forms are replaced first. "Intentional Walks" before
                            // "Intentional Walk" avoids "IBBs", and "Walks" before "Walk" turns "2
                            // Walks" into "2 BB" rather than "2 BBs".
                            foreach (var stat in stats.Where(s => s.Type == AtBatType.Walk || s.Type == AtBatType.IntentionalWalk))
                            {
                                stat.Replace("Intentional Walks", "IBB");
                                stat.Replace("Intentional Walk", "IBB");
                                stat.Replace("Walks", "BB");
                                stat.Replace("Walk", "BB");
                            }
                            break;
                        case 5:
                            stats.RemoveAll(s => s.Type == AtBatType.Single);
                            break;
                        case 6:
                            stats.RemoveAll(s => s.Type == AtBatType.IntentionalWalk);
                            break;
                        case 7:
                            stats.RemoveAll(s => s.Type == AtBatType.Walk);
                            break;
                        case 8:
                            foreach (var stat in stats.Where(s => s.Type == AtBatType.Double))
                            {
                                stat.Replace("Doubles", "2B");
                                stat.Replace("Double", "2B");
                            }
                            foreach (var stat in stats.Where(s => s.Type == AtBatType.Triple))
                            {
                                stat.Replace("Triples", "3B");
                                stat.Replace("Triple", "3B");
                            }
                            break;
                        case 9:
                            foreach (var stat in stats.Where(s => s.Type == AtBatType.Runs))
                            {
                                // Only Runs entries are touched, so "Home Run" text is unaffected.
                                // "3 Runs" becomes "3 R", and "Run" becomes "R".
                                stat.Replace("Runs", "R");
                                stat.Replace("Run", "R");
                            }
                            break;
                        case 10:
                            stats.RemoveAll(s => s.Type == AtBatType.Double);
                            break;
                        case 11:
                            stats.RemoveAll(s => s.Type == AtBatType.Triple);
                            break;
                        default:
                            done = true;
                            break;
                    }

                    priorityLvl++;
                    text = string.Join(", ", stats.Select(x => x.Name).ToArray());

                    if (text.Length <= limit) break;
                    if (done) break;
                }
            }
            // When nothing remains, the result falls back to an RBI count, with runs appended only
            // if the result still fits. RBI 2 and 1 run give "2 RBI, R".
            if (string.IsNullOrEmpty(text))
            {
                if (hitting.RunsBattedIn > 0)
                {
                    if (hitting.RunsBattedIn > 1)
                    {
                        text = string.Format("{0} RBI", hitting.RunsBattedIn);
                    }
                    else
                    {
                        text = "RBI";
                    }
                }
                if (text.Length < limit && hitting.Runs > 0)
                {
                    string tmp = text;
                    if (hitting.Runs > 1)
                    {
                        tmp += string.Format(", {0} R", hitting.Runs);
                    }
                    else
                    {
                        tmp += ", R";
                    }

                    if (tmp.Length <= limit)
                    {
                        text = tmp;
                    }
                }
            }
            return text;
        }

        /// <summary>
        /// Gives the plain singular label of every recorded at-bat in recorded order, joined by
        /// commas. There is no grouping, filtering or length limit.
        /// </summary>
        public static string GetFullAtBatSummary(HittingPerformance hitting)
        {
            if (hitting == null) { return FormattingManager.Instance.NullValuePlaceholder; }

            var text = string.Join(", ", (from x in hitting.RecordedAtBats
                    select Format(x, false, false, 1)).ToArray());
            return text;
        }

        /// <summary>
        /// Gives up to four entries with no length limit. positiveOnly removes non-positive at-bats
        /// even when no positive one exists, which can leave the list empty. addInning affects only
        /// the single-at-bat label. Unlike the flex version, runs come before RBI and the home-run
        /// and RBI rules differ.
        /// </summary>
        public static string GetFullAtBatSummary(HittingPerformance hitting, bool positiveOnly, bool addInning)
        {
            if (hitting == null) return FormattingManager.Instance.NullValuePlaceholder;
            bool negOnly = false;
            var atBats = hitting.RecordedAtBats.ToList();
            if (positiveOnly || atBats.Any(ab => ab.IsPositive))
            {
                atBats.RemoveAll(ab => !ab.IsPositive);
            }

            bool onlyNegAtBats = atBats.All(x => !x.IsPositive);
            List<SortableStat> stats = new List<SortableStat>();

            // these will be modifications to stats already captured
            var homers = atBats.Where(ab => ab.Type == AtBatType.HomeRun);
            var hrCount = homers.Count();
            // number of rbis associated with home runs (solo home runs should be attached if not already part of the game summary)
            var homeRunRbis = 0;

            // get home run count up front so we can remove any rbi counts if there are hrs
            if (hrCount > 0)
            {
                homeRunRbis = homers.Sum(hr => hr.Rbi);
            }

            // when only one entry, it's probably a quick-entry type game summary
            if (atBats.Count > 1)
            {
                // here we need to group by type
                var summaries = from ab in atBats
                                group ab by ab.Type into g
                                let first = g.OrderBy(x => x.Index).First()
                                let count = g.Count()
                                select new { AtBat = first, Count = count };
                foreach (var group in summaries.OrderBy(group => group.AtBat.Index))
                {
                    string name = Format(group.AtBat, summaries.Count() == 1, false, group.Count);
                    stats.Add(new SortableStat(group.AtBat.Type, name, group.Count));
                }
            }
            else if (atBats.Count == 1)
            {
                // One at-bat uses the expanded label, so its RBI wording stands in for an RBI
                // entry. negOnly skips the home-run block below.
                negOnly = true;
                string name = Format(atBats[0], true, addInning, 1);
                stats.Add(new SortableStat(atBats[0].Type, name, 1));
            }

            // the rest are game summary and need to be comprised of stats gathered from the game summary, not from at-bats
            
            if (hitting.Runs > hitting.HomeRuns)
            {
                if (hitting.Runs > 0)
                {
                    var name = hitting.Runs > 1 ?
                        string.Format("{0} Runs", hitting.Runs) : "Run";
                    stats.Add(new SortableStat(AtBatType.Runs, name, hitting.Runs));
                }
            }

            if (!negOnly)
            {
                // fix home runs
                var addRBIs = true;
                if (hrCount == 1)
                {
                    // A lone homer is always relabelled with its expanded label. The RBI entry is
                    // still added when the total exceeds that homer's RBI. A 2-run homer with 3
                    // total RBI gives "2-Run Home Run" and "3 RBI".
                    addRBIs = (hitting.RunsBattedIn > homeRunRbis);
                    var hrStat = stats.Find(x => x.Type == AtBatType.HomeRun);
                    var homer = atBats.Find(x => x.Type == AtBatType.HomeRun);
                    hrStat.Update(Format(homer, true, false, 1));
                }
                else if (hrCount > 1)
                {
                    // When the homers' RBI sum equals their count, the entry reads "N Solo Home
                    // Runs". The RBI entry is added only when total RBI exceed the homer count,
                    // not the homer RBI sum. So 2 homers worth 3 RBI with 3 total still adds "3
                    // RBI".
                    if (hrCount == homeRunRbis)
                    {
                        var hrStat = stats.Find(x => x.Type == AtBatType.HomeRun);
                        hrStat.Update(string.Format("{0} Solo Home Runs", hrCount));
                    }
                    addRBIs = hitting.RunsBattedIn > hrCount;
                }

                // fix to remove RBIs that are already comprised of home runs
                if (addRBIs && hitting.RunsBattedIn > 0)
                {
                    var name = hitting.RunsBattedIn > 1 ?
                        string.Format("{0} RBI", hitting.RunsBattedIn) : "RBI";
                    stats.Add(new SortableStat(AtBatType.RBI, name, hitting.RunsBattedIn));
                }
            }
            if (hitting.StolenBases > 0)
            {
                var name = hitting.StolenBases > 1 ?
                    string.Format("{0} Stolen Bases", hitting.StolenBases) : "Stolen Base";
                stats.Add(new SortableStat(AtBatType.StolenBase, name, hitting.StolenBases));
            }

            stats.RemoveAll(x => string.IsNullOrEmpty(x.Name));

            // Trims to four entries. For an outs-only game, the earliest entries go first.
            // Otherwise a sorted copy decides, and its last element, the one with the highest
            // Priority value, is removed from the real list by reference. A Groundout at the
            // default 1000 is removed before a Double at 968.
            while (stats.Count > 4)
            {
                if (onlyNegAtBats)
                {
                    stats.RemoveAt(0);
                }
                else
                {
                    var temp = stats.ToList();
                    temp.Sort();
                    stats.Remove(temp.Last());
                }
            }

            return string.Join(", ", stats.Select(x => x.Name).ToArray());
        }

        /// <summary>
        /// Gives the expanded label of the first recorded at-bat, or an empty string when there are
        /// none. A null performance gives the placeholder.
        /// </summary>
        public static string GetFirstAtBatSummary(HittingPerformance hitting)
        {
            if (hitting == null) { return FormattingManager.Instance.NullValuePlaceholder; }

            if (hitting.RecordedAtBats.Count == 0) { return ""; }

            return Format(hitting.RecordedAtBats.First(), true, false, 1);
        }
        /// <summary>
        /// Maps a position code to its long name without regard to case, so "ss" gives "Shortstop".
        /// Unknown codes are returned as given, and null stays null.
        /// </summary>
        public static string GetLongPosition(string position)
        {
            if (position == null) return null;

            switch (position.ToUpper())
            {
                case "C":
                    return "Catcher";
                case "LF":
                    return "Left Field";
                case "CF":
                    return "Center Field";
                case "RF":
                    return "Right Field";
                case "1B":
                    return "First Base";
                case "2B":
                    return "Second Base";
                case "3B":
                    return "Third Base";
                case "SS":
                    return "Shortstop";
                case "DH":
                    return "Designated Hitter";
                case "PH":
                    return "Pinch Hitter";
                case "PR":
                    return "Pinch Runner";
                case "P":
                case "SP":
                case "RP":
                    return "Pitcher";
            }

            return position;
        }

        public static string GetAtBatTypeName(AtBatType abType) { return GetAtBatTypeName(abType, false); }
        /// <summary>
        /// A fixed switch, separate from the mapping table, that gives the full name or its short
        /// code. Types not listed fall back to the enum member's name.
        /// </summary>
        public static string GetAtBatTypeName(AtBatType abType, bool abbv)
        {
            switch (abType)
            {
                case AtBatType.Groundout:
                    return abbv ? "GO" : "Groundout";
                case AtBatType.Lineout:
                    return abbv ? "LO" : "Lineout";
                case AtBatType.Flyout:
                    return abbv ? "FO" : "Flyout";
                case AtBatType.Popout:
                    return abbv ? "PO" : "Popout";
                case AtBatType.Foulout:
                    return abbv ? "FOUL" : "Foulout";
                case AtBatType.FieldersChoice:
                    return abbv ? "FC" : "Fielder's Choice";
                case AtBatType.HomeRun:
                    return abbv ? "HR" : "Home Run";
                case AtBatType.Triple:
                    return abbv ? "3B" : "Triple";
                case AtBatType.Double:
                    return abbv ? "2B" : "Double";
                case AtBatType.Single:
                    return abbv ? "1B" : "Single";
                case AtBatType.Strikeout:
                    return abbv ? "K" : "Strikeout";
                case AtBatType.Walk:
                    return abbv ? "BB" : "Walk";
                case AtBatType.IntentionalWalk:
                    return abbv ? "IBB" : "Intentional Walk";
                case AtBatType.HitByPitch:
                    return abbv ? "HBP" : "Hit By Pitch";
                case AtBatType.ReachedOnError:
                    return abbv ? "ROE" : "Reached On Error";
                case AtBatType.ReachedOnInterference:
                    return abbv ? "ROI" : "Reached On Interference";
                case AtBatType.SacFly:
                    return abbv ? "SF" : "Sac Fly";
                case AtBatType.SacBunt:
                    return abbv ? "SB" : "Sac Bunt";
                default:
                    return abType.ToString();
            }
        }

        /// <summary>
        /// Joins the error positions with hyphens, so positions 6 and 3 give "6-3". Returns an
        /// empty string when there are none.
        /// </summary>
        public static string GetErrorNumbers(ScorecardEntry entry)
        {
            if (entry.ErrorPositions.Count > 0)
            {
                return string.Join("-", entry.ErrorPositions.Select(x => x.ToString()).ToArray());
            }

            return string.Empty;
        }

        /// <summary>
        /// Counts the characters left after removing hyphens from the fielder string, so "6-4-3"
        /// counts 3. This matches the fielder count only while each position is one character.
        /// </summary>
        public static int GetFielderCount(ScorecardEntry entry) { return GetFielderNumbers(entry).Replace("-", "").Length; }
        public static string GetFielderNumbers(this ScorecardEntry entry) { return GetFielderPositions(entry, false); }
        public static string GetFielderPositions(ScorecardEntry entry) { return GetFielderPositions(entry, true); }
        /// <summary>
        /// Builds the fielded-out chain from each out's text. The first segment is taken as is. A
        /// later segment is joined only when its first character equals the chain's last character;
        /// that character is dropped and the segment appended, so a shared fielder appears once.
        /// </summary>
        public static string GetFielderPositions(ScorecardEntry entry, bool showLabels)
        {
            var positions = string.Empty;
            if (entry.FieldedOuts.Count > 0)
            {
                foreach (ScorecardFieldedOut fo in entry.FieldedOuts)
                {
                    var pos = fo.ToString();
                    if (positions.Length > 0)
                    {
                        if (positions[positions.Length - 1] == pos[0])
                        {
                            positions = positions.Substring(0, positions.Length - 1);
                            positions += pos;
                        }
                    }
                    else
                    {
                        positions = pos;
                    }
                }
                if (showLabels)
                {
                    // The order of these replacements matters. "3" becomes "1B" only after every
                    // "1" has become "P", and the same holds for "2" before "4" and "3" before
                    // "5", so no inserted digit is replaced again. "6-4-3" becomes "SS-2B-1B".
                    positions = positions.Replace("1", "P");
                    positions = positions.Replace("2", "C");
                    positions = positions.Replace("3", "1B");
                    positions = positions.Replace("4", "2B");
                    positions = positions.Replace("5", "3B");
                    positions = positions.Replace("6", "SS");
                    positions = positions.Replace("7", "LF");
                    positions = positions.Replace("8", "CF");
                    positions = positions.Replace("9", "RF");
                }
            }
            return positions;
        }

        /// <summary>
        /// Adds one entry to the table. It relies on InitializeMappings having created the
        /// dictionary, and Dictionary.Add throws if the type is already present.
        /// </summary>
        internal static void AddAtBatMapping(AtBatType type, string normal, string plural, string expanded, string expandedPlural)
        {
            _mappings.Add(type, new AtBatTypeMapping(normal, plural, expanded, expandedPlural));
        }

        /// <summary>
        /// One entry of a summary. Its Name can change through Update or Replace while its Type
        /// stays fixed. Sorting ascending puts the most important entries first, and the full
        /// summary removes entries from the end.
        /// </summary>
        private class SortableStat : IComparable<SortableStat>
        {
            private const int BasePriority = 1000;
            public string Name { get; private set; }
            public AtBatType Type { get; } = AtBatType.Unknown;
            private int _amount = 0;
            public SortableStat(AtBatType type, string name, int amount)
            {
                Name = name;
                Type = type;
                _amount = amount;
            }

            public void Update(string name)
            {
                Name = name;
            }
            public void Replace(string oldValue, string newValue)
            {
                Name = Name.Replace(oldValue, newValue);
            }
            /// <summary>
            /// Lower values sort first. RBI at 965 is kept longest, and every type not listed
            /// shares the default 1000 and is removed first.
            /// </summary>
            private int Priority
            {
                get
                {
                    switch (Type)
                    {
                        case AtBatType.ReachedOnError: return (BasePriority - 10);
                        case AtBatType.ReachedOnInterference: return (BasePriority - 10);
                        case AtBatType.SacBunt: return (BasePriority - 15);
                        case AtBatType.SacFly: return (BasePriority - 15);
                        case AtBatType.HitByPitch: return (BasePriority - 20);
                        case AtBatType.Walk: return (BasePriority - 20);
                        case AtBatType.IntentionalWalk: return (BasePriority - 20);
                        case AtBatType.StolenBase: return (BasePriority - 25);
                        case AtBatType.Runs: return (BasePriority - 30);
                        case AtBatType.Single: return (BasePriority - 31);
                        case AtBatType.Double: return (BasePriority - 32);
                        case AtBatType.Triple: return (BasePriority - 33);
                        case AtBatType.HomeRun: return (BasePriority - 34);
                        case AtBatType.RBI: return (BasePriority - 35);
                        default:
                            return BasePriority;
                    }
                }
            }
            /// <summary>
            /// Differs from Priority only among types that tie there. It separates sac bunt from
            /// sac fly, and hit-by-pitch from walk and intentional walk.
            /// </summary>
            private int PriorityEx
            {
                get
                {
                    switch(Type)
                    {
                        case AtBatType.ReachedOnError: return (BasePriority - 10);
                        case AtBatType.ReachedOnInterference: return (BasePriority - 10);
                        case AtBatType.SacBunt: return (BasePriority - 15);
                        case AtBatType.SacFly: return (BasePriority - 16);
                        case AtBatType.HitByPitch: return (BasePriority - 20);
                        case AtBatType.Walk: return (BasePriority - 21);
                        case AtBatType.IntentionalWalk: return (BasePriority - 22);
                        case AtBatType.StolenBase: return (BasePriority - 25);
                        case AtBatType.Runs: return (BasePriority - 30);
                        case AtBatType.Single: return (BasePriority - 31);
                        case AtBatType.Double: return (BasePriority - 32);
                        case AtBatType.Triple: return (BasePriority - 33);
                        case AtBatType.HomeRun: return (BasePriority - 34);
                        case AtBatType.RBI: return (BasePriority - 35);
                        default:
                            return BasePriority;
                    }
                }
            }
            /// <summary>
            /// Orders by Priority first. On a tie, a larger amount sorts earlier, so "2 Walks"
            /// sorts before "Hit By Pitch". If the amounts also tie, PriorityEx decides: Walk at
            /// 979 sorts after Intentional Walk at 978, so the walk is trimmed before the
            /// intentional walk.
            /// </summary>
            public int CompareTo(SortableStat other)
            {
                if (Priority == other.Priority)
                {
                    if (_amount == other._amount)
                    {
                        return PriorityEx.CompareTo(other.PriorityEx);
                    }
                    else
                    {
                        return (other._amount - _amount);
                    }
                }
                else
                {
                    return Priority.CompareTo(other.Priority);
                }
            }
        }
        /// <summary>
        /// Holds the four labels for one at-bat type. Format picks one by the expanded flag and the
        /// count.
        /// </summary>
        private class AtBatTypeMapping
        {
            private string _expanded = string.Empty;
            private string _expandedPlural = string.Empty;
            private string _normal = string.Empty;
            private string _plural = string.Empty;
            public AtBatTypeMapping(string normal, string plural, string expanded, string expandedPlural)
            {
                _expanded = expanded;
                _expandedPlural = expandedPlural;
                _normal = normal;
                _plural = plural;
            }
            public string Format(bool expanded, int amount)
            {
                if (amount > 1)
                {
                    return string.Format(expanded ? _expandedPlural : _plural, amount);
                }
                else
                {
                    return expanded ? _expanded : _normal;
                }
            }
        }
    }
}
