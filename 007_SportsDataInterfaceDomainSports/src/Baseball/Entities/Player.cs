/*
 * Holds one baseball player within a game: identity and roster fields, lineup and activity flags,
 * and several Performance buckets for season, game and in-game situations. It also holds a
 * scorecard and a set of split performances keyed by SplitType. Every Performance and the
 * Scorecard start as empty objects, so they are never null unless a caller assigns null. Pitcher
 * or hitter status comes only from the text of Position.
 */
using SportsDataInterface.Domain.Sports.Common.Entities.Interfaces;
using System.Collections.Generic;

namespace SportsDataInterface.Domain.Sports.Baseball.Entities
{
    public class Player
        : IPlayer, IGameEntity, ISeasonSplitPerformer, ISplitPerformer
    {
        /// <summary>
        /// Setting through IGameEntity uses an "as" cast, so any value that is not a GameData is
        /// stored as null instead of throwing.
        /// </summary>
        IGameData IGameEntity.GameData { get => GameData; set => GameData = value as GameData; }

        public GameData GameData { get; set; } = null;

        public bool HasRosterMapping { get; set; } = false;

        public string Bats { get; set; } = string.Empty;

        public string Throws { get; set; } = string.Empty;

        public IPlayerMetadata Metadata { get; set; } = null;

        public bool IsInBattingLineup { get; set; } = false;

        public bool IsInPitchingLineup { get; set; } = false;

        public bool IsActiveInBattingLineup { get; set; } = false;

        public bool IsActiveInPitchingLineup { get; set; } = false;

        public int LineupOrder { get; set; } = 99;

        public int PitchingOrder { get; set; } = 99;

        public Performance SeasonPerformance { get; set; } = new Performance();

        public Performance GamePerformance { get; set; } = new Performance();

        public Performance GameRispPerformance { get; set; } = new Performance();

        public Performance GameRispTwoOutsPerformance { get; set; } = new Performance();

        public Performance GameVsLhpPerformance { get; set; } = new Performance();

        public Performance GameVsRhpPerformance { get; set; } = new Performance();

        public Scorecard Scorecard { get; set; } = new Scorecard();

        public bool IsCurrentlyHitting { get; set; } = false;

        public bool IsCurrentlyPitching { get; set; } = false;

        public string Id { get; set; }

        public string SourceName { get; set; }

        public string SourceId { get; set; }

        public string RosterName { get; set; }

        public string RosterId { get; set; }

        public string Position { get; set; }

        public string PrimaryPosition { get; set; }

        /// <summary>
        /// Counts only the active flags, while HasPlayingTime below counts a player who is merely
        /// in either lineup.
        /// </summary>
        public bool IsCurrentlyPlaying => IsActiveInBattingLineup || IsActiveInPitchingLineup;

        public bool HasPlayingTime => IsInBattingLineup || IsInPitchingLineup;

        private List<SplitPerformance> _splitPerformances;
        public IEnumerable<SplitPerformance> SplitPerformances => _splitPerformances;
        
        public Player()
        {
            // A new player always starts with empty ThisSeason and LastSeason splits, so readers
            // of SplitPerformances find both types before any data is loaded.
            _splitPerformances = new List<SplitPerformance>()
            {
                new SplitPerformance() { SplitType= SplitType.ThisSeason },
                new SplitPerformance() { SplitType = SplitType.LastSeason }
            };
        }
        
        /// <summary>
        /// Keeps at most one split for each SplitType by removing every match before adding. The
        /// replacement goes to the end of the list, so enumeration order can change after a call.
        /// </summary>
        public void SetSplitPerformance(SplitPerformance splitPerformance)
        {
            _splitPerformances.RemoveAll(x => x.SplitType == splitPerformance.SplitType);
            _splitPerformances.Add(splitPerformance);
        }
    
        /// <summary>
        /// A null Position counts as empty, so the result is false. The text is upper-cased with
        /// the current culture before the check, so "rp", "SP" and "P" all count as pitchers.
        /// </summary>
        public bool IsPitcher => (Position ?? string.Empty).ToUpper().EndsWith("P");

        /// <summary>
        /// Just the negation of IsPitcher, so a player with no Position is treated as a hitter.
        /// </summary>
        public bool IsHitter => !IsPitcher;
    }
}
