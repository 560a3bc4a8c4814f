namespace SportsDataInterface.Plugins.RenlavanNba.Domain.Configuration
{
    /// <summary>
    /// Read-only description of one NGSS feed endpoint. The Id is what gets persisted in settings,
    /// so it must stay stable across releases.
    /// </summary>
    public class NgssEndPointConfiguration
    {
        public string Id { get; }

        public NgssEndPointConfiguration(string id, string name, string uri)
        {
            Id = id;
            Name = name;
            Uri = uri;
        }

        public string Name { get; }

        public string Uri { get; }
    }
}
