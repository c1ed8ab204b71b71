namespace Encore.DataContainers.People
{
    /// <summary>
    /// A person: name, the office they belong to, address and contact methods.
    /// </summary>
    public class PersonData
    {
        public int Id { get; set; }
        public int OfficeId { get; set; }
        public string Title { get; set; } = string.Empty;
        public string FirstName { get; set; } = string.Empty;
        public string MiddleName { get; set; } = string.Empty;
        public string LastName { get; set; } = string.Empty;
        public AddressData Address { get; set; } = new AddressData();
        public ContactMethodsData ContactMethods { get; set; } = new ContactMethodsData();
    }
}
