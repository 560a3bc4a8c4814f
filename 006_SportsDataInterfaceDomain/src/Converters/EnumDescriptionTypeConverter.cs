/*
 * Enum converter whose conversion to string yields the member's Description attribute text when
 * present and non-empty, and the member name otherwise; other target types fall back to
 * EnumConverter.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace SportsDataInterface.Domain.Converters {
    public class EnumDescriptionTypeConverter : EnumConverter {
        public EnumDescriptionTypeConverter(Type type) : base(type) {
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType) {
            if (destinationType == typeof(string)) {
                if (value != null) {
                    // Looks up the field named by ToString; combined flag values and undefined
                    // numbers such as "3" have no such field and end up as an empty string.
                    System.Reflection.FieldInfo fieldInfo = value.GetType().GetField(value.ToString());
                    if (fieldInfo != null) {
                        DescriptionAttribute[] attributes = (DescriptionAttribute[])fieldInfo.GetCustomAttributes(typeof(DescriptionAttribute), false);
                        return attributes.Length > 0 && !string.IsNullOrEmpty(attributes[0].Description)
                            ? attributes[0].Description
                            : value.ToString();
                    }
                }

                // A null value also gives an empty string.
                return string.Empty;
            }
            else {
                return base.ConvertTo(context, culture, value, destinationType);
            }
        }
    }
}
