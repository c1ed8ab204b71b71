namespace Encore.DataContainers
{
    /// <summary>
    /// A reason for contacting a patient.
    /// </summary>
    public class ContactReasonData
    {
        public int ID { get; set; }
        public string Description { get; set; } = string.Empty;
    }
}
