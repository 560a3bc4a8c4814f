namespace SportsDataInterface.Domain.Configuration
{
    /// <summary>
    /// Marks a settings manager that a configuration container holds, one per concrete type.
    /// </summary>
    public interface ISettingsManager
    {
    }
}
