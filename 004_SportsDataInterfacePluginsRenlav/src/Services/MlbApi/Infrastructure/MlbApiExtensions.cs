/*
 * Builds a one-line, pipe-separated text summary of a play runner's movement.
 */
using SportsDataInterface.Plugins.RenlavanMlb.Services.MlbApi.ApiWrapper.Entities.ApiEntities;

namespace SportsDataInterface.Plugins.RenlavanMlb.Services.MlbApi.Infrastructure
{
    public static class MlbApiExtensions
    {
        /// <summary>
        /// The name comes from the runner details and every other value from the movement. The
        /// output is label, colon and value in a fixed order (runner, originBase, start, end,
        /// outBase, isOut, outNumber), with " | " between pairs and none after the last.
        /// </summary>
        public static string Summarize(this PlayRunner runner)
        {
            var movement = runner.Movement;
            var details = runner.Details;
            var person = details.Runner;

            var summary = "runner: " + person.FullName + " | "
                + "originBase: " + movement.OriginBase + " | "
                + "start: " + movement.Start + " | "
                + "end: " + movement.End + " | "
                + "outBase: " + movement.OutBase + " | "
                + $"isOut: {movement.IsOut} | "
                + $"outNumber: {movement.OutNumber}";

            return summary;
        }
    }
}
