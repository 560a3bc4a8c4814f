namespace SportsDataInterface.Presentation.Sports.Common.Domain
{
    /// <summary>
    /// Display resources kept for one team, looked up by the team's id.
    /// </summary>
    public class TeamResourceElement
    {
        public string TeamId { get; set; } = string.Empty;

        /// <summary>
        /// Colour used for the team in the program's own views, as "#RRGGBB".
        /// </summary>
        public string UiColorHex { get; set; } = "#808080";
    }
}
