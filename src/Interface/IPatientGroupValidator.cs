using Encore.DataContainers;

namespace Encore.BL.Validation.Interface
{
    /// <summary>
    /// Validates PatientGroup objects.
    /// </summary>
    public abstract class IPatientGroupValidator : IValidator<PatientGroup>
    {
    }
}
