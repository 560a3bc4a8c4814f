/*
 * Reads an IntWithDefault from a JSON integer or a string. Parsed numbers are kept together with
 * their original text, and unparseable strings only as DefaultValue. Writing emits the default as
 * a quoted string or the stored raw text unquoted.
 */
using System;
using ApiWrapper.Entities.RenlavanApi.Mlb.ApiEntities;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ApiWrapper.JsonHelpers.Mlb
{
    public class IntWithDefaultConverter : JsonConverter<IntWithDefault>
    {
        public override IntWithDefault ReadJson(JsonReader reader, Type objectType, IntWithDefault existingValue, bool hasExistingValue, JsonSerializer serializer)
        {
            var token = JToken.Load(reader);
            var raw = token.Value<string>()!;

            switch (token.Type)
            {
                case JTokenType.Integer:
                    return new IntWithDefault { Value = (int?)token, RawValue = raw };

                case JTokenType.String:
                    // A string "12" gives Value 12 and RawValue "12", which is written back later
                    // as the bare number 12. "--" fails the parse and falls through.
                    if (int.TryParse(raw, out var d))
                        return new IntWithDefault { Value = d, RawValue = raw };

                    return new IntWithDefault { DefaultValue = raw }; // store default as-is

                default:
                    // Float tokens are rejected too, so 3.0 in the JSON throws instead of being
                    // truncated.
                    throw new JsonSerializationException($"Invalid field type: {token.Type}");
            }
        }

        public override void WriteJson(JsonWriter writer, IntWithDefault value, JsonSerializer serializer)
        {
            if (!value.HasValue)
            {
                writer.WriteValue(value.DefaultValue);
                return;
            }

            writer.WriteRawValue(value.RawValue);
        }
    }
}
