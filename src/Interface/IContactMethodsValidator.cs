using Encore.DataContainers;

namespace Encore.BL.Validation.Interface
{
    /// <summary>
    /// Validates ContactMethodsData objects.
    /// </summary>
    public abstract class IContactMethodsValidator : IValidator<ContactMethodsData>
    {
    }
}
