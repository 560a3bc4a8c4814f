/*
 * Turns one game's data into the two rows of a baseball line score, away team first and home team
 * second, with every cell already formatted as a string for display. LineScoreEntryViewModel reads
 * a Team once in its constructor. LineScoreViewModel.Update builds a fresh pair of entries and
 * replaces its whole collection, so each refresh swaps in new objects rather than editing the
 * existing ones.
 */
using System.Runtime.CompilerServices;
using System.Collections.ObjectModel;
using System.Linq;
using SportsDataInterface.Domain.Sports.Baseball.Entities;
using SportsDataInterface.Presentation.Common.ViewModels;

namespace SportsDataInterface.Presentation.Sports.Baseball.UserControls.ViewModels.Game.LineScore
{
    public class LineScoreEntryViewModel : SportsDataInterface.Presentation.Common.ViewModels.ViewModelBase
    {
        /// <summary>
        /// These are plain auto-properties that raise no change notification, so each keeps the
        /// value the constructor gave it.
        /// </summary>
        public string TeamName { get; set; }
        public string Inning1 { get; set; }
        public string Inning2 { get; set; }
        public string Inning3 { get; set; }
        public string Inning4 { get; set; }
        public string Inning5 { get; set; }
        public string Inning6 { get; set; }
        public string Inning7 { get; set; }
        public string Inning8 { get; set; }
        public string Inning9 { get; set; }
        public string TotalRuns { get; set; }
        public string TotalHits { get; set; }
        public string TotalErrors { get; set; }
        public string LeftOnBase { get; set; }

        /// <summary>
        /// Innings are read by position in ScoresByInning, and entries past the ninth are not
        /// shown. For innings one to eight, a missing entry or a null Runs value reads as "0", so a
        /// list with seven entries yields Inning8 "0".
        /// </summary>
        public LineScoreEntryViewModel(Team teamData)
        {
            this.TeamName = teamData.Metadata.Market + " " + teamData.Metadata.Name + " (" + teamData.Metadata.Alias + ")";
            this.Inning1 = (teamData.ScoresByInning.ToList().ElementAtOrDefault(0)?.Runs ?? 0).ToString();
            this.Inning2 = (teamData.ScoresByInning.ToList().ElementAtOrDefault(1)?.Runs ?? 0).ToString();
            this.Inning3 = (teamData.ScoresByInning.ToList().ElementAtOrDefault(2)?.Runs ?? 0).ToString();
            this.Inning4 = (teamData.ScoresByInning.ToList().ElementAtOrDefault(3)?.Runs ?? 0).ToString();
            this.Inning5 = (teamData.ScoresByInning.ToList().ElementAtOrDefault(4)?.Runs ?? 0).ToString();
            this.Inning6 = (teamData.ScoresByInning.ToList().ElementAtOrDefault(5)?.Runs ?? 0).ToString();
            this.Inning7 = (teamData.ScoresByInning.ToList().ElementAtOrDefault(6)?.Runs ?? 0).ToString();
            this.Inning8 = (teamData.ScoresByInning.ToList().ElementAtOrDefault(7)?.Runs ?? 0).ToString();
            // The ninth inning is handled differently: a missing entry or a null Runs gives "X"
            // rather than "0", so with eight entries Inning9 is "X".
            this.Inning9 = teamData.ScoresByInning.ToList().ElementAtOrDefault(8)?.Runs?.ToString() ?? "X";
            this.TotalRuns = (teamData.TotalScore.Runs ?? 0).ToString();
            this.TotalHits = (teamData.TotalScore.Hits ?? 0).ToString();
            this.TotalErrors = (teamData.TotalScore.Errors ?? 0).ToString();
            this.LeftOnBase = teamData.TotalScore.LeftOnBase.ToString();
        }
    }

    public class LineScoreViewModel : SportsDataInterface.Presentation.Common.ViewModels.ViewModelBase
    {
        private ObservableCollection<LineScoreEntryViewModel> _lineScore;
        public ObservableCollection<LineScoreEntryViewModel> LineScore { get { return _lineScore; } set { SetField(ref _lineScore, value); } }
        public void Update(GameData gameData, bool showLineupChanges)
        {
            // Each call builds a new two-item collection, with the away team at index 0 and the
            // home team at index 1, and passes it through the LineScore setter.
            this.LineScore = new ObservableCollection<LineScoreEntryViewModel>()
            {
                new LineScoreEntryViewModel(gameData.AwayTeam),
                new LineScoreEntryViewModel(gameData.HomeTeam),
            };
        }
    }
}
