/*
 * Flattens a TagObject's tokenizer into tag entities: nested tokenizers become TagObjects and
 * string tokens become TagValues. The result is sorted so nested tags (priority 0) come before
 * values (priority 1), and each group is in natural name order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using TVGraphics.Tokens;

namespace SportsDataInterface.Domain.PageServices
{
    public static class TagUtils
    {
        /// <summary>
        /// Windows shell comparison that treats digit runs as numbers, so "tag2" sorts before
        /// "tag10".
        /// </summary>
        [DllImport("shlwapi.dll", CharSet = CharSet.Unicode)]
        private static extern int StrCmpLogicalW(string strA, string strB);

        /// <summary>
        /// Returns an enumerable of ITagEntity from a TagObject.
        /// </summary>
        /// <param name="tagObject">TagObject instance.</param>
        /// <returns>Enumeration of ITagEntity.</returns>
        public static IEnumerable<ITagEntity> GetTagEntities(TagObject tagObject)
        {
            List<ITagEntity> tagEntities = new List<ITagEntity>();

            // A null tokenizer yields an empty list.
            if (tagObject.Tokenizer != null)
            {
                var tokens = tagObject.Tokenizer.GetTokens();

                foreach (var token in tokens)
                {
                    ITagEntity tagEntity = null;

                    if (token is Token<Tokenizer> tagToken)
                    {
                        tagEntity = new TagObject(tagToken.Name, String.Empty, tagToken.Value, false);
                    }
                    else if (token is Token<string> variableToken)
                    {
                        tagEntity = new TagValue(variableToken.Name, variableToken.Value);
                    }

                    // Tokens of any other type are dropped.
                    if (tagEntity != null)
                        tagEntities.Add(tagEntity);
                }

                tagEntities.Sort(CompareTagEntities);
            }

            return tagEntities;
        }

        private static int CompareTagEntities(ITagEntity t1, ITagEntity t2)
        {
            if (t1.SortPriority == t2.SortPriority)
                return StrCmpLogicalW(t1.Name, t2.Name);

            return t1.SortPriority.CompareTo(t2.SortPriority);
        }
    }
}
