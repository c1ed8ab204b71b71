using Encore.DataContainers;

namespace Encore.BL.Validation.Interface
{
    /// <summary>
    /// Validates PhoneInComplianceInteractionData objects.
    /// </summary>
    public abstract class IPhoneInComplianceValidator : IValidator<PhoneInComplianceInteractionData>
    {
    }
}
