/*
 * Formats text case, ordinals and numbers by category and format name. Each call also receives a
 * default value of the matching kind.
 */
namespace SportsDataInterface.Domain.Configuration
{
    public interface IFormattingManager
    {
        string FormatTextCaseStyle(string value, string category, string format, TextCaseStyle defaultValue);

        string FormatOrdinalStyle(int value, string category, string format, string defaultValue);

        string FormatNumber(double value, string category, string format, string defaultValue);
    }
}
