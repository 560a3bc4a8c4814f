// Stand-in for the outside token library TVGraphics.Tokens, written from its callers.
using System;

namespace TVGraphics.Tokens
{
    /// <summary>Kind of an array token. Whether an element is an object or a value is decided by its result.</summary>
    public enum TokenType
    {
        Object,
        Value,
        String,
        Text,
        Path,
        Regex,
        Indexed,
        Other
    }

    /// <summary>A value token: a property or parameterless method whose result is read as a string.</summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Method, Inherited = true)]
    public class TokenValueAttribute : Attribute
    {
        public TokenValueAttribute(string token)
        {
            this.Token = token;
        }

        public string Token { get; }
    }

    /// <summary>An object token: a property or parameterless method that returns a nested tokenizer.</summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Method, Inherited = true)]
    public class TokenObjectAttribute : Attribute
    {
        public TokenObjectAttribute(string token)
        {
            this.Token = token;
        }

        public string Token { get; }
    }

    /// <summary>An array token: a method taking the Match of a path segment against the pattern.</summary>
    [AttributeUsage(AttributeTargets.Method, Inherited = true)]
    public class TokenArrayAttribute : Attribute
    {
        public TokenArrayAttribute(string token, string regexPattern, TokenType type = TokenType.Object)
        {
            this.Token = token;
            this.RegexPattern = regexPattern;
            this.Type = type;
        }

        public string Token { get; }

        public string RegexPattern { get; }

        public TokenType Type { get; }
    }

    /// <summary>The element names of the array token of the same name, for browsing.</summary>
    [AttributeUsage(AttributeTargets.Method, Inherited = true)]
    public class TokenArrayElementsAttribute : Attribute
    {
        public TokenArrayElementsAttribute(string token)
        {
            this.Token = token;
        }

        public string Token { get; }
    }
}
