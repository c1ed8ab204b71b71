namespace Encore.DataContainers.BusinessUnits
{
    /// <summary>
    /// An office: its company, kind, names, address and ways of reaching it.
    /// </summary>
    public class OfficeDetail
    {
        public int Id { get; set; }
        public Company ParentCompany { get; set; }
        public OfficeTypes OfficeType { get; set; }
        public string OfficeName { get; set; } = string.Empty;
        public string ContactName { get; set; } = string.Empty;
        public string ExternalID { get; set; } = string.Empty;
        public AddressData Address { get; set; } = new AddressData();
        public string Email { get; set; } = string.Empty;
        public string Fax { get; set; } = string.Empty;
        public string HomePhone { get; set; } = string.Empty;
        public string WorkPhone { get; set; } = string.Empty;
        public string Url { get; set; } = string.Empty;

        /// <summary>
        /// The id of the office's time zone; ids start at 1.
        /// </summary>
        public int TimeZone { get; set; }
    }
}
