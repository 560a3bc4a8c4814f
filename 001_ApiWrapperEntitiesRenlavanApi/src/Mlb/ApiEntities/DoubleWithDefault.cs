namespace ApiWrapper.Entities.RenlavanApi.Mlb.ApiEntities
{
    /// <summary>
    /// Wraps a double result that may be missing or a placeholder such as "--" or "X". Value holds
    /// the parsed number, DefaultValue the placeholder text and RawValue the raw input.
    /// </summary>
    public class DoubleWithDefault
    {
        public double? Value { get; set; }

        public bool HasValue => Value.HasValue;

        public string DefaultValue { get; set; }

        public string RawValue { get; set; }
    }
}
