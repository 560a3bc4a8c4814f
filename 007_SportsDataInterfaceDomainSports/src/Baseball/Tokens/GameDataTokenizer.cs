/*
 * Exposes one baseball game to a token-based template system: value tokens return strings for
 * single facts such as start time, status, the ball-strike-out count and occupied bases, and
 * object tokens return child tokenizers that resolve deeper paths for teams, players, innings and
 * pitching decisions. The constructor settles once which team is preferred and which is its
 * opponent. Every other member rebuilds its result from GameData on each read, so nothing is
 * cached between reads. With no GameData, most string tokens come back null, while the yes/no
 * flags fall back to "0".
 */
using SportsDataInterface.Domain.Sports.Baseball.Entities;
using SportsDataInterface.Domain.Sports.Baseball.Extensions;
using SportsDataInterface.Domain.Sports.Common.Utilities;
using SportsDataInterface.Domain.Tokens;
using TVGraphics.Tokens;
using SportsDataInterface.Domain.Sports.Baseball.Configuration;

namespace SportsDataInterface.Domain.Sports.Baseball.Tokens
{
    public class GameDataTokenizer : BaseTokenizer
    {
        public GameData GameData { get; }
        /// <summary>
        /// Set once in the constructor. By default this is the home team, with the away team as the
        /// opponent.
        /// </summary>
        public Team _preferredTeam { get; }
        public Team _preferredOpp { get; }

        public GameDataTokenizer(GameData gameData)
        {
            GameData = gameData;
            _preferredOpp = gameData?.AwayTeam;
            _preferredTeam = gameData?.HomeTeam;

            // The away team becomes the preferred team only when SportUtils flags it. In every
            // other case, home stays preferred, whether or not it is flagged itself.
            if (SportUtils.IsPreferredTeam(_preferredOpp))
            {
                _preferredOpp = gameData?.HomeTeam;
                _preferredTeam = gameData?.AwayTeam;
            }
        }
        [TokenObject("away")]
        public TeamInGameTokenizer AwayTeam
        {
            get
            {
                return new TeamInGameTokenizer(GameData, GameData?.AwayTeam);
            }
        }

        [TokenObject("home")]
        public TeamInGameTokenizer HomeTeam
        {
            get
            {
                return new TeamInGameTokenizer(GameData, GameData?.HomeTeam);
            }
        }

        [TokenObject("preferredteam")]
        public TeamInGameTokenizer PreferredTeam
        {
            get
            {
                return new TeamInGameTokenizer(GameData, _preferredTeam);
            }
        }

        [TokenObject("preferredopp")]
        public TeamInGameTokenizer PreferredOpp
        {
            get
            {
                return new TeamInGameTokenizer(GameData, _preferredOpp);
            }
        }
        [TokenValue("starttime")]
        public string StartTime
        {
            get
            {
                // The ?. chain stops at a null GameData, so the result is null instead of a
                // formatted time. The time text follows the current culture's short time pattern.
                return GameData?.ScheduledDateTime.ToShortTimeString();
            }
        }

        [TokenValue("league")]
        public string League
        {
            get { return "mlb"; }
        }

        [TokenValue("status")]
        public string GameStatus
        {
            get
            {
                return GameData?.Status;
            }
        }

        [TokenValue("city")]
        public string VenueCity
        {
            get
            {
                return GameData?.Venue?.City;
            }
        }

        [TokenValue("state")]
        public string VenueState
        {
            get
            {
                return GameData?.Venue?.State;
            }
        }

        [TokenValue("venue")]
        public string VenueName
        {
            get
            {
                return GameData?.Venue?.Name;
            }
        }

        [TokenValue("duration")]
        public string Duration
        {
            get
            {
                return GameData?.Duration;
            }
        }

        [TokenValue("dayornight")]
        public string DayOrNight
        {
            get
            {
                // With no game, this hands the formatter a null DateTime?, and how that renders is
                // left to the formatter.
                return SportsDataInterface.Domain.Configuration.FormattingManager.Instance.FormatDayOrNight(GameData?.ScheduledDateTime);
            }
        }

        [TokenValue("isfinal")]
        public string IsFinal
        { 
            get
            {
                // GameData?.IsFinal is a bool?, so comparing with true makes a missing game count
                // as not final rather than failing.
                return GameData?.IsFinal == true ? "1" : "0";
            }
        }

        [TokenValue("isinprogress")]
        public string IsInProgress
        {
            get
            {
                return GameData?.IsInProgress == true ? "1" : "0";
            }
        }

        [TokenValue("count.balls")]
        public string CountBalls
        {
            get
            {
                // Unlike the flag tokens, a missing game gives null here rather than "0".
                return GameData?.CountBalls.ToString();
            }
        }

        [TokenValue("count.strikes")]
        public string CountStrikes
        {
            get
            {
                return GameData?.CountStrikes.ToString();
            }
        }

        [TokenValue("count.outs")]
        public string CountOuts
        {
            get
            {
                return GameData?.CountOuts.ToString();
            }
        }

        [TokenValue("runner1")]
        public string Runner1
        {
            // This reads "1" whenever any runner object sits on the base. It reads "0" when the
            // base is empty or when the game or runner data is missing.
            get { return (GameData?.Runners?.OnFirst == null) ? "0" : "1"; }
        }

        [TokenValue("runner2")]
        public string Runner2
        {
            get { return (GameData?.Runners?.OnSecond == null) ? "0" : "1"; }
        }

        [TokenValue("runner3")]
        public string Runner3
        {
            get { return (GameData?.Runners?.OnThird == null) ? "0" : "1"; }
        }

        [TokenObject("currentbatter")]
        public PlayerTokenizer CurrentBatter
        {
            get
            {
                // The hitting team is passed along so the player tokenizer has the batter's team
                // context alongside the game.
                return new PlayerTokenizer(GameData, GameData?.CurrentHitter, GameData?.CurrentHittingTeam);
            }
        }

        [TokenObject("currentpitcher")]
        public PlayerTokenizer CurrentPitcher
        {
            get
            {
                return new PlayerTokenizer(GameData, GameData?.CurrentPitcher, GameData?.CurrentPitchingTeam);
            }
        }

        [TokenObject("currentdueup1")]
        public PlayerTokenizer CurrentDueUp1
        {
            get
            {
                // The due-up slots are zero-based, so the three tokens map to indexes 0, 1 and 2.
                return GetCurrentDueUp(0);
            }
        }

        [TokenObject("currentdueup2")]
        public PlayerTokenizer CurrentDueUp2
        {
            get
            {
                return GetCurrentDueUp(1);
            }
        }

        [TokenObject("currentdueup3")]
        public PlayerTokenizer CurrentDueUp3
        {
            get
            {
                return GetCurrentDueUp(2);
            }
        }

        [TokenObject("winningpitcher")]
        public PlayerTokenizer WinningPitcher
        {
            get
            {
                // Each of the three pitching-decision tokens and the "pitching" token builds its
                // own WinLossSaveTokenizer on every read, so they share no state.
                var winLossSaveTokenizer = new WinLossSaveTokenizer(GameData);
                return winLossSaveTokenizer?.GetWinningPitcher();
            }
        }

        [TokenObject("losingpitcher")]
        public PlayerTokenizer LosingPitcher
        {
            get
            {
                var winLossSaveTokenizer = new WinLossSaveTokenizer(GameData);
                return winLossSaveTokenizer?.GetLosingPitcher();
            }
        }

        [TokenObject("savepitcher")]
        public PlayerTokenizer SavePitcher
        {
            get
            {
                var winLossSaveTokenizer = new WinLossSaveTokenizer(GameData);
                return winLossSaveTokenizer?.GetSavePitcher();
            }
        }

        [TokenObject("inning")]
        public InningTokenizer Inning
        { 
            get
            { 
                return new InningTokenizer(GameData); 
            }
        }

        [TokenObject("inningformats")]
        public InningFormatsTokenizer InningFormats 
        { 
            get 
            { 
                return new InningFormatsTokenizer(GameData); 
            } 
        }

        [TokenObject("pitching")]
        public WinLossSaveTokenizer GetWinLossSaveTokenizer
        {
            get
            {
                return new WinLossSaveTokenizer(GameData);
            }
        }

        /// <summary>
        /// Picks the team batting next from the inning state. After "Top" or "Middle" it uses the
        /// home lineup, and after "Bottom" or "End" it uses the away lineup. For example, state
        /// "Middle" with index 1 returns the home team's second due-up hitter. The match is exact
        /// and case-sensitive, so any other state, including null, falls through and returns null.
        /// </summary>
        private PlayerTokenizer GetCurrentDueUp(int index)
        {
            // Guards the switch below, which reads GameData directly.
            if (GameData == null)
            {
                return null;
            }

            Player player;
            switch (GameData.CurrentInningState)
            {
                case "Top":
                case "Middle":
                    player = GameData?.HomeTeam.GetPlayerByDueupSlot(index);
                    return new PlayerTokenizer(GameData, player, GameData?.HomeTeam);
                case "Bottom":
                case "End":
                    player = GameData?.AwayTeam.GetPlayerByDueupSlot(index);
                    return new PlayerTokenizer(GameData, player, GameData?.AwayTeam);

            }

            return null;
        }
    }
}
