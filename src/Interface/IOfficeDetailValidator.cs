using Encore.DataContainers.BusinessUnits;

namespace Encore.BL.Validation.Interface
{
    /// <summary>
    /// Validates OfficeDetail objects.
    /// </summary>
    public abstract class IOfficeDetailValidator : IValidator<OfficeDetail>
    {
    }
}
