using Encore.DataContainers;

namespace Encore.BL.Validation.Interface
{
    /// <summary>
    /// Validates ContactReasonData objects.
    /// </summary>
    public abstract class IContactReasonValidator : IValidator<ContactReasonData>
    {
    }
}
