namespace Encore.DataContainers.Entity
{
    /// <summary>
    /// What happens after a device download.
    /// </summary>
    public enum PostDownloadAction
    {
        None = 1,
        OpenPatient = 2,
        PrintReport = 3,
    }
}
