/*
 * Covers presentation view models for sports: roster edits stored as project overrides, the
 * baseball game view and rosters over a test feed, basketball scoring-run selection, player
 * positions, and the baseball formatting page. The tests run in the "Common" collection over
 * CommonTestBase, whose Manager holds the project container where overrides are saved. Test feeds
 * from SportsTestData are checked right after Start, so their data must be ready once Start
 * returns. The global RosterManager, DependencyManager and formatting-manager state changed here
 * is shared with other tests in the collection.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using SportsDataInterface.Domain.Configuration;
using SportsDataInterface.Domain.Managers;
using SportsDataInterface.Domain.Services;
using SportsDataInterface.Domain.Sports.Baseball.Configuration;
using SportsDataInterface.Domain.Sports.Baseball.Entities;
using SportsDataInterface.Domain.Sports.Common.Entities.Interfaces;
using SportsDataInterface.Domain.Sports.Common.Extensions;
using SportsDataInterface.Domain.Sports.Common.Managers;
using SportsDataInterface.Domain.Sports.Common.Projects;
using SportsDataInterface.Domain.Utilities;
using SportsDataInterface.Presentation.Common.ViewModels.Configuration;
using SportsDataInterface.Presentation.Sports.Baseball.UserControls.ViewModels.Game;
using SportsDataInterface.Presentation.Sports.Common.UserControls.ViewModels.Configuration;
using SportsDataInterface.Presentation.Sports.Common.UserControls.ViewModels.Rosters;
using SportsDataInterface.Tests.Common;
using SportsDataInterface.Tests.Sports;
using Xunit;
using Basketball = SportsDataInterface.Domain.Sports.Basketball;
using BasketballGame = SportsDataInterface.Presentation.Sports.Basketball.UserControls.ViewModels.Game;

namespace SportsDataInterface.Tests.PresentationSports
{
    [Collection("Common")]
    public class PresentationSportsTests : CommonTestBase
    {
        /// <summary>
        /// One team with one player, p1, whose values the roster test edits and then sets back.
        /// </summary>
        private const string RosterXml = @"<BaseballRoster><Name>x</Name><Teams>
<BaseballRosterTeam id=""t1"" hometown=""Springfield"" nickname=""Isotopes"" city-code=""SPR""><Players>
<BaseballRosterPlayer id=""p1"" first-name=""John"" last-name=""Smith"" jersey-number=""7"" position=""SS"" primary-position=""SS"" />
</Players></BaseballRosterTeam></Teams></BaseballRoster>";

        /// <summary>Stands for the roster download: writes the test roster where it is asked to.</summary>
        private class RosterFileService : IUpdateService
        {
            /// <summary>
            /// Ignores remotePath and writes the same XML to whatever local path it is given.
            /// </summary>
            public Task UpdateLocalFileAsync(string remotePath, string localPath)
            {
                File.WriteAllText(localPath, RosterXml);
                return Task.CompletedTask;
            }
        }

        [Fact]
        public void RosterEdit_IsKeptAsProjectOverride_AndRemovedWhenSetBack()
        {
            // Registered before UseRoster, so the "psmlb" roster is built from RosterXml.
            DependencyManager.Instance.RegisterInstance<IUpdateService>(new RosterFileService());
            RosterManager.Instance.UseRoster<BaseballRoster>("psmlb").Wait();
            var rosters = new RostersViewModel(RosterManager.Instance.GetRoster<BaseballRoster>("psmlb"));
            var player = rosters.SelectedTeam.Players.Single();
            var rosterPlayer = RosterManager.Instance.GetPlayer<IRosterPlayer>("psmlb", "p1");

            // Edits on the view model write through to the roster player. The view model's
            // JerseyNumber appears as the player's "Jersey" property.
            player.LastName = "Ruth";
            player.JerseyNumber = "3";

            Assert.Equal(("Ruth", "3"), (rosterPlayer.GetProperty("LastName"), rosterPlayer.GetProperty("Jersey")));
            // The override is saved in the project's "RosterOverrides" property, found by roster
            // name and entity id.
            var saved = Manager.ProjectContainer.Properties.Get<RosterOverrides>("RosterOverrides", null).Single(x => x.RosterName == "psmlb" && x.EntityId == "p1");
            Assert.Equal("Ruth", saved.GetValue("LastName"));

            // Setting both values back to the roster's originals empties the overrides instead of
            // keeping unchanged values.
            player.LastName = "Smith";
            player.JerseyNumber = "7";

            Assert.Empty(RosterManager.Instance.GetRosterEntityOverrides(rosterPlayer).Overrides);
            Assert.Equal("Smith", player.LastName);
        }

        [Fact]
        public void GameSelectedAndStarted_ShowsLineScoreCountAndRosters()
        {
            var feed = new SportsTestData.BaseballData();
            var view = new GameViewModel(feed);
            var rosters = new GameRostersViewModel(feed);

            // The game is selected before Start, as the game tab does; Single requires exactly one
            // scheduled game.
            feed.SelectedGame = feed.ScheduledGames.Single();
            feed.Start();

            Assert.Equal(new[] { "3", "4" }, view.LineScore.LineScore.Select(x => x.TotalRuns));
            Assert.Equal(("2", "X"), (view.LineScore.LineScore[0].Inning2, view.LineScore.LineScore[1].Inning9));
            Assert.Equal(("Bottom 7", "0-0, 0 out"), (view.Inning, view.Count));
            Assert.Equal(new[] { "Mets", "Cubs" }, rosters.Teams.Select(x => x.Nickname));
        }

        [Fact]
        public void ScoringRunEvent_SelectedThroughTheDataService()
        {
            Basketball.Entities.PlayByPlayEvent Shot(string id) => new Basketball.Entities.PlayByPlayEvent { Id = id, IsAttemptedShot = true, ShotInformation = new Basketball.Entities.ShotInformation() };
            var feed = new SportsTestData.BasketballData();
            // e2 is not an attempted shot, so it is left out; the two shots are listed in reverse
            // order, e3 before e1.
            feed.Game.PlayByPlayEvents = new[] { Shot("e1"), new Basketball.Entities.PlayByPlayEvent { Id = "e2" }, Shot("e3") };
            var view = new BasketballGame.GameViewModel(feed);
            feed.Start();

            Assert.Equal(new[] { "e3", "e1" }, view.ScoringRunEvents.Select(x => x.Id));

            // Selection works both ways: choosing an event in the view sets the feed's id, and
            // clearing the id on the feed clears the selection.
            view.SelectedScoringRunEvent = view.ScoringRunEvents.Last();
            Assert.Equal("e1", feed.ScoringRunEventId);

            feed.ScoringRunEventId = string.Empty;
            Assert.Null(view.SelectedScoringRunEvent);
        }

        [Fact]
        public void PlayerPositions_StartFromTheOverriddenPosition()
        {
            Basketball.Entities.Player Player(string id, string position) => new Basketball.Entities.Player { Id = id, SourceName = "pstest", SourceId = id, PrimaryPosition = position, Metadata = new Basketball.Entities.Metadata.PlayerMetadata() };
            var overridden = Player("b1", "SF");
            var overrides = RosterManager.Instance.GetRosterEntityOverrides((IGameEntity)overridden);
            // Only b1 gets an override, changing its primary position from SF to C.
            overrides.UpdateValue("PrimaryPosition", "C");
            RosterManager.Instance.SetRosterEntityOverrides((IGameEntity)overridden, overrides);
            var team = new Basketball.Entities.Team { Players = new[] { overridden, Player("b2", "G-F"), Player("b3", "") } };

            var dialog = new BasketballGame.GamePlayerPositionsViewModel(new Basketball.Entities.GameData { AwayTeam = team });

            // b1 starts from its override "C" and b2 from "G-F", which must also be among its
            // choices. b3's empty position leaves no selection. With no home team set, HomePlayers
            // is empty.
            Assert.Equal(new[] { "C", "G-F", null }, dialog.AwayPlayers.Select(x => x.SelectedPosition.Position));
            Assert.Contains(dialog.AwayPlayers.ElementAt(1).Positions, x => x.Position == "G-F");
            Assert.Empty(dialog.HomePlayers);
        }

        [Fact]
        public void BaseballFormattingPage_ShowsTheSectionGroupAndWritesItsLabels()
        {
            var container = (ConfigurationContainer)DependencyManager.Instance.ResolveInstance<IConfigurationContainer>();
            // Adds a Projects/Baseball category with two sections whose names match the keys the
            // page maps below.
            var baseball = container.AddSubCategory(container.AddCategory("Projects", true, null), true, "Baseball", null);
            baseball.Sections.Add("Standings Formats");
            baseball.Sections.Add("Hitting Categories");
            var page = new SportConfigurationViewModel(BaseballFormattingManager.Instance,
                XmlConverter.DeserializeObjectFromResource<BaseballConfiguration>(typeof(BaseballFormattingManager).Assembly, "SportsDataInterface.Domain.Sports.Baseball.Resources.DefaultBaseballConfiguration.xml"),
                new Dictionary<string, string> { { "Standings Formats", "BaseballStandings" }, { "Hitting Categories", "HittingCategories" } });
            // Built after the categories are added; the test takes the first category's first
            // sub-category as the Baseball one.
            page.CategoryViewModel = new ConfigurationViewModel().Categories.First().Categories.First();

            // The page starts on the first section's format values, read from the default XML
            // resource.
            Assert.Contains(page.Items.Cast<FormatValueViewModel>(), x => x.Key == "StandingsGamesBehind" && x.Value == "#.#");

            // Switching the section swaps Items over to stat-category labels.
            page.CategoryViewModel.SelectSectionCommand.Execute("Hitting Categories");
            var gamesPlayed = page.Items.Cast<StatCategoryLabelsViewModel>().First();
            gamesPlayed.Short = "GP";

            // Setting Short writes straight through to the formatting manager.
            Assert.Equal("GP", BaseballFormattingManager.Instance.FormatStatCategory(null, "HittingCategories", "7394a94f-74f6-4234-99ef-fd1dfe17e24d", "Short"));
            Assert.Equal("Games Played", gamesPlayed.Full);
            // The formatting manager is shared, so it keeps this value after the test ends.
            gamesPlayed.Short = "Games Played";
        }
    }
}
