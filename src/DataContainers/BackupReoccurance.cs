namespace Encore.DataContainers
{
    /// <summary>
    /// How often a scheduled backup runs.
    /// </summary>
    public enum BackupReoccurance
    {
        Daily = 1,
        Weekly = 2,
        Monthly = 3,
    }
}
