namespace Encore.DataContainers.Prescription
{
    /// <summary>
    /// A prescription for an accessory.
    /// </summary>
    public class AccessoryPrescriptionData : BasePrescriptionData
    {
    }
}
