using Encore.DataContainers;

namespace Encore.BL.Validation.Interface
{
    /// <summary>
    /// Validates ComplianceVICInteractionData objects.
    /// </summary>
    public abstract class IComplianceVICValidator : IValidator<ComplianceVICInteractionData>
    {
    }
}
