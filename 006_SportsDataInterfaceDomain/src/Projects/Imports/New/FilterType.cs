/*
 * Four filter kinds; Includes has no explicit value yet still gets 0, and GameSequence gets 3.
 */
using System.ComponentModel;

namespace SportsDataInterface.Domain.Projects.Imports.New
{
    public enum FilterType : int
    {
        [Description("Includes")]
        Includes,

        [Description("Excludes")]
        Excludes,

        [Description("Range")]
        Range,

		[Description("Game Sequence")]
		GameSequence,
	}
}
