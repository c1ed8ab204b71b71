namespace Encore.DataContainers.Communications
{
    /// <summary>
    /// A reminder due on a date.
    /// </summary>
    public class Reminder
    {
        public string ReminderText { get; set; } = string.Empty;
        public System.DateTime DueDate { get; set; }
    }
}
