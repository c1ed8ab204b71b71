namespace Encore.DataContainers.Entity
{
    /// <summary>
    /// The units lengths are shown in.
    /// </summary>
    public enum UnitOfLength
    {
        Centimeters = 1,
        Inches = 2,
    }
}
