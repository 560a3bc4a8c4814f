/*
 * Yes-only qualifier filters. The abstract base supplies a single "Yes" value sent as "1", turns
 * off excludes and ranges, and auto-selects the first value; each subclass sets only the display
 * name and the key the filter is sent under.
 */
using SportsDataInterface.Domain.ReportServices;

namespace SportsDataInterface.Plugins.RenlavanReports.Domain.Filters
{
    public abstract class QualifierFilter : Filter
    {
        public QualifierFilter(ReportExecutionContext context)
        {
            // This is the only value, so with AutoSelectFirstValue set it is the one picked by
            // default, and there is no "No" entry.
            AddValue(0, "Yes", "1", false);
        }

        public override bool SupportsExcludes => false;
        public override bool SupportsRange => false;
        public override bool AutoSelectFirstValue => true;
    }

    /// <summary>
    /// Each subclass passes the context straight to the base class and overrides only Name and Key.
    /// </summary>
    public class PerGameStatsQualfierFilter : QualifierFilter
    {
        public PerGameStatsQualfierFilter(ReportExecutionContext context) : base(context)
        {

        }

        public override string Name => "Per Game Stats Qualifier";
        /// <summary>
        /// The Key strings are sent exactly as written, so renaming a class or its Name leaves the
        /// filter's identifier unchanged, while editing a Key changes it.
        /// </summary>
        public override string Key => "stat_qualified";
    }

    public class ThreePointPercentageQualfierFilter : QualifierFilter
    {
        public ThreePointPercentageQualfierFilter(ReportExecutionContext context) : base(context)
        {

        }

        public override string Name => "3-Point % Qualifier";
        public override string Key => "three_pt_perc_qualified";
    }

    public class FieldGoalPercentageQualfierFilter : QualifierFilter
    {
        public FieldGoalPercentageQualfierFilter(ReportExecutionContext context) : base(context)
        {

        }

        public override string Name => "Field Goal % Qualifier";
        public override string Key => "fg_perc_qualified";
    }

    public class FreeThrowPercentageQualfierFilter : QualifierFilter
    {
        public FreeThrowPercentageQualfierFilter(ReportExecutionContext context) : base(context)
        {

        }

        public override string Name => "Free Throw % Qualifier";
        public override string Key => "ft_perc_qualified";
    }

    public class AssistsTurnoversQualfierFilter : QualifierFilter
    {
        public AssistsTurnoversQualfierFilter(ReportExecutionContext context) : base(context)
        {

        }

        public override string Name => "Assists/Turnovers Qualifier";
        public override string Key => "ast_to_qualified";
    }

    public class StealsTurnoversQualfierFilter : QualifierFilter
    {
        public StealsTurnoversQualfierFilter(ReportExecutionContext context) : base(context)
        {

        }

        public override string Name => "Steals/Turnovers Qualifier";
        public override string Key => "steal_qualified";
    }
}
