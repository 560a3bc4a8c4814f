/*
 * Carries a tab name and an index as string tokens. The index is converted once in the
 * constructor, so 3 becomes "3".
 */
using System;
using SportsDataInterface.Domain.ReportServices;
using TVGraphics.Tokens;

namespace SportsDataInterface.Domain.Tokens
{
    public class FieldTokenizer : BaseTokenizer
    {
        public FieldTokenizer(string tab, int index)
        {
            this.Tab = tab;
            this.Index = index.ToString();
        }

        [TokenValue("tab")]
        public string Tab { get; }

        [TokenValue("index")]
        public string Index { get; }
    }
}
