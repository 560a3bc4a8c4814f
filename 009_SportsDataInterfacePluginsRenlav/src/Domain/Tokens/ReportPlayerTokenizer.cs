/*
 * Exposes a roster player, as returned by a row's $player token, through the base player tokens
 * unchanged.
 */
using TVGraphics.Tokens;
using SportsDataInterface.Domain.Sports.Common.Entities.Interfaces;
using SportsDataInterface.Domain.Sports.Common.Tokens;

namespace SportsDataInterface.Plugins.RenlavanReports.Domain.Tokens
{
	public class ReportPlayerTokenizer : BasePlayerTokenizer
	{
		public ReportPlayerTokenizer(IRosterPlayer player)
			: base(player)
		{
		}
	}
}
