/*
 * Deserializes small JSON snippets into entity types and checks how each converter maps values
 * onto an entity field. The inputs cover numbers, numeric strings, placeholder strings, objects
 * and nulls. Every test reads through the same converter list. Tokens a converter does not accept
 * must raise an exception rather than produce a default. Numeric text must parse the same way
 * whatever the current culture.
 */
using System;
using ApiWrapper.Entities.RenlavanApi.Common.ApiEntities;
using ApiWrapper.Entities.RenlavanApi.Mlb.ApiEntities;
using Scoring = ApiWrapper.Entities.RenlavanApi.Mlb.ApiEntities.Scoring;
using Season = ApiWrapper.Entities.RenlavanApi.Common.ApiEntities.Season;
using Strength = ApiWrapper.Entities.RenlavanApi.Nhl.ApiEntities.Strength;
using ApiWrapper.JsonHelpers.Common;
using ApiWrapper.JsonHelpers.Mlb;
using Newtonsoft.Json;
using Xunit;

namespace SportsDataInterface.Tests.Api
{
    /// <summary>
    /// The converters the repositories register, read through the entity fields that use them.
    /// </summary>
    public class JsonConverterTests
    {
        /// <summary>
        /// The one converter set passed to every Read and to the rejection test, so each test sees
        /// the same converters.
        /// </summary>
        private static readonly JsonConverter[] Converters =
        {
            new SeasonTypeConverter(), new NullableDoubleConverter(),
            new RankConverter(), new DoubleWithDefaultConverter(), new IntWithDefaultConverter()
        };

        private static T Read<T>(string json) => JsonConvert.DeserializeObject<T>(json, Converters);

        [Theory]
        [InlineData(@"{""runs"":7}", 7, null)]
        [InlineData(@"{""runs"":""7""}", 7, null)]
        [InlineData(@"{""runs"":""--""}", null, "--")]
        [InlineData(@"{""runs"":""X""}", null, "X")]
        public void IntWithDefault_KeepsPlaceholdersAsDefaultValue(string json, int? value, string defaultValue)
        {
            // A number or numeric string fills Value. Any other string lands in DefaultValue with
            // Value null: "--" gives (null, "--").
            var runs = Read<Scoring>(json).Runs;
            Assert.Equal(value, runs.Value);
            Assert.Equal(defaultValue, runs.DefaultValue);
        }

        [Theory]
        [InlineData(@"{""era"":2.5}", 2.5, null)]
        [InlineData(@"{""era"":""3""}", 3d, null)]
        [InlineData(@"{""era"":""--""}", null, "--")]
        [InlineData(@"{""era"":""X""}", null, "X")]
        public void DoubleWithDefault_KeepsPlaceholdersAsDefaultValue(string json, double? value, string defaultValue)
        {
            // The same split as for runs, but as double: "3" reads as 3.0 and "X" is kept as
            // DefaultValue.
            var era = Read<TeamDetailed>(json).Era;
            Assert.Equal(value, era.Value);
            Assert.Equal(defaultValue, era.DefaultValue);
        }

        [Theory]
        [InlineData(@"{""rank"":{""division"":1,""league"":4}}", 1, 4, null)]
        [InlineData(@"{""rank"":3}", null, null, 3)]
        public void Rank_ReadsObjectOrBareNumber(string json, int? division, int? league, int? rankValue)
        {
            // A bare number fills RankValue and leaves Division and League null; an object fills
            // those two and leaves RankValue null.
            var rank = Read<TeamDetailed>(json).Rank;
            Assert.Equal(division, rank.Division);
            Assert.Equal(league, rank.League);
            Assert.Equal(rankValue, rank.RankValue);
        }

        [Theory]
        [InlineData(@"{""type"":""REG""}", "REG", null)]
        [InlineData(@"{""type"":{""code"":""PST"",""name"":""Postseason""}}", "PST", "Postseason")]
        public void SeasonType_ReadsCodeOrObject(string json, string code, string name)
        {
            // A plain string becomes Code with Name null; an object supplies both.
            var type = Read<Season>(json).SeasonType;
            Assert.Equal(code, type.Code);
            Assert.Equal(name, type.Name);
        }

        [Theory]
        [InlineData(@"{""games_back"":null}", null)]
        [InlineData(@"{""games_back"":2}", 2d)]
        [InlineData(@"{""games_back"":1.5}", 1.5)]
        public void NullableDouble_ReadsNullAndNumbers(string json, double? gamesBack)
        {
            // An integer token is widened: 2 reads as 2.0.
            Assert.Equal(gamesBack, Read<TeamDetailed>(json).GamesBack);
        }

        [Theory]
        [InlineData(@"{""total"":12}", "12")]
        [InlineData(@"{""total"":""--""}", "--")]
        [InlineData(@"{""total"":null}", null)]
        public void FlexibleTotal_KeepsNumbersAndPlaceholdersAsText(string json, string total)
        {
            // Numbers are kept as text, so 12 becomes "12", and "--" passes through unchanged.
            Assert.Equal(total, Read<Strength>(json).Total);
        }

        [Theory]
        [InlineData(typeof(Scoring), @"{""runs"":null}")]
        [InlineData(typeof(Scoring), @"{""runs"":1.5}")]
        [InlineData(typeof(TeamDetailed), @"{""era"":null}")]
        [InlineData(typeof(TeamDetailed), @"{""rank"":null}")]
        [InlineData(typeof(TeamDetailed), @"{""rank"":""X""}")]
        [InlineData(typeof(Season), @"{""type"":null}")]
        [InlineData(typeof(Strength), @"{""total"":1.5}")]
        public void UnsupportedTokens_AreRejected(Type type, string json)
        {
            // Each case is a token its field does not accept: null for Runs, Era, Rank and
            // SeasonType; a fraction for Runs and Total; a non-numeric string for Rank.
            Assert.Throws<JsonSerializationException>(() => JsonConvert.DeserializeObject(json, type, Converters));
        }

        [Fact]
        public void NumbersSentAsText_ReadAlikeUnderACommaDecimalCulture()
        {
            // CurrentCulture is set for the running thread, so the old value is kept and restored
            // in finally for later tests.
            var culture = System.Globalization.CultureInfo.CurrentCulture;
            // de-DE uses a comma as its decimal separator, so culture-sensitive parsing would read
            // "3.50" as 350.
            System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try
            {
                // Covers both the DoubleWithDefault path (Era) and the NullableDouble path
                // (GamesBack): "3.50" must give 3.5 and "1.5" must give 1.5.
                Assert.Equal((3.5, 1.5), (Read<TeamDetailed>(@"{""era"":""3.50""}").Era.Value, Read<TeamDetailed>(@"{""games_back"":""1.5""}").GamesBack));
            }
            finally
            {
                System.Globalization.CultureInfo.CurrentCulture = culture;
            }
        }

        [Theory]
        [InlineData("--")]
        [InlineData("X")]
        public void NullableDouble_RejectsPlaceholders(string placeholder)
        {
            // Unlike Era, a placeholder string here surfaces as a FormatException rather than
            // landing in a default.
            Assert.Throws<FormatException>(() => Read<TeamDetailed>($@"{{""games_back"":""{placeholder}""}}"));
        }
    }
}
