using System;
using Newtonsoft.Json;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace SportsDataInterface.Plugins.RenlavanNba.Services.Ngss.Domain;

/// <summary>
/// Reads feed enum strings written with hyphens or underscores into PascalCase enum members.
/// Unknown values fall back to a member named Other.
/// </summary>
public class MessageCategoryConverter : JsonConverter
{
    public override bool CanConvert(Type objectType)
    {
        return objectType.IsEnum;
    }

    public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
    {
        if (reader.TokenType == JsonToken.Null)
            return null;

        if (reader.TokenType == JsonToken.String)
        {
            var enumText = reader.Value.ToString();

            // Convert the enum text to Pascal case (PascalCase)
            enumText = ToPascalCase(enumText);

            // Parse the enum value
            try
            {
                return Enum.Parse(objectType, enumText);
            }
            catch (ArgumentException)
            {
                // If the target enum has no Other member, this second Parse throws
                // ArgumentException as well.
                return Enum.Parse(objectType, "Other");
            }
        }

        // Non-string tokens, such as integers, go through default deserialization.
        return serializer.Deserialize(reader, objectType);
    }

    public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
    {
        var enumText = Enum.GetName(value.GetType(), value);

        // Convert the enum value from PascalCase to hyphen-separated words
        enumText = this.ToSnakeCase(enumText);
        // Example: member ClockState is written as "clock-state". Reading "clock-state" or
        // "clock_state" gives ClockState back.
        writer.WriteValue(enumText.ToLowerInvariant());
    }
    
    /// <summary>
    /// Empty segments are dropped, so "a--b" gives "AB". An empty input gives an empty name, which
    /// Parse rejects, so it falls back to Other.
    /// </summary>
    private string ToPascalCase(string text)
    {
        // Convert the string from snake_case or kebab-case to PascalCase
        return string.Join("", text.Split(new[] { '-', '_' }, StringSplitOptions.RemoveEmptyEntries).Select(word =>
            char.ToUpper(word[0]) + word.Substring(1).ToLower()));
    }

    private string ToSnakeCase(string text)
    {
        // Convert the string from PascalCase to hyphen-separated words
        return string.Concat(text.Select((x, i) => i > 0 && char.IsUpper(x) ? "-" + x : x.ToString()));
    }
}
