namespace Encore.DataContainers.Communications
{
    /// <summary>
    /// A note kept on a patient.
    /// </summary>
    public class Note
    {
        public string Text { get; set; } = string.Empty;
    }
}
