namespace Encore.DataContainers.People
{
    /// <summary>
    /// A physician, such as a patient's sleep doctor or primary care provider.
    /// </summary>
    public class Physician
    {
        public PersonData AssociatedPerson { get; set; }
    }
}
