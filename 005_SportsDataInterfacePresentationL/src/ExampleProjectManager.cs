/*
 * Builds a fixed, in-memory sample project as soon as the manager is constructed, instead of
 * reading one from disk. The constructor fills ProjectContainer with two page folders. Each page
 * gets a data context (a service id plus a context name), one or more page range masks, and a list
 * of fields that hold either literal text or tag expressions. Every folder, page and field id
 * comes from GenerateProjectEntityId through the private Id helper, so the ids are new GUIDs on
 * each construction.
 */
using SportsDataInterface.Domain.Projects;
using SportsDataInterface.Domain.Projects.Enums;
using SportsDataInterface.Domain.Sports.Common.Projects;
using System;
using System.Collections;
using System.Collections.Generic;

namespace SportsDataInterface.Presentation.Launcher
{
	public class ExampleProjectManager : IProjectManager
	{
		/// <summary>
		/// Created by the property initializer, which runs before the constructor body, so the
		/// constructor can add folders to it straight away.
		/// </summary>
		public IProjectContainer ProjectContainer { get; } = new ProjectContainer();
		
		public ExampleProjectManager()
		{
			// The first folder holds six pages with simple tab layouts. Each page's folder is
			// added to the container only after all of its pages have been built.
			var pageFolder1 = new PageFolder { Id = Id(), Name = "Basic Examples" };

			var p1 = new Page { Id = Id(), Name = "Title Card" };
			p1.Context.ServiceId = "63cbf323-bd83-4e79-bb39-bd9c6f95473b";
			p1.Context.Name = "SelectedGame";
			p1.Properties.PageRangeMasks.Add(new PageRangeMask { Mask = "100" });
			p1.Fields.Add(new Field { Id = Id(), Tab = "1", Type = FieldType.Text, Value = "Today's Matchup" });
			p1.Fields.Add(new Field { Id = Id(), Tab = "2", Type = FieldType.Tag, Value = "away.fullname" });
			p1.Fields.Add(new Field { Id = Id(), Tab = "3", Type = FieldType.Tag, Value = "home.fullname" });
			pageFolder1.Pages.Add(p1);

			var p2 = new Page { Id = Id(), Name = "Title Card (Tab Continuation)" };
			p2.Context.ServiceId = "63cbf323-bd83-4e79-bb39-bd9c6f95473b";
			p2.Context.Name = "SelectedGame";
			p2.Properties.PageRangeMasks.Add(new PageRangeMask { Mask = "200" });
			p2.Fields.Add(new Field { Id = Id(), Tab = "1", Type = FieldType.Text, Value = "Today's Matchup" });
			p2.Fields.Add(new Field { Id = Id(), Tab = "2", Type = FieldType.Tag, Value = "away.fullname" });
			// More than one field may share a tab. Tab "2" here gets three pieces in order: the
			// away tag, the literal " vs ", and the home tag.
			p2.Fields.Add(new Field { Id = Id(), Tab = "2", Type = FieldType.Text, Value = " vs " });
			p2.Fields.Add(new Field { Id = Id(), Tab = "2", Type = FieldType.Tag, Value = "home.fullname" });
			// A single Tag value can combine several placeholders with literal text in between.
			p2.Fields.Add(new Field { Id = Id(), Tab = "3", Type = FieldType.Tag, Value = "{venue} - {city}, {state}" });
			pageFolder1.Pages.Add(p2);

			var p3 = new Page { Id = Id(), Name = "Conference Standings" };
			p3.Context.ServiceId = "63cbf323-bd83-4e79-bb39-bd9c6f95473b";
			p3.Context.Name = "ConferenceStandings";
			p3.Properties.PageRangeMasks.Add(new PageRangeMask { Mask = "10" });
			p3.Properties.PageRangeMasks.Add(new PageRangeMask { Mask = "20" });
			// Tab "0" is the header. The loop below adds rows on tabs "1" through "15", each with
			// Index equal to its tab number; for example, j = 3 gives Tab "3" and Index 3.
			p3.Fields.Add(new Field { Id = Id(), Tab = "0", Type = FieldType.Tag, Value = "{alias} Conference" });
			for (var j = 1; j <= 15; j++) p3.Fields.Add(new Field { Id = Id(), Tab = $"{j}", Type = FieldType.Tag, Value = "{rank}. {fullname}", Index = j });
			pageFolder1.Pages.Add(p3);

			var p4 = new Page { Id = Id(), Name = "Division Standings" };
			p4.Context.ServiceId = "63cbf323-bd83-4e79-bb39-bd9c6f95473b";
			p4.Context.Name = "DivisionStandings";
			p4.Properties.PageRangeMasks.Add(new PageRangeMask { Mask = "30" });
			p4.Properties.PageRangeMasks.Add(new PageRangeMask { Mask = "40" });
			// This page has two header tabs, "0a" and "0b". Its loop adds only five rows, tabs "1"
			// to "5".
			p4.Fields.Add(new Field { Id = Id(), Tab = "0a", Type = FieldType.Tag, Value = "{conference.alias} Conference" });
			p4.Fields.Add(new Field { Id = Id(), Tab = "0b", Type = FieldType.Tag, Value = "{alias} Division" });
			for (var j = 1; j <= 5; j++) p4.Fields.Add(new Field { Id = Id(), Tab = $"{j}", Type = FieldType.Tag, Value = "{rank}. {fullname}", Index = j });
			pageFolder1.Pages.Add(p4);

			var p5 = new Page { Id = Id(), Name = "League Scoreboard" };
			p5.Context.ServiceId = "63cbf323-bd83-4e79-bb39-bd9c6f95473b";
			p5.Context.Name = "LeagueScoreboard";
			// Replaces the default properties with a type loaded by its assembly-qualified name.
			// If that assembly cannot be resolved, Type.GetType returns null and
			// Activator.CreateInstance throws, so the whole constructor fails. The mask must be
			// added after this assignment, because masks added earlier would go onto the discarded
			// object.
			p5.Properties = Activator.CreateInstance(Type.GetType("SportsDataInterface.Plugins.RenlavanNba.Domain.Projects.NbaLeagueScoreboardPageProperties, SportsDataInterface.Plugins.RenlavanNba, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null")) as PageProperties;
			p5.Properties.PageRangeMasks.Add(new PageRangeMask { Mask = "300" });
			for (var j = 1; j <= 15; j++) p5.Fields.Add(new Field { Id = Id(), Tab = $"{j}", Type = FieldType.Tag, Value = "{away.fullname} vs {home.fullname} {starttime}", Index = j });
			pageFolder1.Pages.Add(p5);

			var p6 = new Page { Id = Id(), Name = "Conference Scoreboard" };
			p6.Context.ServiceId = "63cbf323-bd83-4e79-bb39-bd9c6f95473b";
			p6.Context.Name = "ConferenceScoreboard";
			// Same late-bound replacement as the league scoreboard page, with the same requirement
			// that the plugin assembly can be loaded. It also gets two masks instead of one.
			p6.Properties = Activator.CreateInstance(Type.GetType("SportsDataInterface.Plugins.RenlavanNba.Domain.Projects.NbaConferenceScoreboardPageProperties, SportsDataInterface.Plugins.RenlavanNba, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null")) as PageProperties;
			p6.Properties.PageRangeMasks.Add(new PageRangeMask { Mask = "400" });
			p6.Properties.PageRangeMasks.Add(new PageRangeMask { Mask = "500" });
			for (var j = 1; j <= 15; j++) p6.Fields.Add(new Field { Id = Id(), Tab = $"{j}", Type = FieldType.Tag, Value = "{away.fullname} vs {home.fullname} {starttime}", Index = j });
			pageFolder1.Pages.Add(p6);

			ProjectContainer.PageFolders.Add(pageFolder1);


			// The second folder's pages all use the SelectedGamePlayer context and
			// PlayerPageProperties. Their masks are six characters long: the first page uses "*"
			// in the fourth position, and the other two use "1" or "2" there.
			var pageFolder2 = new PageFolder { Id = Id(), Name = "Wildcard Example" };

			var p10 = new Page { Id = Id(), Name = "Base Stats Page" };
			p10.Context.ServiceId = "63cbf323-bd83-4e79-bb39-bd9c6f95473b";
			p10.Context.Name = "SelectedGamePlayer";
			// Properties is replaced before any mask is added, so the masks land on the
			// PlayerPageProperties instance.
			p10.Properties = new PlayerPageProperties();
			p10.Properties.PageRangeMasks.Add(new PageRangeMask { Mask = "100*00" });
			p10.Properties.PageRangeMasks.Add(new PageRangeMask { Mask = "200*00" });
			p10.Fields.Add(new Field { Id = Id(), Tab = "1", Type = FieldType.Tag, Value = "fullname" });
			pageFolder2.Pages.Add(p10);

			var p11 = new Page { Id = Id(), Name = "Stats - 3P Att/Made" };
			p11.Context.ServiceId = "63cbf323-bd83-4e79-bb39-bd9c6f95473b";
			p11.Context.Name = "SelectedGamePlayer";
			p11.Properties = new PlayerPageProperties();
			p11.Properties.PageRangeMasks.Add(new PageRangeMask { Mask = "100100" });
			p11.Properties.PageRangeMasks.Add(new PageRangeMask { Mask = "200100" });
			p11.Fields.Add(new Field { Id = Id(), Tab = "2", Type = FieldType.Tag, Value = "stats.game.3pma" });
			pageFolder2.Pages.Add(p11);

			var p12 = new Page { Id = Id(), Name = "Stats - Rebounds" };
			p12.Context.ServiceId = "63cbf323-bd83-4e79-bb39-bd9c6f95473b";
			p12.Context.Name = "SelectedGamePlayer";
			p12.Properties = new PlayerPageProperties();
			p12.Properties.PageRangeMasks.Add(new PageRangeMask { Mask = "100200" });
			p12.Properties.PageRangeMasks.Add(new PageRangeMask { Mask = "200200" });
			p12.Fields.Add(new Field { Id = Id(), Tab = "2", Type = FieldType.Tag, Value = "stats.game.rebounds" });
			pageFolder2.Pages.Add(p12);

			ProjectContainer.PageFolders.Add(pageFolder2);
		}

		public event EventHandler ProjectLoading;

		public event EventHandler ProjectLoaded;

		/// <summary>
		/// Short alias used throughout the constructor, so every entity id comes from the same
		/// generator.
		/// </summary>
		private string Id() { return GenerateProjectEntityId(); }

		public string ProjectLocation => throw new NotImplementedException();

		/// <summary>
		/// Produces a new random GUID in its default 36-character hyphenated form. Ids are
		/// therefore unique within one instance but differ between runs, and nothing can rely on
		/// them staying the same.
		/// </summary>
		public string GenerateProjectEntityId() => Guid.NewGuid().ToString();

		public void Load()
		{
			throw new NotImplementedException();
		}

		public void Save()
		{
			throw new NotImplementedException();
		}

		public void SaveAs()
		{
			throw new NotImplementedException();
		}

		public string GenerateUniqueScriptName(string baseName)
		{
			throw new NotImplementedException();
		}

		public string GenerateUniqueScriptArgumentName(IEnumerable<ScriptArgument> arguments, string baseName)
		{
			throw new NotImplementedException();
		}

		public string GenerateUniqueScriptKeyName(IEnumerable<ScriptKey> keys, string baseName)
		{
			throw new NotImplementedException();
		}

		public void Save(bool deferred)
		{
			throw new NotImplementedException();
		}

		public void Load(string path)
		{
			throw new NotImplementedException();
		}
	}
}
