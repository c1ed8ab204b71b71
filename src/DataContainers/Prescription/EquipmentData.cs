namespace Encore.DataContainers.Prescription
{
    /// <summary>
    /// A piece of equipment: its model and, for a device, its serial number.
    /// </summary>
    public class EquipmentData
    {
        public int ID { get; set; }
        public string Description { get; set; } = string.Empty;
        public string SerialNumber { get; set; } = string.Empty;
    }
}
