using System;
using Newtonsoft.Json;

namespace ApiWrapper.JsonHelpers.Nhl
{
    // This is because the nhl API for players.json file for some players lists total as "--" and not as 0
    // This converts it so it can read it
    public class FlexibleTotalConverter : JsonConverter
    {
        /// <summary>
        /// Only string-typed properties are eligible, so the raw text such as "--" survives
        /// reading.
        /// </summary>
        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(string);
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            if (reader.TokenType == JsonToken.Null)
                return null;

            // Numbers and text are both kept as their string form, so 12 reads as "12" and "--"
            // stays "--"; floats, booleans and objects are rejected.
            if (reader.TokenType == JsonToken.Integer ||
                reader.TokenType == JsonToken.String)
            {
                return reader.Value.ToString(); // Always return it as a string
            }

            throw new JsonSerializationException($"Unexpected token type: {reader.TokenType}");
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            if (value == null)
            {
                writer.WriteNull();
                return;
            }

            // Numeric strings go back out as JSON numbers, so "12" writes as 12 while "--" stays a
            // string.
            if (value is string strVal && int.TryParse(strVal, out int intVal))
            {
                writer.WriteValue(intVal);
                return;
            }

            // If it's not an int, fallback to string
            writer.WriteValue(value.ToString());
        }
    }
}
