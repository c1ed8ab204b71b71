using Encore.DataContainers.Prescription;

namespace Encore.BL.Validation.Interface
{
    /// <summary>
    /// Validates MaskPrescriptionData objects.
    /// </summary>
    public abstract class IMaskPrescriptionValidator : IValidator<MaskPrescriptionData>
    {
    }
}
