namespace Encore.DataContainers
{
    /// <summary>
    /// One way of reaching a person, such as a phone number or an email address.
    /// </summary>
    public class ContactMethodData
    {
        public ContactMethodTypes Type { get; set; }
        public string ContactMethodValue { get; set; } = string.Empty;
    }
}
