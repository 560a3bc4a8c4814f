/*
 * Gives stat filter tokens their format group names, formatting manager and owning user element.
 */
namespace SportsDataInterface.Domain.Sports.Common.Tokens {
	using SportsDataInterface.Domain.Sports.Common.Configuration;
	using SportsDataInterface.Domain.Projects;

	public interface IStatFilterTokenizer {
		/// <summary>
		/// Categories and splits each have their own format group.
		/// </summary>
		string StatCategoryFormatGroup { get; }
		string StatSplitFormatGroup { get; }
		SportFormattingManager FormattingManager { get; }
		UserElement UserElement { get; }
	}
}
