using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using TVGraphics.Tokens;
using Xunit;

namespace SportsDataInterface.Tests.Tokens
{
    /// <summary>The token library's path rules, over small tokenizers shaped like the program's.</summary>
    public class TokenizerTests
    {
        public class TestTokenizer : Tokenizer
        {
            public TestTokenizer() { this.InvalidPathValue = "-"; }
        }

        public class TeamTokenizer : TestTokenizer
        {
            [TokenValue("name")] public string Name => "Hawks";
        }

        public class BasePlayerTokenizer : TestTokenizer
        {
            [TokenValue("fullname")] public virtual string FullName => "Ann Lee";
            [TokenValue("fullname.noformat")] public string FullNameNoFormat => "ANN LEE";
            [TokenValue("jersey")] public int Jersey => 23;
            [TokenValue("nickname")] public string Nickname => null;
        }

        public class PlayerTokenizer : BasePlayerTokenizer
        {
            public override string FullName => "Ann B. Lee";
            [TokenObject("team")] public TeamTokenizer Team => new TeamTokenizer();
            [TokenObject("opponent")] public TeamTokenizer Opponent => null;

            [TokenArray("stat", @"(?'name'[a-z]+)(?'index'\d)", TokenType.Text)]
            public string Stat(Match m) => m.Groups["name"].Value + "#" + m.Groups["index"].Value;

            [TokenArrayElements("stat")]
            public IEnumerable<string> StatElements() => new[] { "hr1", "rbi2" };
        }

        public class BaseRosterTokenizer : TestTokenizer
        {
            [TokenArray("row", @"row(?'index'\d+)")]
            public PlayerTokenizer GetRow(Match m) => int.Parse(m.Groups["index"].Value) <= 2 ? new PlayerTokenizer() : null;

            [TokenArrayElements("row")]
            public IEnumerable<string> GetRowElements() => new[] { "row1", "row2" };
        }

        public class RosterTokenizer : BaseRosterTokenizer
        {
            [TokenObject("row")] public TeamTokenizer Row => new TeamTokenizer();
            [TokenObject("player")] public PlayerTokenizer Player() => new PlayerTokenizer();
        }

        [Theory]
        [InlineData("player.fullname", "Ann B. Lee")]         // attribute found on the overridden base member
        [InlineData("player.fullname.noformat", "ANN LEE")]   // a value named by the whole remaining path first
        [InlineData("PLAYER.Jersey", "23")]                   // names ignore case; an int reads as text
        [InlineData("player.team.name", "Hawks")]
        public void DottedValueNames(string path, string expected)
        {
            Assert.Equal(expected, new RosterTokenizer().GetValue(path));
        }

        [Theory]
        [InlineData("row2.fullname", "Ann B. Lee")]           // array regex over the whole segment, named group read
        [InlineData("row.name", "Hawks")]                     // an object name before an array of the same name
        [InlineData("player.rbi2", "rbi#2")]                  // an array of strings
        [InlineData("row9.fullname", "-")]                    // the array gives null in mid-path
        [InlineData("row2x.fullname", "-")]                   // a partial segment match is no match
        public void ArraysResolveThroughTheirPattern(string path, string expected)
        {
            Assert.Equal(expected, new RosterTokenizer().GetValue(path));
        }

        [Fact]
        public void TokensListValuesObjectsAndArrayElements()
        {
            var roster = new RosterTokenizer().GetTokens().ToList();
            Assert.Equal(new[] { "player", "row", "row1", "row2" }, roster.OfType<Token<Tokenizer>>().Select(x => x.Name).OrderBy(x => x));
            Assert.IsType<PlayerTokenizer>(roster.OfType<Token<Tokenizer>>().Single(x => x.Name == "row2").Value);

            var player = new PlayerTokenizer().GetTokens().ToList();
            Assert.Equal(new[] { "fullname", "fullname.noformat", "hr1", "jersey", "nickname", "rbi2" },
                player.OfType<Token<string>>().Select(x => x.Name).OrderBy(x => x));
            Assert.Equal("hr#1", player.OfType<Token<string>>().Single(x => x.Name == "hr1").Value);
            Assert.Null(player.OfType<Token<Tokenizer>>().Single(x => x.Name == "opponent").Value);
            Assert.Equal(8, player.Count);
        }

        [Theory]
        [InlineData("player.opponent.name", "-")]             // a null object in mid-path
        [InlineData("player.team", "-")]                      // the path ends on an object
        [InlineData("player.nickname", null)]                 // a null value stays null
        public void NullObjectsAndValues(string path, string expected)
        {
            var tokenizer = new RosterTokenizer();
            Assert.Equal(expected, tokenizer.GetValue(path));
            Assert.Null(tokenizer.Get("player.opponent"));
            Assert.IsType<TeamTokenizer>(tokenizer.Get("player.team"));
        }

        [Theory]
        [InlineData("nothing")]
        [InlineData("player.jersey.more")]
        [InlineData("player.")]
        [InlineData("")]
        public void UnknownPathGivesInvalidPathValue(string path)
        {
            var tokenizer = new RosterTokenizer();
            Assert.Equal("-", tokenizer.GetValue(path));
            Assert.Null(tokenizer.Get(path));
        }
    }
}
