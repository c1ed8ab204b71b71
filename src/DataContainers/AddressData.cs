/*
 * Holds one postal address as six settable strings, each starting empty rather than null, so a new
 * address has no null parts.
 */
namespace Encore.DataContainers
{
    /// <summary>
    /// A postal address.
    /// </summary>
    public class AddressData
    {
        public string Street1 { get; set; } = string.Empty;
        public string Street2 { get; set; } = string.Empty;
        public string City { get; set; } = string.Empty;
        public string State { get; set; } = string.Empty;
        public string Country { get; set; } = string.Empty;
        public string PostalCode { get; set; } = string.Empty;
    }
}
