/*
 * A message that adds nothing beyond the inherited envelope fields.
 */
namespace SportsDataInterface.Plugins.RenlavanNba.Services.Ngss.Domain.Messages;

public class ConnectionMessage : BaseMessage
{
}
