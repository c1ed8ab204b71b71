using Encore.DataContainers;

namespace Encore.BL.Validation.Interface
{
    /// <summary>
    /// Validates ComplianceVIC90InteractionData objects.
    /// </summary>
    public abstract class IComplianceVIC90Validator : IValidator<ComplianceVIC90InteractionData>
    {
    }
}
