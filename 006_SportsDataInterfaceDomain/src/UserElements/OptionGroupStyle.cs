/*
 * Two option group styles, Buttons 0 and List 1, with TypeDescriptor conversions routed through
 * EnumDescriptionTypeConverter.
 */
using SportsDataInterface.Domain.Converters;
using System.ComponentModel;

namespace SportsDataInterface.Domain.UserElements
{
	[TypeConverter(typeof(EnumDescriptionTypeConverter))]
	public enum OptionGroupStyle : int
	{
		[Description("Buttons")]
		Buttons,

		[Description("List")]
		List
	}
}
