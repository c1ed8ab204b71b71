namespace Encore.DataContainers.Prescription
{
    /// <summary>
    /// A prescription for a mask.
    /// </summary>
    public class MaskPrescriptionData : BasePrescriptionData
    {
    }
}
