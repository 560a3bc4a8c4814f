/*
 * Reads a DoubleWithDefault from a JSON number or string. Numbers and parseable strings set Value
 * and keep their text in RawValue, while unparseable strings are kept only as DefaultValue.
 * Writing reverses this, emitting the default as a quoted string or the raw text unquoted.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using ApiWrapper.Entities.RenlavanApi.Mlb.ApiEntities;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ApiWrapper.JsonHelpers.Mlb
{
    public class DoubleWithDefaultConverter : JsonConverter<DoubleWithDefault>
    {
        private const string UnknownDefaultValue = "???";
        private static readonly HashSet<string> KnownDefaultValues = ["--", "X"];

        public override DoubleWithDefault ReadJson(JsonReader reader, Type objectType, DoubleWithDefault existingValue, bool hasExistingValue, JsonSerializer serializer)
        {
            var token = JToken.Load(reader);
            // Taken before the type check so that numeric tokens also keep a textual form for
            // RawValue, which WriteJson later emits verbatim.
            var raw = token.Value<string>()!;

            switch (token.Type)
            {
                case JTokenType.Float:
                case JTokenType.Integer:
                    return new DoubleWithDefault { Value = (double?)token, RawValue = raw };

                // A string "3.50" parses to Value 3.5 with RawValue "3.50", so WriteJson later
                // emits 3.50 as a bare number.
                case JTokenType.String:
                    // Parsing uses the invariant culture, so a string like "3.50" reads the same
                    // under any current culture.
                    if (double.TryParse(raw, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out var d))
                        return new DoubleWithDefault { Value = d, RawValue = raw };

                    // For example "--" fails the parse and ends up here with Value unset. It is
                    // written back as the quoted string "--".
                    return new DoubleWithDefault { DefaultValue = raw }; // store default as-is

                default:
                    // Null and boolean tokens end here and throw.
                    throw new JsonSerializationException($"Invalid ERA field type: {token.Type}");
            }
        }

        public override void WriteJson(JsonWriter writer, DoubleWithDefault value, JsonSerializer serializer)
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
