/*
 * Accepts a rank either as a full object or as a bare integer. It writes the bare integer form
 * back whenever both League and Division are null.
 */
using System;
using ApiWrapper.Entities.RenlavanApi.Mlb.ApiEntities;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ApiWrapper.JsonHelpers.Mlb
{
    public class RankConverter : JsonConverter<Rank>
    {
        public override Rank ReadJson(JsonReader reader, Type objectType, Rank existingValue, bool hasExistingValue, JsonSerializer serializer)
        {
            JToken jsonValue = JToken.Load(reader);
            switch (jsonValue.Type)
            {
                case JTokenType.Object:
                    return jsonValue.ToObject<Rank>()!;

                case JTokenType.Integer:
                    {
                        // An integer such as 3 yields a Rank with only RankValue set, which
                        // WriteJson turns back into 3.
                        return new Rank { RankValue = jsonValue.Value<int>() };
                    }
                default:
                    throw new JsonSerializationException("Invalid rank format");
            }
        }

        public override void WriteJson(JsonWriter writer, Rank value, JsonSerializer serializer)
        {
            if(value.League == null && value.Division == null)
            {
                writer.WriteValue(value.RankValue);
                return;
            }
            // The object form holds only the division and league keys; RankValue is not part of
            // it.
            var obj = new JObject
            {
                { "division", value.Division },
                { "league", value.League }
            };
            obj.WriteTo(writer);
        }
    }
}
