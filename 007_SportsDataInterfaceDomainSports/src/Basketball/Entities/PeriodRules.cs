/*
 * Describes how long basketball periods last: a number of regulation periods of one length, then
 * overtime periods of another. PbpEventSpan calls GetPeriodSeconds to turn a period and clock into
 * elapsed game time.
 */
using System;

namespace SportsDataInterface.Domain.Sports.Basketball.Entities
{
    public class PeriodRules
    {
        /// <summary>
        /// Defaults to four 12-minute periods and 5-minute overtimes.
        /// </summary>
        public PeriodRules()
            : this(4, TimeSpan.FromMinutes(12), TimeSpan.FromMinutes(5))
        {
        }

        public PeriodRules(int regulationPeriods, TimeSpan regulationPeriodLength, TimeSpan overtimePeriodLength)
        {
            Update(regulationPeriods, regulationPeriodLength, overtimePeriodLength);
        }

        public int RegulationPeriods { get; private set; }

        public TimeSpan RegulationPeriodLength { get; private set; }

        public TimeSpan OvertimePeriodLength { get; private set; }

        public void Update(int regulationPeriods, TimeSpan regulationPeriodLength, TimeSpan overtimePeriodLength)
        {
            RegulationPeriods = regulationPeriods;
            RegulationPeriodLength = regulationPeriodLength;
            OvertimePeriodLength = overtimePeriodLength;
        }

        /// <summary>
        /// Any period number up to RegulationPeriods, including zero or negatives, gets the
        /// regulation length; with defaults period 4 gives 720 seconds and period 5 gives 300.
        /// </summary>
        public double GetPeriodSeconds(int period) => period <= RegulationPeriods ? RegulationPeriodLength.TotalSeconds : OvertimePeriodLength.TotalSeconds;
    }
}
