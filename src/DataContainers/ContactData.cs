namespace Encore.DataContainers
{
    /// <summary>
    /// A contact with a patient, of a type and for a reason.
    /// </summary>
    public class ContactData : InteractionData
    {
        public ContactTypeData Type { get; set; } = new ContactTypeData();
        public ContactReasonData Reason { get; set; } = new ContactReasonData();
    }
}
