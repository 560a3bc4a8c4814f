/*
 * Pins down the text the basketball and baseball formatting managers give for periods, innings,
 * game states, standings and stats, with each sport's default configuration. Games are built in
 * memory with only the fields a formatter reads. The managers are process-wide singletons, so the
 * class sits in the Sports collection.
 */
using System;
using SportsDataInterface.Domain.Sports.Baseball.Configuration;
using SportsDataInterface.Domain.Sports.Basketball.Configuration;
using Xunit;
using Bb = SportsDataInterface.Domain.Sports.Baseball.Entities;
using Bk = SportsDataInterface.Domain.Sports.Basketball.Entities;

namespace SportsDataInterface.Tests.Sports
{
    /// <summary>The sports formatting managers' rules with the default configuration of each sport.</summary>
    [Collection("Sports")]
    public class FormattingManagerTests
    {
        /// <summary>
        /// Runs before every test, registering the container and project manager only when missing
        /// and adding the settings managers each time.
        /// </summary>
        public FormattingManagerTests() => SportsTestData.Init();

        /// <summary>
        /// Regulation time is 48 minutes split evenly by integer division: 4 periods give 12-minute
        /// quarters, 2 give 24-minute halves, 3 give 16-minute periods. Overtime is 5 minutes, and
        /// the 7:30 PM start is what a game neither in progress nor final shows.
        /// </summary>
        private static Bk.GameData Basketball(int regulationPeriods, int period, double clockSeconds, bool inProgress = true, bool final = false)
        {
            var game = new Bk.GameData { PeriodNumber = period, GameClock = TimeSpan.FromSeconds(clockSeconds), IsInProgress = inProgress, IsFinal = final, ScheduledDateTime = new DateTime(2026, 1, 5, 19, 30, 0) };
            game.PeriodRules.Update(regulationPeriods, TimeSpan.FromMinutes(48 / regulationPeriods), TimeSpan.FromMinutes(5));
            return game;
        }

        /// <summary>
        /// The regulation count picks the word: 4 gives Quarter, 2 Half and 3 Period, and Short
        /// style upper-cases. With 4 periods, 5 is the first overtime and 7 the third. 702.5
        /// seconds shows 11:42, dropping the half second, and 42.56 shows 42.5, truncated rather
        /// than rounded.
        /// </summary>
        [Theory]
        [InlineData(4, 3, 245, "Short", false, "3RD")]
        [InlineData(4, 1, 245, "Full", false, "1st Quarter")]
        [InlineData(2, 2, 245, "Full", false, "2nd Half")]
        [InlineData(3, 2, 245, "Full", false, "2nd Period")]
        [InlineData(4, 5, 245, "Short", false, "OT")]            // overtimes are numbered again from 1
        [InlineData(4, 7, 245, "Full", false, "3rd Overtime")]
        [InlineData(4, 2, 702.5, "Short", true, "11:42 2ND")]    // clock as minutes and seconds from one minute up
        [InlineData(4, 4, 42.56, "Full", true, "42.5 4th Quarter")] // seconds and tenths below it
        public void BasketballPeriodFormats(int regulationPeriods, int period, double clock, string style, bool withClock, string expected)
        {
            Assert.Equal(expected, BasketballFormattingManager.Instance.FormatPeriod(style, Basketball(regulationPeriods, period, clock), withClock));
        }

        /// <summary>
        /// Period is how many were played with 4 regulation periods: 4 is plain FINAL, 5 adds one
        /// overtime (F/OT), 6 two (2OT).
        /// </summary>
        [Theory]
        [InlineData(4, false, true, "Short", "FINAL")]
        [InlineData(5, false, true, "Short", "F/OT")]
        [InlineData(6, false, true, "Full", "Final/2OT")]
        [InlineData(1, false, false, "Full", "7:30 PM")]          // neither in progress nor final: the start time
        public void BasketballPeriodStates(int period, bool inProgress, bool final, string style, string expected)
        {
            Assert.Equal(expected, BasketballFormattingManager.Instance.FormatPeriodState(style, Basketball(4, period, 0, inProgress, final), false));
        }

        [Fact]
        public void BasketballStandingsAndStats()
        {
            var manager = BasketballFormattingManager.Instance;

            // Zero behind shows a dash, a half uses the ½ sign, and null gives an empty string.
            Assert.Equal(new[] { "-", "3", "4½", "" }, new[] { manager.FormatStandingsGameBehind(0), manager.FormatStandingsGameBehind(3), manager.FormatStandingsGameBehind(4.5), manager.FormatStandingsGameBehind(null) });
            Assert.Equal("62.5%", manager.FormatStatPercentage("FieldGoals", 5, 8));
            // No attempts gives -- rather than dividing by zero.
            Assert.Equal("--", manager.FormatStatPercentage("FieldGoals", 0, 0));
            Assert.Equal("3-7", manager.FormatStatMadeAttempted("ThreePoints", 3, 7));
            // Averages round to one decimal: 20.26 becomes 20.3.
            Assert.Equal("20.3", manager.FormatStatAverage("Points", 20.26));
            Assert.Equal("12:30", manager.FormatMinutes(new TimeSpan(0, 12, 30)));
        }

        /// <summary>
        /// One decimal always, so whole numbers gain .0.
        /// </summary>
        [Theory]
        [InlineData(6.2, "6.2")]
        [InlineData(7, "7.0")]
        [InlineData(0.1, "0.1")]
        [InlineData(0, "0.0")]
        public void BaseballInningsPitched(double inningsPitched, string expected)
        {
            Assert.Equal(expected, BaseballFormattingManager.Instance.FormatInningsPitched(inningsPitched));
        }

        /// <summary>
        /// 11 and 13 take th despite ending in 1 and 3, and 111 does too, so the rule looks at more
        /// than the last digit.
        /// </summary>
        [Theory]
        [InlineData(1, "1st")]
        [InlineData(2, "2nd")]
        [InlineData(3, "3rd")]
        [InlineData(4, "4th")]
        [InlineData(11, "11th")]
        [InlineData(13, "13th")]
        [InlineData(111, "111th")]
        public void BaseballInningOrdinals(int inning, string expected)
        {
            // Top of the inning with includeMiddleEnd true, so the ordinal is the current inning
            // as is.
            var game = new Bb.GameData { CurrentInning = inning, CurrentInningState = "Top", IsInProgress = true };

            Assert.Equal(expected, BaseballFormattingManager.Instance.FormatInningOrdinal(game, true));
        }

        /// <summary>
        /// State word and ordinal are joined with a space. Abbv style still gives the full word Top
        /// in the last row.
        /// </summary>
        [Theory]
        [InlineData("Middle", true, "Full", "Middle 3rd")]
        [InlineData("Middle", false, "Full", "Bottom 3rd")]     // without middle and end: the half about to start
        [InlineData("End", false, "Abbv", "Top 4th")]           // the end of the 3rd is the top of the 4th
        public void BaseballInningStates(string state, bool includeMiddleEnd, string style, string expected)
        {
            var game = new Bb.GameData { CurrentInning = 3, CurrentInningState = state, IsInProgress = true };
            var manager = BaseballFormattingManager.Instance;

            Assert.Equal(expected, manager.FormatInningState(game, style, includeMiddleEnd) + " " + manager.FormatInningOrdinal(game, includeMiddleEnd));
        }

        /// <summary>
        /// All games here are at the End of an inning. Neither in progress nor final shows the 1:10
        /// PM start. In progress after the 3rd gives End 3rd, T4 or END 3RD by style. A final game
        /// shows Final, and CustomFormat4 adds the inning count (11).
        /// </summary>
        [Theory]
        [InlineData("CustomFormat1", false, false, 0, "1:10 PM")]
        [InlineData("CustomFormat1", true, false, 3, "End 3rd")]
        [InlineData("CustomFormat2", true, false, 3, "T4")]
        [InlineData("CustomFormat3", true, false, 3, "END 3RD")]
        [InlineData("CustomFormat1", false, true, 9, "Final")]
        [InlineData("CustomFormat4", false, true, 11, "Final (11)")]
        public void BaseballCustomInningFormats(string style, bool inProgress, bool final, int inning, string expected)
        {
            var game = new Bb.GameData
            {
                CurrentInning = inning, CurrentInningState = "End", IsInProgress = inProgress, IsFinal = final,
                ScheduledDateTime = new DateTime(2026, 7, 4, 13, 10, 0)
            };

            Assert.Equal(expected, BaseballFormattingManager.Instance.FormatCustomInningState(game, style));
        }

        [Fact]
        public void BaseballGamesBehindAndAhead()
        {
            var manager = BaseballFormattingManager.Instance;

            // A negative value is games ahead, shown with a plus sign.
            Assert.Equal(new[] { "-", "2½", "+1" }, new[] { manager.FormatStandingsGameBehind(0), manager.FormatStandingsGameBehind(2.5), manager.FormatStandingsGameBehind(-1) });
        }
    }
}
