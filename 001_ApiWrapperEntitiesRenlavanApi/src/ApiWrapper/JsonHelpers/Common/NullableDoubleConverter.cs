/*
 * Converts nullable doubles for Json.NET. Reading accepts JSON null, numbers or numeric strings
 * through invariant-culture conversion, and writing emits whole numbers within int range as
 * integers.
 */
using System;
using System.Globalization;
using Newtonsoft.Json;

namespace ApiWrapper.JsonHelpers.Common
{
    public class NullableDoubleConverter : JsonConverter<double?>
    {
        public override double? ReadJson(JsonReader reader, Type objectType, double? existingValue, bool hasExistingValue, JsonSerializer serializer)
        {
            if (reader.TokenType == JsonToken.Null)
                return null;

            var value = reader.Value!;
            return Convert.ToDouble(value, CultureInfo.InvariantCulture);
        }

        public override void WriteJson(JsonWriter writer, double? value, JsonSerializer serializer)
        {
            // Whole values inside int range are written without a fraction, so 3.0 becomes 3,
            // while 3.5 and 1e10 stay doubles. Null falls to the else branch.
            if (value is not null && value % 1 == 0 && value <= int.MaxValue && value >= int.MinValue)
                writer.WriteValue(Convert.ToInt32(value));
            else
                writer.WriteValue(value);
        }
    }
}
