using TVGraphics.Tokens;

namespace SportsDataInterface.Domain.PageServices
{
    /// <summary>
    /// Implements ITagEntity with a graphics cue tag.
    /// </summary>
    public class TagObject : ITagEntity
    {
        /// <summary>
        /// GetTagEntities creates nested instances with an empty label and IsGlobal false. Priority
        /// 0 places tag objects ahead of values when sorted.
        /// </summary>
        public TagObject(string name, string label, Tokenizer tokenizer, bool isGlobal)
        {
            Tokenizer = tokenizer;
            IsGlobal = isGlobal;
            Name = name;
            Label = label;
        }

        /// <summary>
        /// Cue tag object returned by OutCues.
        /// </summary>
        public Tokenizer Tokenizer { get; }

        public bool IsGlobal { get; }

        /// <summary>
        /// The name of the tag.
        /// </summary>
        public string Name { get; }

        /// <summary>
        /// The display label for the tag.
        /// </summary>
        public string Label { get; }

        /// <summary>
        /// Sort priority of 0.
        /// </summary>
        public int SortPriority => 0;
    }
}
