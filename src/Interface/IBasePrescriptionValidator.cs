using Encore.DataContainers.Prescription;

namespace Encore.BL.Validation.Interface
{
    /// <summary>
    /// Validates BasePrescriptionData objects.
    /// </summary>
    public abstract class IBasePrescriptionValidator : IValidator<BasePrescriptionData>
    {
    }
}
