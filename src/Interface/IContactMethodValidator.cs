using Encore.DataContainers;

namespace Encore.BL.Validation.Interface
{
    /// <summary>
    /// Validates ContactMethodData objects.
    /// </summary>
    public abstract class IContactMethodValidator : IValidator<ContactMethodData>
    {
    }
}
