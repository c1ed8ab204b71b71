namespace Encore.DataContainers.Entity
{
    /// <summary>
    /// How leak is shown.
    /// </summary>
    public enum LeakDisplayed
    {
        Total = 1,
        Unintentional = 2,
    }
}
