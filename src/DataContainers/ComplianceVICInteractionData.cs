namespace Encore.DataContainers
{
    /// <summary>
    /// A compliance report read off a device, with the checkcode that guards it against tampering.
    /// </summary>
    public class ComplianceVICInteractionData : InteractionData
    {
        public int DaysMoreThan4Hours { get; set; }
        public System.DateTime StartDateFromDevice { get; set; }
        public string Checkcode { get; set; } = string.Empty;
    }
}
