namespace Encore.DataContainers.Prescription
{
    /// <summary>
    /// A prescription for a humidifier.
    /// </summary>
    public class HumidifierPrescriptionData : BasePrescriptionData
    {
    }
}
