/*
 * Enumerations for plate-appearance outcomes and for the kinds of entry on a baseball scorecard.
 */
namespace SportsDataInterface.Domain.Sports.Baseball.Entities {
	using SportsDataInterface.Domain.Sports.Common.Entities;

	#region Entities

	/// <summary>
	/// Unknown is the first member, so default(AtBatType) and an unset field read as Unknown.
	/// </summary>
	public enum AtBatType {
		Unknown,
		Groundout,
		GIDP,
		GITP,
		Lineout,
		LIDP,
		LITP,
		Flyout,
		FIDP,
		FITP,
		Popout,
		PIDP,
		PITP,
		Foulout,
		FieldersChoice,
		HomeRun,
		Triple,
		Double,
		Single,
		Strikeout,
		Walk,
		IntentionalWalk,
		HitByPitch,
		ReachedOnError,
		ReachedOnInterference,
		SacFly,
		SacBunt,
		RBI,
		Runs,
		StolenBase,
	}

	/// <summary>
	/// Each ScorecardEntryType member carries a Description attribute with its display text. The
	/// type is tagged with the project's description type converter.
	/// </summary>
	[System.ComponentModel.TypeConverter(typeof(SportsDataInterface.Domain.Converters.EnumDescriptionTypeConverter))]
	public enum ScorecardEntryType {
		[System.ComponentModel.Description("Pinch Runner")]
		PinchRunner,
		[System.ComponentModel.Description("Runner Placed")]
		RunnerPlaced,
		[System.ComponentModel.Description("Plate Appearance")]
		PlateAppearance,
	}

	#endregion
}
