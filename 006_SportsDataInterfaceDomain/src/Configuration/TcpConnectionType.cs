/*
 * Whether a TCP link acts as the client or the server, labelled through Description text.
 */
using System.ComponentModel;

namespace SportsDataInterface.Domain.Configuration
{
    [TypeConverter(typeof(Converters.EnumDescriptionTypeConverter))]
    public enum TcpConnectionType
    {
        [Description("Client")]
        Client,

        [Description("Server")]
        Server,
    }
}
