namespace Encore.DataContainers
{
    /// <summary>
    /// A type of contact with a patient.
    /// </summary>
    public class ContactTypeData
    {
        public int ID { get; set; }
        public string Description { get; set; } = string.Empty;
    }
}
