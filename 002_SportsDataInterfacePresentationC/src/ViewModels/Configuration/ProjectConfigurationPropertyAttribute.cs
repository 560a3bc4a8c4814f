/*
 * Defines a marker attribute, with no data, that may be applied only to properties.
 */
using System;

namespace SportsDataInterface.Presentation.Common.ViewModels.Configuration
{
	[AttributeUsage(System.AttributeTargets.Property)]
	public class ProjectConfigurationPropertyAttribute : System.Attribute
	{

		public ProjectConfigurationPropertyAttribute()
		{
		}
	}
}
