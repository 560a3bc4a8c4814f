using System.ComponentModel;
using SportsDataInterface.Domain.Converters;

namespace SportsDataInterface.Plugins.RenlavanNba.Domain.Entities
{
    /// <summary>
    /// Valid sport types supported by the Renlavan NBA plugin.
    /// </summary>
    [TypeConverter(typeof(EnumDescriptionTypeConverter))]
    public enum SportType
    {
        /// <summary>
        /// The display text comes from these descriptions through the converter.
        /// </summary>
        [Description("NBA")]
        Nba,

        [Description("WNBA")]
        Wnba,

        /// <summary>
        /// Shown as "G League", while the member name and the settings keys use Nbdl.
        /// </summary>
        [Description("G League")]
        Nbdl,
    }
}
