/*
 * Replaces season-year placeholders in a format string. The placeholder names are built from the
 * label passed in.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SportsDataInterface.Domain.Sports.Common.Utilities
{
    public static class SportFormatting
	{
		public static string FormatSeasonYears(string format, string label, IEnumerable<int> seasonYears)
		{
			// A null format, null years or no years returns the format unchanged.
			if (format != null && seasonYears != null && seasonYears.Any())
			{
				// Example with label "season" and years 2023 and 2024: {season-nnnn} becomes
				// "2023", {season-nnnn-nnnn} becomes "2023-2024", {season-nn} becomes "23", and
				// {season-'nn-'nn} becomes "'23-'24". The single forms use only the first year.
				IEnumerable<string> nnnn = seasonYears.ToArray().Select(x => x.ToString("0000"));
				IEnumerable<string> nn = seasonYears.ToArray().Select(x => x.ToString("0000").Substring(2, 2));
				IEnumerable<string> shortnn = nn.Select(x => "'" + x);

				format = format.Replace("{" + label + "-nnnn}", nnnn.First());
				format = format.Replace("{" + label + "-nnnn-nnnn}", String.Join("-", nnnn));

				format = format.Replace("{" + label + "-nn}", nn.First());
				format = format.Replace("{" + label + "-nn-nn}", String.Join("-", nn));

				format = format.Replace("{" + label + "-'nn}", shortnn.First());
				format = format.Replace("{" + label + "-'nn-'nn}", String.Join("-", shortnn));
			}

			return format;
		}

	}
}
