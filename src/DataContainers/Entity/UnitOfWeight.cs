namespace Encore.DataContainers.Entity
{
    /// <summary>
    /// The units weights are shown in.
    /// </summary>
    public enum UnitOfWeight
    {
        Kilograms = 1,
        Pounds = 2,
    }
}
