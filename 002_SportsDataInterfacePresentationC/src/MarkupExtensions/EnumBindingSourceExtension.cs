using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Markup;

using SportsDataInterface.Domain.Attributes;

namespace SportsDataInterface.Presentation.Common.MarkupExtensions
{
    /// <summary>
    /// Markup extension that supplies enum values as a combo box items source, skipping values
    /// marked with IgnoreEnumValue.
    /// </summary>
    public class EnumBindingSourceExtension : MarkupExtension
    {
        private Type _enumType;

        /// <summary>
        /// Emit the values that will be used as the binding source for a combo box.
        /// </summary>
        /// <param name="serviceProvider">Reference to the service provider that has all kinds of useful services under the hood</param>
        /// <returns>The list of available enum values.</returns>
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            if (_enumType == null) throw new InvalidOperationException("The EnumType must be specified.");

            Type underlyingType = Nullable.GetUnderlyingType(_enumType) ?? _enumType;
            Array enumValues = GetEnumValues(underlyingType);

            // A non-nullable enum type returns the filtered values as they stand.
            if (underlyingType == _enumType) return enumValues;

            // For a nullable enum type the array is one slot longer and values are copied from
            // index 1, leaving slot 0 at its default so the list has a leading entry ahead of the
            // real values.
            Array nullableEnumValues = Array.CreateInstance(underlyingType, enumValues.Length + 1);
            enumValues.CopyTo(nullableEnumValues, 1);

            return nullableEnumValues;
        }

        /// <summary>
        /// Returns all the enum values that are not marked with the IgnoreEnumValue attribute
        /// </summary>
        private Array GetEnumValues(Type enumType)
        {
            List<object> list = new List<object>();

            foreach (object o in Enum.GetValues(enumType))
            {
                // Each value is matched to its field by name so the field's attributes can be
                // read; a value with no field of that name is left out.
                FieldInfo field = o.GetType().GetField(o.ToString());

                if (field != null)
                {
                    IgnoreEnumValueAttribute[] attr = (IgnoreEnumValueAttribute[])field.GetCustomAttributes(typeof(IgnoreEnumValueAttribute), false);

                    if (attr.Length > 0)
                    {
                        continue;
                    }

                    list.Add(o);
                }
            }

            return list.ToArray();
        }

        /// <summary>
        /// If the value is different from what's in the field then update it
        /// </summary>
        /// <exception cref="ArgumentException">Thrown if the type provided is not an Enum type or a nullable Enum type</exception>
        public Type EnumType
        {
            get { return _enumType; }
            set
            {
                if (value != _enumType)
                {
                    if (value != null)
                    {
                        Type enumType = Nullable.GetUnderlyingType(value) ?? value;

                        // Nullable enum types are accepted here, so ProvideValue must unwrap them
                        // again.
                        if (enumType.IsEnum == false) throw new ArgumentException("Type must be for an Enum.");
                    }

                    _enumType = value;
                }
            }
        }

        public EnumBindingSourceExtension() { }

        public EnumBindingSourceExtension(Type enumType)
        {
            this.EnumType = enumType;
        }

    }
}
