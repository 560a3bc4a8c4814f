namespace ApiWrapper.Entities.RenlavanApi.Mlb.ApiEntities
{
    /// <summary>
    /// Wraps an int result that may be missing or unparseable.
    /// Value holds the parsed int, or null if there was none.
    /// DefaultValue can hold the original value when it could not
    /// be parsed, and RawValue the raw input.
    /// </summary>
    public class IntWithDefault
    {
        /// <summary>
        /// This is null when there was no usable int, so HasValue is false even if RawValue holds
        /// text.
        /// </summary>
        public int? Value { get; set; }
        /// <summary>
        /// This is derived from Value and cannot be set, so it can never disagree with Value.
        /// </summary>
        public bool HasValue => Value.HasValue;
        public string DefaultValue { get; set; }
        public string RawValue { get; set; }
    }
}
