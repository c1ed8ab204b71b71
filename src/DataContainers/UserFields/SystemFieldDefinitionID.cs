/*
 * Gives each system field a fixed number from 1 to 22, which SystemFieldDefinition pairs with its
 * IsRequired flag to say whether a company requires that field.
 */
namespace Encore.DataContainers.UserFields
{
    /// <summary>
    /// The system fields a company can mark as required.
    /// </summary>
    public enum SystemFieldDefinitionID
    {
        /// <summary>
        /// Each value is explicit, so reordering the members keeps the existing numbers.
        /// </summary>
        DrFacilityID = 1,
        GenderID = 2,
        LiveDate = 3,
        Street1 = 4,
        Street2 = 5,
        City = 6,
        State = 7,
        PostalCode = 8,
        AltPhone = 9,
        HomePhone = 10,
        WorkPhone = 11,
        Fax = 12,
        Email = 13,
        BestContactTime = 14,
        DOB = 15,
        PatientComments = 16,
        MiddleName = 17,
        PatientCompanyId = 18,
        PatientGovtRefId = 19,
        PCP = 20,
        SleepDR = 21,
        SleepLab = 22,
    }
}
