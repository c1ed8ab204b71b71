namespace Encore.DataContainers
{
    /// <summary>
    /// A company's database backup settings.
    /// </summary>
    public class BackupSettingsData
    {
        public int CompanyId { get; set; }
        public bool EnableScheduleBackup { get; set; }
        public BackupReoccurance BackupReoccurance { get; set; }
        public BackupWeekday BackupWeekday { get; set; }
    }
}
