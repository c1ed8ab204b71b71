using Encore.DataContainers;

namespace Encore.BL.Validation.Interface
{
    /// <summary>
    /// Validates TherapyDownloadData objects.
    /// </summary>
    public abstract class ITherapyDownloadValidator : IValidator<TherapyDownloadData>
    {
    }
}
