/*
 * Static catalogue of baseball stat categories and splits, built as lazy iterators of new item
 * objects each time they are enumerated. Print walks all four catalogues in a fixed order: hitting
 * categories, hitting splits, pitching categories, pitching splits. It writes each entry as one
 * XML-style Item line on the console. The category getters go through GetCategory and the split
 * getters through GetSplit, so every entry is filled the same way. Each Id is a fixed string, and
 * Print writes it as the key attribute.
 */
namespace SportsDataInterface.Domain.Sports.Baseball.Configuration {
	using System;
	using System.Collections.Generic;
	using Entities;
	using SportsDataInterface.Domain.Sports.Common.Configuration;
	using SportsDataInterface.Domain.Sports.Common.Entities;

	public static class BaseballStatsHelper {
		/// <summary>
		/// Writes a heading line before each list. The output is a run of lines, not a single XML
		/// document with a root element.
		/// </summary>
		public static void Print() {
			Console.WriteLine("HittingCategories");
			foreach (var item in GetHittingCategories()) {
				// Key takes the Id, and every other attribute, from full to custom3, takes the
				// same Caption. For example, the Home Runs entry prints "Home Runs" seven times.
				// Its tag and IsTotal flag are not written.
				Console.WriteLine($"<Item key=\"{item.Id}\" full=\"{item.Caption}\" short=\"{item.Caption}\" label-plural=\"{item.Caption}\" label-single=\"{item.Caption}\" custom1=\"{item.Caption}\" custom2=\"{item.Caption}\" custom3=\"{item.Caption}\" />");
			}
			Console.WriteLine("HittingSplits");
			foreach (var item in GetHittingSplits()) {
				// Split lines leave out label-plural and label-single and carry five Caption
				// attributes, not seven. IdName is not written either.
				Console.WriteLine($"<Item key=\"{item.Id}\" full=\"{item.Caption}\" short=\"{item.Caption}\" custom1=\"{item.Caption}\" custom2=\"{item.Caption}\" custom3=\"{item.Caption}\" />");
			}
			Console.WriteLine("PitchingCategories");
			foreach (var item in GetPitchingCategories()) {
				Console.WriteLine($"<Item key=\"{item.Id}\" full=\"{item.Caption}\" short=\"{item.Caption}\" label-plural=\"{item.Caption}\" label-single=\"{item.Caption}\" custom1=\"{item.Caption}\" custom2=\"{item.Caption}\" custom3=\"{item.Caption}\" />");
			}
			Console.WriteLine("PitchingSplits");
			foreach (var item in GetPitchingSplits()) {
				Console.WriteLine($"<Item key=\"{item.Id}\" full=\"{item.Caption}\" short=\"{item.Caption}\" custom1=\"{item.Caption}\" custom2=\"{item.Caption}\" custom3=\"{item.Caption}\" />");
			}
		}

		#region Private Methods

		/// <summary>
		/// Creates a fresh StatCategoryItem on each call, so items from separate enumerations are
		/// separate objects.
		/// </summary>
		private static StatCategoryItem GetCategory(string id, string caption, string tag, bool isTotal) {
			return new StatCategoryItem { Id = id, Caption = caption, Tag = tag, IsTotal = isTotal };
		}

		#endregion
		#region Hitting Categories

		/// <summary>
		/// Yields 23 hitting categories in a fixed order, and Print keeps that order. IsTotal is
		/// false only for Avg, OBP, SLG and OPS.
		/// </summary>
		public static IEnumerable<StatCategoryItem> GetHittingCategories() {
			#region Working
			// Tags such as gp, k, h, r, bb, ibb and ab also appear in the pitching list, each with
			// a different Id. A tag alone therefore does not tell the two lists apart.
			yield return GetCategory("7394a94f-74f6-4234-99ef-fd1dfe17e24d", "Games Played", "gp", true);
			yield return GetCategory("ce6dbbe8-ceff-4214-9bb6-4d1674819249", "Avg", "avg", false);
			yield return GetCategory("14fb87fa-a2a4-4afe-8b69-c35d26d6ea31", "Plate Appearances", "pa", true);
			yield return GetCategory("e6f7440f-8953-4c04-b327-dd20a8617600", "At-Bats", "ab", true);
			yield return GetCategory("832a5c49-f4aa-474a-b49a-74955bfa2950", "Hits", "h", true);
			yield return GetCategory("bc985229-50ae-4a69-b7f8-dc6297bf77df", "Home Runs", "hr", true);
			yield return GetCategory("1941d29b-4963-43d3-8ca5-45bc9a4711d9", "RBI", "rbi", true);
			yield return GetCategory("c25a3776-6a9d-488e-a6e1-bc27cfe34a3c", "Runs", "r", true);
			yield return GetCategory("379cba1f-a482-4713-835d-f930f34a445d", "Stolen Bases", "sb", true);
			yield return GetCategory("09616125-7815-493f-9e52-ac139245e262", "BB", "bb", true);
			yield return GetCategory("3b8dbb7e-8d4a-4db7-815b-ecae1a8c1e37", "IBB", "ibb", true);
			yield return GetCategory("b1149a0e-2db1-4de1-af76-db730d0b1ede", "Strikeouts", "k", true);
			yield return GetCategory("36e753a9-ce38-4584-9030-47663f1e042c", "Hit By Pitch", "hbp", true);
			yield return GetCategory("4ff941d5-4ed2-42c9-a066-56e2a56fdebb", "Sac. Flies", "sf", true);
			yield return GetCategory("663d88cc-280b-4f8d-b9f4-6acce88b5d06", "Sac. Hits", "sh", true);
			yield return GetCategory("16c131c5-c2b0-4296-8d19-659f78b2d09c", "Total Bases", "tb", true);
			yield return GetCategory("b25413bf-3136-4287-ad29-feebb4dd6753", "Doubles", "2b", true);
			yield return GetCategory("735c8513-d4c5-4655-8e3a-be6d07fb1c1d", "Triples", "3b", true);
			yield return GetCategory("898c31db-4cb0-42ec-860f-630e2e93c428", "GIDP", "gidp", true);
			yield return GetCategory("69298fea-dde6-4abe-8f07-a55a364c7e7b", "OBP", "obp", false);
			yield return GetCategory("d2a33764-2cfb-4917-bd98-fb940e5cf15a", "SLG", "slg", false);
			yield return GetCategory("be1f1c6b-748f-4fa0-87ef-5c557bb800d0", "OPS", "ops", false);
			yield return GetCategory("5198a1e3-2269-430f-bd53-b8e6a0160b76", "XBH", "xbh", true);
			#endregion
		}
		#endregion
		#region Pitching Categories

		/// <summary>
		/// Yields 25 pitching categories. IsTotal is false for IP, Opp. Avg, ERA and WHIP and true
		/// for all the rest, including Outs.
		/// </summary>
		public static IEnumerable<StatCategoryItem> GetPitchingCategories() {
			#region Working
			yield return GetCategory("5f0e64e2-203f-4944-bc54-dae7d8e0052a", "Balls", "balls", true);
			yield return GetCategory("0a353e54-d1bb-47be-97eb-f15e4a67269a", "Strikes", "strikes", true);
			yield return GetCategory("2871e470-7da0-4a2b-8c5f-c54fcfbc8e4f", "Total Pitches", "totalpitches", true);
			yield return GetCategory("7a2db8ed-4919-47e5-8b3a-8d54c81859c2", "BB", "bb", true);
			yield return GetCategory("d67f4e45-9172-49f9-b14c-f772c001e891", "IBB", "ibb", true);
			yield return GetCategory("946058d9-f7e4-43f2-8a87-3e02130cf983", "Walks", "walks", true);
			yield return GetCategory("09af779d-5144-47e6-a51b-6a6f6d6e728f", "FPS", "fps", true);
			yield return GetCategory("4c380530-6f78-4e0c-adf7-0abcb0bdf0b1", "Strikeouts", "k", true);
			yield return GetCategory("a66214c2-e679-46c2-b9cd-9bfae91ab820", "ER", "er", true);
			yield return GetCategory("900fb09f-f6f7-4bcf-91bc-8d523995e17e", "Hits", "h", true);
			yield return GetCategory("fd57eb68-504f-4c6b-b55f-9a55dcab74d7", "Runs", "r", true);
			// IP is flagged false while Outs, on the next line, is flagged true.
			yield return GetCategory("dd57120e-6507-4095-9f14-4aee9f7cc87d", "IP", "ip", false);
			yield return GetCategory("7b45ae0d-71fa-496a-bed2-bf6bc5b29f51", "Outs", "outs", true);
			yield return GetCategory("97afaeac-fcb7-4e3e-bdaa-cfa8ce961e21", "At-Bats", "ab", true);
			yield return GetCategory("c832dd8b-0929-433c-8422-b1c6cb419dec", "Batters Faced", "bf", true);
			yield return GetCategory("4fe62581-35c5-4d5f-8b8f-7dac7b1af1a4", "Groundouts", "go", true);
			yield return GetCategory("9e029098-240f-4b97-a5a6-05125efa1e73", "Flyouts", "fo", true);
			yield return GetCategory("f86dba84-7301-4f77-ad3c-0953e39f2d4d", "Games Played", "gp", true);
			yield return GetCategory("78ec0bd9-412e-4128-82c2-e424779593ec", "Wins", "w", true);
			yield return GetCategory("4b952541-fb56-4d72-923c-100087694663", "Losses", "l", true);
			yield return GetCategory("80c1b1d7-e77c-4f71-adea-509608332345", "Saves", "sv", true);
			yield return GetCategory("d2f3c507-7e99-4ea2-87f0-ebf0f7247c48", "SVO", "svo", true);
			yield return GetCategory("a9aff43e-c942-4274-bc8f-85e0c7bd3a46", "Opp. Avg", "oavg", false);
			yield return GetCategory("a83f973c-e011-4e52-bb27-90862f559ece", "ERA", "era", false);
			yield return GetCategory("a74cfe88-c40c-4c40-94d3-8a1ee0965819", "WHIP", "whip", false);
			#endregion
		}
		#endregion
		#region Hitting Splits

		/// <summary>
		/// Builds a split item. IdName is a short lowercase name such as "season" or "risp2", kept
		/// apart from the display Caption.
		/// </summary>
		private static StatSplitItem GetSplit(string id, string caption, string idName) {
			return new StatSplitItem { Id = id, Caption = caption, IdName = idName };
		}

		/// <summary>
		/// Yields 11 hitting splits. The first seven match the pitching splits in Caption and
		/// IdName but have different Ids. The last four are hitting-only: Vs LHP, Vs RHP, RISP and
		/// RISP 2-out.
		/// </summary>
		public static IEnumerable<StatSplitItem> GetHittingSplits() {
			yield return GetSplit("1af43bd7-d622-4147-8ed8-5c4817011d48", "Game", "game");
			// The caption "Spring Training" is paired with the IdName "preseason", so Caption and
			// IdName are not the same word here.
			yield return GetSplit("63b107d0-f008-4254-b0bb-4e4a7cc1cf5a", "Spring Training", "preseason");
			yield return GetSplit("0a5b5b0d-254e-44c0-9b21-b16baf9afc4f", "Season", "season");
			yield return GetSplit("707ac163-c2e0-4a95-a994-336a891d9d70", "Postseason", "postseason");
			yield return GetSplit("110aaccc-ed3a-4de2-a9c9-e63eaa3fe56b", "Last Season", "lastseason");
			yield return GetSplit("56ac6d40-08a8-4636-9029-2dfcc264933b", "Series", "series");
			yield return GetSplit("a0e57211-5e3a-474f-a0b4-ca79be7dc779", "Vs Opp", "vsopp");
			yield return GetSplit("4600e9b2-9cbf-45cc-918e-2863a8a25611", "Vs LHP", "vsleft");
			yield return GetSplit("aa8f6798-e624-4db0-a55e-5ec22fd43fe6", "Vs RHP", "vsright");
			yield return GetSplit("52afba4c-19da-4cc5-9ef6-0a4311f53962", "RISP", "risp");
			yield return GetSplit("68e2129b-445e-46a6-ad90-ee7725fa6f4e", "RISP 2-out", "risp2");
			// Ends the iteration explicitly. Falling off the end of the method would end it the
			// same way.
			yield break;
		}
		#endregion
		#region Pitching Splits
		/// <summary>
		/// Yields seven pitching splits, Game through Vs Opp, in the same order as the start of the
		/// hitting list.
		/// </summary>
		public static IEnumerable<StatSplitItem> GetPitchingSplits() {
			yield return GetSplit("258949da-0f12-4613-af69-6367193d790c", "Game", "game");
			yield return GetSplit("1b3bd7fe-ad69-4c18-9cb5-b5b0b707ed90", "Spring Training", "preseason");
			yield return GetSplit("5184e06e-a5af-4ee1-8248-d329896d58d1", "Season", "season");
			yield return GetSplit("5d8b52a0-c89a-4667-a56c-b459e5f10300", "Postseason", "postseason");
			yield return GetSplit("70f3c809-772e-4a26-b846-f44f71021829", "Last Season", "lastseason");
			yield return GetSplit("a5a91275-e0eb-46c1-ad3e-87712d22c7f0", "Series", "series");
			yield return GetSplit("c6dc61bd-ce29-4924-8b2c-21d7330529cc", "Vs Opp", "vsopp");
		}
		#endregion
	}
}
