/*
 * Lets SeasonType be read from either a bare code string or a full object, and writes it back in
 * the matching shape. A value with no Name becomes a plain string; otherwise it becomes an object
 * with code and name. Any other token, including null or a number, throws.
 */
using System;
using ApiWrapper.Entities.RenlavanApi.Common.ApiEntities;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ApiWrapper.JsonHelpers.Common
{
    public class SeasonTypeConverter : JsonConverter<SeasonType>
    {
        // sometimes only the code is given without the name
        public override SeasonType ReadJson(JsonReader reader, Type objectType, SeasonType existingValue, bool hasExistingValue, JsonSerializer serializer)
        {
            var jsonValue = JToken.Load(reader);
            if (jsonValue.Type == JTokenType.String)
            {
                return new SeasonType
                {
                    Code = jsonValue.Value<string>()!,
                    Name = null!
                };
            }
            else if (jsonValue.Type == JTokenType.Object)
            {
                // ToObject runs without the serializer passed in, so the surrounding settings and
                // converters are not applied to this nested read.
                return jsonValue.ToObject<SeasonType>()!;
            }
            else
            {
                throw new JsonSerializationException("Invalid season type");
            }
        }

        public override void WriteJson(JsonWriter writer, SeasonType value, JsonSerializer serializer)
        {
            // A code-only value read from "REG" round-trips back to the plain string "REG".
            if(value.Name is null)
            {
                writer.WriteValue(value.Code);
                return;
            }
            var obj = new JObject
            {
                { "code", value.Code },
                { "name", value.Name }
            };
            obj.WriteTo(writer);
        }
    }
}
