using Encore.DataContainers.People;

namespace Encore.BL.Validation.Interface
{
    /// <summary>
    /// Validates PersonData objects.
    /// </summary>
    public abstract class IPersonValidator : IValidator<PersonData>
    {
    }
}
