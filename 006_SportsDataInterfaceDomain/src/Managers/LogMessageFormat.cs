/*
 * Output format for log messages: plain text or JSON.
 */
namespace SportsDataInterface.Domain.Managers
{
    public enum LogMessageFormat
    {
        Text,
        Json
    }
}
