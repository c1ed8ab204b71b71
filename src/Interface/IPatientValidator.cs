using Encore.DataContainers.People;

namespace Encore.BL.Validation.Interface
{
    /// <summary>
    /// Validates Patient objects.
    /// </summary>
    public abstract class IPatientValidator : IValidator<Patient>
    {
    }
}
