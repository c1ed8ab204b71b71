using Encore.DataContainers;

namespace Encore.BL.Validation.Interface
{
    /// <summary>
    /// Validates ContactData objects.
    /// </summary>
    public abstract class IContactValidator : IValidator<ContactData>
    {
    }
}
