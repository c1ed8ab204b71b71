namespace Encore.DataContainers
{
    /// <summary>
    /// Therapy data downloaded from a device.
    /// </summary>
    public class TherapyDownloadData : InteractionData
    {
        public System.DateTime FirstSessionTime { get; set; }
        public System.DateTime LastSessionTime { get; set; }
    }
}
