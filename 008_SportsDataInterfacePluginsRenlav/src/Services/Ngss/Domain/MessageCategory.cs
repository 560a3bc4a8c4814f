namespace SportsDataInterface.Plugins.RenlavanNba.Services.Ngss.Domain
{
    /// <summary>
    /// Indicates the category of the NGSS message.
    /// </summary>
    public enum MessageCategory
    {
        // The official feed for sportsradar (sport) data including fix statuses
        RawSport,

        // The official feed for internal NBA messages
        RawAdmin,

        // NOT USED - an aggregated feed containing both sport and admin data including fix status information
        Aggregated,
        
        // NOT USED
        State,

        // Other (not used)
        Other
    }
}
