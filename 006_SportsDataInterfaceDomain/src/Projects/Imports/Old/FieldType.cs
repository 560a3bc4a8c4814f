/*
 * Four field kinds, DataTag 0, Text 1, Compound 2, CustomField 3; here CustomField is 3, while in
 * New.FieldType it is 4.
 */
using System.ComponentModel;

namespace SportsDataInterface.Domain.Projects.Imports.Old
{
    public enum FieldType : int
    {
        [Description("Data Tag")]
        DataTag = 0,

        [Description("Text")]
        Text,

        [Description("Compound")]
        Compound,

        [Description("Custom Field")]
        CustomField
    }
}
