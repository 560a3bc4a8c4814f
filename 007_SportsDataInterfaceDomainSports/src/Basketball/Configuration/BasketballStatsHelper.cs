/*
 * Provides the fixed catalog of basketball stat categories and splits, each identified by a
 * constant GUID string. A Print helper writes both catalogs to the console as XML Item lines.
 * GetCategories and GetSplits are iterators, so each enumeration creates fresh StatCategoryItem
 * and StatSplitItem objects in the declared order. Each category carries a Tag key and an IsTotal
 * flag that separates plain counted totals from combined made/attempt values, percentages and
 * per-game averages.
 */
using SportsDataInterface.Domain.Sports.Common.Configuration;
using System;
using System.Collections.Generic;

namespace SportsDataInterface.Domain.Sports.Basketball.Configuration
{
    public static class BasketballStatsHelper
    {
        /// <summary>
        /// Writes a "Categories" header and one Item line per category, then a "Splits" header and
        /// one line per split. Every attribute except key repeats Caption, and values are
        /// concatenated as they stand, with no escaping.
        /// </summary>
        public static void Print()
        {
            System.Console.WriteLine("Categories");
            // Example: the Points category prints key as its GUID, and full, short, label-plural,
            // label-single, custom1, custom2 and custom3 all as "Points". Neither CaptionShort
            // "PTS" nor Tag "points" is written.
            foreach (StatCategoryItem category in BasketballStatsHelper.GetCategories())
                System.Console.WriteLine("<Item key=\"" + category.Id + "\" full=\"" + category.Caption + "\" short=\"" + category.Caption + "\" label-plural=\"" + category.Caption + "\" label-single=\"" + category.Caption + "\" custom1=\"" + category.Caption + "\" custom2=\"" + category.Caption + "\" custom3=\"" + category.Caption + "\" />");
            System.Console.WriteLine("Splits");
            // Split lines have no label attributes, and IdName is not written.
            foreach (StatSplitItem split in BasketballStatsHelper.GetSplits())
                System.Console.WriteLine("<Item key=\"" + split.Id + "\" full=\"" + split.Caption + "\" short=\"" + split.Caption + "\" custom1=\"" + split.Caption + "\" custom2=\"" + split.Caption + "\" custom3=\"" + split.Caption + "\" />");
        }

        /// <summary>
        /// Plain object-initializer factory that keeps each catalog entry on one line. Nothing here
        /// checks for duplicate ids or tags.
        /// </summary>
        private static StatCategoryItem GetCategory(string id, string caption, string captionShort, string tag, bool isTotal) => new StatCategoryItem()
        {
            Id = id,
            Caption = caption,
            CaptionShort = captionShort,
            Tag = tag,
            IsTotal = isTotal
        };
        
        /// <summary>
        /// Nothing is built until the sequence is enumerated, and a consumer that stops early never
        /// creates the remaining items. Consumers receive the entries in this order, from Points
        /// first to Turnovers/G last.
        /// </summary>
        public static IEnumerable<StatCategoryItem> GetCategories()
        {
            // The opening counting stats all pass IsTotal true.
            yield return BasketballStatsHelper.GetCategory("4bddb6ed-e5c1-4746-9db7-afc4c5bc50ef", "Points", "PTS", "points", true);
            yield return BasketballStatsHelper.GetCategory("eca4e542-42b8-4fc4-be2f-6fad587edc48", "Assists", "ASTS", "assists", true);
            yield return BasketballStatsHelper.GetCategory("00a0b43a-2d90-41fa-8984-02cd72d6ba9f", "Blocks", "BLKS", "blocks", true);
            yield return BasketballStatsHelper.GetCategory("08a4758b-d85e-4677-95ba-11a2c52e5138", "Rebounds", "REB", "rebounds", true);
            // Offensive and defensive rebounds are separate entries next to Rebounds; no sum is
            // computed here.
            yield return BasketballStatsHelper.GetCategory("661bf036-012a-4ee6-8425-b754b0bf9108", "Off. Rebounds", "OREB", "offensiverebounds", true);
            yield return BasketballStatsHelper.GetCategory("1ab4c625-41a1-436d-8043-e8618caa6b54", "Def. Rebounds", "DREB", "defensiverebounds", true);
            yield return BasketballStatsHelper.GetCategory("af66326c-3815-4b57-aea9-f130ad916ec0", "Steals", "STLS", "steals", true);
            // The four foul types and Fouls Drawn are counted totals as well.
            yield return BasketballStatsHelper.GetCategory("5b8d3921-f854-49e1-8e0f-5e55fcf8d533", "Personal Fouls", "PF", "personalfouls", true);
            yield return BasketballStatsHelper.GetCategory("420d9d86-e91f-45e2-9142-5fcf4a214859", "Technical Fouls", "TF", "technicalfouls", true);
            yield return BasketballStatsHelper.GetCategory("69e47bbe-206d-4e84-b265-78b30403a96e", "Flagrant Fouls", "FF", "flagrantfouls", true);
            yield return BasketballStatsHelper.GetCategory("f7c695c1-0956-4b5e-a11c-97580583f1cc", "Offensive Fouls", "OF", "offensivefouls", true);
            yield return BasketballStatsHelper.GetCategory("39b980ed-03c4-4917-a8db-24cfd2c69cc3", "Fouls Drawn", "FD", "foulsdrawn", true);
            // Each shot type (2P, 3P, FG, FT) follows the same pattern. Made and attempted come
            // first with IsTotal true, then made/attempted and percentage with IsTotal false.
            yield return BasketballStatsHelper.GetCategory("09f352b6-d9ea-45a2-88f5-d84fe5ab5142", "2P Made", "2PM", "2pm", true);
            yield return BasketballStatsHelper.GetCategory("024093c1-31a2-499a-8058-9169559d6071", "2P Att", "2PA", "2pa", true);
            yield return BasketballStatsHelper.GetCategory("65189d2c-c5e4-47c5-9d47-b7f0d5a5f484", "2P Made/Att", "2PM/A", "2pma", false);
            yield return BasketballStatsHelper.GetCategory("7f160ace-a06f-45a3-888a-4f8c3ea446c8", "2P Pct", "2P%", "2ppct", false);
            yield return BasketballStatsHelper.GetCategory("bf997761-2de3-4ff7-bb0b-b7c27d5daf3d", "3P Made", "3PM", "3pm", true);
            yield return BasketballStatsHelper.GetCategory("2bf8f497-f95e-417c-af41-351304488381", "3P Att", "3PA", "3pa", true);
            yield return BasketballStatsHelper.GetCategory("e5c0c93d-274d-44f5-9484-8f1599618c4d", "3P Made/Att", "3PM/A", "3pma", false);
            yield return BasketballStatsHelper.GetCategory("d0647ba9-ea5a-4aee-8524-a9076e5fc600", "3P Pct", "3P%", "3ppct", false);
            yield return BasketballStatsHelper.GetCategory("f6da2f0f-58d7-4e58-8a34-e6689f2ca22e", "FG Made", "FGM", "fgm", true);
            yield return BasketballStatsHelper.GetCategory("359a3ba0-4214-4465-9a3a-9b058443a72e", "FG Att", "FGA", "fga", true);
            yield return BasketballStatsHelper.GetCategory("2e8dca7d-a50f-456b-b1e0-5deced2dd6a3", "FG Made/Att", "FGM/A", "fgma", false);
            yield return BasketballStatsHelper.GetCategory("b94f534a-3cd6-473e-9362-9bdab1265884", "FG Pct", "FG%", "fgpct", false);
            yield return BasketballStatsHelper.GetCategory("92656cc5-2a83-4a4a-b90c-7a3eb6e140d5", "FT Made", "FTM", "ftm", true);
            yield return BasketballStatsHelper.GetCategory("4e240967-507c-436d-8bf8-58afdba0490c", "FT Att", "FTA", "fta", true);
            yield return BasketballStatsHelper.GetCategory("c595e2f6-f451-42fe-bbf6-e2cf213d8fe0", "FT Made/Att", "FTM/A", "ftma", false);
            yield return BasketballStatsHelper.GetCategory("60eb6c2b-7b73-4ba9-81dd-e521a93985bf", "FT Pct", "FT%", "ftpct", false);
            // Scoring breakdowns such as points in paint, off turnovers, fast break, second chance
            // and bench are counted totals.
            yield return BasketballStatsHelper.GetCategory("f066c843-5c9d-4a10-82e2-4579b05055fc", "Pts In Paint", "PIP", "pointsinpaint", true);
            yield return BasketballStatsHelper.GetCategory("0ec7c965-b5c4-4355-91d6-579e5c62742d", "Pts Off TOs", "POTO", "pointsoffturnovers", true);
            yield return BasketballStatsHelper.GetCategory("d8b33046-2191-4f0d-b119-5c4e2b336fc5", "Fast Brk Pts", "FBP", "fastbreakpoints", true);
            yield return BasketballStatsHelper.GetCategory("b58b32d8-be44-4c68-b275-acc78f634089", "2nd Ch Pts", "2NDCP", "secondchancepoints", true);
            yield return BasketballStatsHelper.GetCategory("f33e39e2-e6f3-4a73-8df5-d012a6960274", "Bench Pts", "BCHPTS", "benchpoints", true);
            // Plus/Minus and Minutes are flagged IsTotal false, so code that branches on IsTotal
            // groups them with the ratio entries rather than the counts.
            yield return BasketballStatsHelper.GetCategory("3a3c8493-8573-4a02-9316-5cb4af38cd68", "Plus/Minus", "P/M", "plusminus", false);
            yield return BasketballStatsHelper.GetCategory("47fae0c2-5c67-49d4-bca3-18718cdcf45a", "Minutes", "MIN", "minutes", false);
            // Turnovers and Games Played return to IsTotal true.
            yield return BasketballStatsHelper.GetCategory("94d3465e-6b74-4b5f-ad05-dac7c9803fd8", "Turnovers", "TO", "turnovers", true);
            yield return BasketballStatsHelper.GetCategory("b4271982-2126-4179-a6e0-93d614195285", "Games Played", "GP", "gamesplayed", true);
            // Per-game averages start here. Each tag is a total's tag plus ".pg" (points becomes
            // points.pg), and each has IsTotal false. There are no per-game entries for bench
            // points, plus/minus, games played, or the made/att and pct categories.
            yield return BasketballStatsHelper.GetCategory("b5a75ac7-e4a0-4584-b051-25ecb8fd207c", "Points/G", "PTS/G", "points.pg", false);
            yield return BasketballStatsHelper.GetCategory("6b3fb306-93f5-4412-85ab-06c8095b0bdc", "Assists/G", "ASTS/G", "assists.pg", false);
            yield return BasketballStatsHelper.GetCategory("057ab499-e706-450a-b84a-d5c1ef1cf3ad", "Blocks/G", "BLKS/G", "blocks.pg", false);
            yield return BasketballStatsHelper.GetCategory("64c6c7cc-e6d3-46cd-a07f-e3f2a34981dd", "Rebounds/G", "REB/G", "rebounds.pg", false);
            yield return BasketballStatsHelper.GetCategory("223af0a9-fcff-454f-85ce-a591e4cecc0a", "Off. Rebounds/G", "OREB/G", "offensiverebounds.pg", false);
            yield return BasketballStatsHelper.GetCategory("e72c9ce0-eebe-439c-9ac3-90e600fd7959", "Def. Rebounds/G", "DREB/G", "defensiverebounds.pg", false);
            yield return BasketballStatsHelper.GetCategory("d4fbc76c-79eb-451b-9a4a-8b61be4362dc", "Steals/G", "STLS/G", "steals.pg", false);
            yield return BasketballStatsHelper.GetCategory("8867158c-dc8b-49bf-b6f6-456e76c15cdf", "Personal Fouls/G", "PF/G", "personalfouls.pg", false);
            yield return BasketballStatsHelper.GetCategory("964fca68-434f-4b3f-a2cc-77fcf4d26166", "Technical Fouls/G", "TF/G", "technicalfouls.pg", false);
            yield return BasketballStatsHelper.GetCategory("d8bb5307-3d59-4078-b8f2-54aa11a110ad", "Flagrant Fouls/G", "FF/G", "flagrantfouls.pg", false);
            yield return BasketballStatsHelper.GetCategory("7b6828f1-1dd0-4b73-a49b-2fdd36187d4f", "Offensive Fouls/G", "OF/G", "offensivefouls.pg", false);
            yield return BasketballStatsHelper.GetCategory("db3ecd98-7fb9-4381-96d3-221f525d16f9", "Fouls Drawn/G", "FD/G", "foulsdrawn.pg", false);
            yield return BasketballStatsHelper.GetCategory("7999b7ff-67b8-4119-80bf-e2cd7586f207", "2P Made/G", "2PM/G", "2pm.pg", false);
            yield return BasketballStatsHelper.GetCategory("66439a23-6817-4d08-8bcf-2ecd191af7e5", "2P Att/G", "2PA/G", "2pa.pg", false);
            yield return BasketballStatsHelper.GetCategory("44553374-1f56-4fc6-9e0f-8bebbaee244b", "3P Made/G", "3PM/G", "3pm.pg", false);
            yield return BasketballStatsHelper.GetCategory("79848fc2-684a-470b-8b60-0ddb79c7f10e", "3P Att/G", "3PA/G", "3pa.pg", false);
            yield return BasketballStatsHelper.GetCategory("7e5da0b9-29df-4f4d-a8bb-b5621c586d38", "FG Made/G", "FGM/G", "fgm.pg", false);
            yield return BasketballStatsHelper.GetCategory("505edf45-0161-4321-9fe2-93aab53c4b9d", "FG Att/G", "FGA/G", "fga.pg", false);
            yield return BasketballStatsHelper.GetCategory("1820bb94-f978-4f57-b59e-44af283de96b", "FT Made/G", "FTM/G", "ftm.pg", false);
            yield return BasketballStatsHelper.GetCategory("8f0b9ec9-ba44-4932-a2fc-1f12de04b842", "FT Att/G", "FTA/G", "fta.pg", false);
            yield return BasketballStatsHelper.GetCategory("77a087ec-850a-4519-9d4c-f02ae77ba065", "Pts In Paint/G", "PIP/G", "pointsinpaint.pg", false);
            yield return BasketballStatsHelper.GetCategory("40767a4b-d8cb-43d5-89f8-73adb6d4d464", "Pts Off TOs/G", "POTO/G", "pointsoffturnovers.pg", false);
            yield return BasketballStatsHelper.GetCategory("e505771c-383c-4e97-8608-60a8293cf786", "Fast Brk Pts/G", "FBP/G", "fastbreakpoints.pg", false);
            yield return BasketballStatsHelper.GetCategory("1ac2fa37-fd60-45c4-9b72-512427ea34ef", "2nd Ch Pts/G", "2NDCP/G", "secondchancepoints.pg", false);
            // Minutes gets a per-game entry even though its total is not flagged as a total.
            yield return BasketballStatsHelper.GetCategory("a0924f56-595d-4a57-bdd1-fcda5be3daf4", "Minutes/G", "MIN/G", "minutes.pg", false);
            yield return BasketballStatsHelper.GetCategory("fdb1709a-6aa9-4528-abb4-f9ee618e0ce8", "Turnovers/G", "TO/G", "turnovers.pg", false);
        }

        /// <summary>
        /// Split factory that pairs the display Caption with IdName, a short key such as "game".
        /// </summary>
        private static StatSplitItem GetSplit(string id, string caption, string idName) => new StatSplitItem()
        {
            Id = id,
            Caption = caption,
            IdName = idName
        };

        /// <summary>
        /// The splits run from the single game through its halves, regulation and quarters to spans
        /// longer than one game. Like GetCategories, it yields lazily in the declared order.
        /// </summary>
        public static IEnumerable<StatSplitItem> GetSplits()
        {
            yield return GetSplit("97c0e263-ad1d-4ca3-af5c-2e9e1c997d2f", "Game", "game");
            yield return GetSplit("0a97006e-94ae-4ae9-b9a5-10e185e71921", "1st Half", "half1");
            yield return GetSplit("662bacb2-6758-4090-ab1c-45a084df379d", "2nd Half", "half2");
            yield return GetSplit("fc771a9a-76b2-4d68-8c21-32628a6f344d", "Regulation", "regulation");
            // "currentperiod" is separate from the numbered periods; this catalog does not say
            // which quarter it maps to.
            yield return GetSplit("81a006e5-a3d9-4396-bfd7-adb9bf134695", "Cur. Quarter", "currentperiod");
            yield return GetSplit("181ff5ef-9d49-42b0-8add-1b14eac94ac3", "1st Quarter", "period1");
            yield return GetSplit("885c3f65-fe55-4dd5-a7eb-213d93b6b657", "2nd Quarter", "period2");
            yield return GetSplit("d989cb8d-9baa-47de-964c-7d65d84cec85", "3rd Quarter", "period3");
            yield return GetSplit("35335eeb-c6b9-458d-bba2-511acb54d980", "4th Quarter", "period4");
            // Only four numbered periods exist, and all overtime falls under this one split.
            yield return GetSplit("a5788378-69e0-4e54-82c3-f28614486478", "Overtime", "overtime");
            // The last three splits cover spans longer than a single game: season, postseason and
            // career.
            yield return GetSplit("f0e593ab-cf75-428c-a644-222648578bb9", "Season", "season");
            yield return GetSplit("a638ea16-e4e5-4680-aac0-8a9ece5ebaac", "Postseason", "postseason");
            yield return GetSplit("9fc7ab21-5f88-4769-83ae-6e370af0b759", "Career", "career");
        }
    }
}
