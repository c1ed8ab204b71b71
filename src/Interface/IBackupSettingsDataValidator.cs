using Encore.DataContainers;

namespace Encore.BL.Validation.Interface
{
    /// <summary>
    /// Validates BackupSettingsData objects.
    /// </summary>
    public abstract class IBackupSettingsDataValidator : IValidator<BackupSettingsData>
    {
    }
}
