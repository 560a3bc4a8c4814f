namespace SportsDataInterface.Domain
{
    /// <summary>
    /// Defines the BaseEntity class.
    /// </summary>
    public abstract class BaseEntity
    {
        #region Properties

        /// <summary>
        /// Gets or sets the ID.
        /// </summary>
        /// <value>
        /// The ID.
        /// </value>
        public string Id { get; set; }

        #endregion
    }
}
