/*
 * Kinds of page: request pages, linked pages and live inserts, each presented by its Description
 * text.
 */
using System.ComponentModel;

namespace SportsDataInterface.Domain.Projects.Enums
{
    [TypeConverter(typeof(Converters.EnumDescriptionTypeConverter))]
    public enum PageType
    {
        [Description("Request Page")]
        Request,

        [Description("Linked Page")]
        Linked,

        [Description("Live Insert")]
        LiveInsert
    }
}
