/*
 * Marker attribute with no data, allowed only on fields and applied to enum members to flag them.
 */
using System;

namespace SportsDataInterface.Domain.Attributes
{
    [AttributeUsage(AttributeTargets.Field)]
    public class IgnoreEnumValueAttribute : Attribute
    {
        public IgnoreEnumValueAttribute()
        {
        }
    }
}
