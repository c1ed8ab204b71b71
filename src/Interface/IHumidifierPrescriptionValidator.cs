using Encore.DataContainers.Prescription;

namespace Encore.BL.Validation.Interface
{
    /// <summary>
    /// Validates HumidifierPrescriptionData objects.
    /// </summary>
    public abstract class IHumidifierPrescriptionValidator : IValidator<HumidifierPrescriptionData>
    {
    }
}
