namespace Encore.BL.Validation
{
    using Encore.BL.Validation.Interface;
    using Encore.DataContainers;
    using Microsoft.Practices.EnterpriseLibrary.Validation;

    /// <summary>
    /// Handles the validation for BackupSettingsData containers
    /// </summary>
    public class BackupSettingsDataValidator : IBackupSettingsDataValidator
    {
        /// <summary>
        /// Initializes a new instance of the BackupSettingsDataValidator class.
        /// </summary>
        public BackupSettingsDataValidator()
        {
        }

        /// <summary>
        /// Validates an BackupSettingsData object
        /// </summary>
        /// <param name="obj">The object to validate</param>
        /// <returns>List of validation errors</returns>
        public override ValidationResults Validate(BackupSettingsData obj)
        {
            ValidationResults results = new ValidationResults();
            
            // Company IDs start at 1; zero and negatives are both rejected.
            if (obj.CompanyId < 1)
            {
                results.AddResult(new ValidationResult(
                    "Invalid company identity.  ID must be > 0.", // Invalid company identity.  ID must be > 0.
                    obj.CompanyId,
                    "BackupSettingsVR_InvalidCompanyId",
                    "BackupSettingsVR_InvalidCompanyId",
                    null));
            }

            // Reoccurance and weekday are only checked when scheduled backup is on; with it off,
            // any stored values pass.
            if (obj.EnableScheduleBackup)
            {
                // Enum.IsDefined rejects integer values cast into the enum that have no named
                // member.
                if (!System.Enum.IsDefined(typeof(BackupReoccurance), obj.BackupReoccurance))
                {
                    results.AddResult(new ValidationResult(
                        "Invalid backup reoccurance.", // Invalid backup reoccurance.
                        obj.BackupReoccurance,
                        "BackupSettingsVR_InvalidBackupReoccurance",
                        "BackupSettingsVR_InvalidBackupReoccurance",
                        null));
                }

                // A weekday only matters for weekly backups, so other reoccurances never check it.
                if (obj.BackupReoccurance == BackupReoccurance.Weekly &&
                    !System.Enum.IsDefined(typeof(BackupWeekday), obj.BackupWeekday))
                {
                    results.AddResult(new ValidationResult(
                        "Invalid backup weekday.", // Invalid backup weekday.
                        obj.BackupWeekday,
                        "BackupSettingsVR_InvalidBackupWeekday",
                        "BackupSettingsVR_InvalidBackupWeekday",
                        null));
                }
            }

            return results;
        }
    }
}
