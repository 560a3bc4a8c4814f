/*
 * Pairs a roster name with the id of a team in that roster; both default to empty strings.
 */
namespace SportsDataInterface.Domain.Sports.Common.Managers
{
    public class RosterPreferredTeam
    {
        #region Properties

        public string RosterName { get; set; } = string.Empty;
        public string TeamId { get; set; } = string.Empty;

        #endregion
        #region Constructors

        public RosterPreferredTeam()
        {

        }

        #endregion
    }
}
