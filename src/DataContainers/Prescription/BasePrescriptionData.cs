namespace Encore.DataContainers.Prescription
{
    /// <summary>
    /// A prescription for a piece of equipment; the base of every prescription.
    /// </summary>
    public class BasePrescriptionData : InteractionData
    {
        public EquipmentData Equipment { get; set; } = new EquipmentData();
    }
}
