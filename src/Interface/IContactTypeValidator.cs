using Encore.DataContainers;

namespace Encore.BL.Validation.Interface
{
    /// <summary>
    /// Validates ContactTypeData objects.
    /// </summary>
    public abstract class IContactTypeValidator : IValidator<ContactTypeData>
    {
    }
}
