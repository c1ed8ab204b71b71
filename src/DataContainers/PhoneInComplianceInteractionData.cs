namespace Encore.DataContainers
{
    /// <summary>
    /// A compliance report read out over the phone, with the checksum that guards its totals.
    /// </summary>
    public class PhoneInComplianceInteractionData : InteractionData
    {
        public decimal TotalTherapyHours { get; set; }
        public decimal TotalBlowerHours { get; set; }
        public int TotalSessions4Hours { get; set; }
        public int Checksum { get; set; }
        public int HumidifierSetting { get; set; }
        public System.DateTime TherapyStartDate { get; set; }
        public decimal TherapyHours7DayAverage { get; set; }
        public decimal TherapyHours30DayAverage { get; set; }
        public int SessionsMoreThan4HoursIn7Days { get; set; }
        public int SessionsMoreThan4HoursIn30Days { get; set; }
    }
}
