/*
 * Pitch kinds. The enum has a single member.
 */
namespace SportsDataInterface.Domain.Sports.Baseball.Entities {
	public enum PitchType {
		/// <summary>
		/// As the only member, Fastball is also the default value.
		/// </summary>
		Fastball,
	}
}
