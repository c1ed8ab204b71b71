namespace Encore.DataContainers
{
    /// <summary>
    /// The day a weekly backup runs.
    /// </summary>
    public enum BackupWeekday
    {
        Sunday = 1,
        Monday = 2,
        Tuesday = 3,
        Wednesday = 4,
        Thursday = 5,
        Friday = 6,
        Saturday = 7,
    }
}
