using Encore.DataContainers.Prescription;

namespace Encore.BL.Validation.Interface
{
    /// <summary>
    /// Validates AccessoryPrescriptionData objects.
    /// </summary>
    public abstract class IAccessoryPrescriptionValidator : IValidator<AccessoryPrescriptionData>
    {
    }
}
