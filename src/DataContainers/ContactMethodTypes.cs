namespace Encore.DataContainers
{
    /// <summary>
    /// The kinds of contact method.
    /// </summary>
    public enum ContactMethodTypes
    {
        HomePhone = 1,
        WorkPhone = 2,
        AlternatePhone = 3,
        Fax = 4,
        Email = 5,
    }
}
