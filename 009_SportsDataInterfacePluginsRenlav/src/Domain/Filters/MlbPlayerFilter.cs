/*
 * Baseball player filter that adds two selected-game variables after the base has loaded its
 * player values.
 */
using SportsDataInterface.Domain.ReportServices;
using SportsDataInterface.Domain.Sports.Common.Managers;
using System.Xml.Serialization;

namespace SportsDataInterface.Plugins.RenlavanReports.Domain.Filters
{
    public class MlbPlayerFilter : PlayerFilter
    {
        public MlbPlayerFilter(ReportExecutionContext context, string rosterName) : base(context, rosterName)
        {
        }

        protected override void LoadPlayers(ReportExecutionContext context)
        {
            base.LoadPlayers(context);

            // When sorted with the base comparer, orders -500 and -450 put these ahead of any
            // value with a higher order, batter first.
            AddValue(-500, "Batter (Selected Game)", "SelectedGame.Batter", true);
            AddValue(-450, "Pitcher (Selected Game)", "SelectedGame.Pitcher", true);
        }
    }
}
