// Stand-in for the outside token library TVGraphics.Tokens, written from its callers.

namespace TVGraphics.Tokens
{
    /// <summary>One entry of a tokenizer, as listed by <see cref="Tokenizer.GetTokens"/>.</summary>
    public abstract class Token
    {
        protected Token(string name)
        {
            this.Name = name;
        }

        public string Name { get; }
    }

    /// <summary>A token with its value: a nested <see cref="Tokenizer"/> or a string.</summary>
    public class Token<T> : Token
    {
        public Token(string name, T value) : base(name)
        {
            this.Value = value;
        }

        public T Value { get; }
    }
}
