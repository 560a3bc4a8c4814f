// Stand-in for the outside token library TVGraphics.Tokens, written from its callers.
using System;
using System.Collections.Generic;

namespace TVGraphics.Tokens
{
    /// <summary>Base of all tokenizers: resolves dotted tag paths through attributed members.</summary>
    public class Tokenizer
    {
        /// <summary>Returned by GetValue for a path that resolves to no value.</summary>
        public string InvalidPathValue { get; set; }

        public string GetValue(string path)
        {
            throw new NotImplementedException();
        }

        public Tokenizer Get(string path)
        {
            throw new NotImplementedException();
        }

        public IEnumerable<Token> GetTokens()
        {
            throw new NotImplementedException();
        }
    }
}
