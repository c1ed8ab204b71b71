/*
 * Carries a 90 day compliance report as an interaction: who provided and recorded it, the therapy
 * average, its date range and the code.
 */
namespace Encore.DataContainers
{
    /// <summary>
    /// A 90 day compliance report read off a device as a code.
    /// </summary>
    public class ComplianceVIC90InteractionData : InteractionData
    {
        public string ProvidedBy { get; set; } = string.Empty;
        public string RecordedBy { get; set; } = string.Empty;
        public decimal AverageTherapyHoursPerDay { get; set; }
        public System.DateTime StartDate { get; set; }
        public System.DateTime EndDate { get; set; }
        public string VIC90Code { get; set; } = string.Empty;
        public bool NinetyDayRangeAchieved { get; set; }
        /// <summary>
        /// These counts and the best 30 day dates are nullable, so they can stay unset, unlike the
        /// dates and average above.
        /// </summary>
        public int? CompliantDaysIn90DayPeriod { get; set; }
        public int? CompliantDaysIn30DayPeriod { get; set; }
        public int? DaysWithUsageIn90DayPeriod { get; set; }
        public System.DateTime? Best30StartDate { get; set; }
        public System.DateTime? Best30EndDate { get; set; }
    }
}
