namespace Encore.DataContainers.People
{
    /// <summary>
    /// How a patient prefers to be contacted.
    /// </summary>
    public enum PreferredContactMethods
    {
        HomePhone = 1,
        MobilePhone = 2,
        WorkPhone = 3,
        Email = 4,
        Mail = 5,
    }
}
