namespace Encore.DataContainers.Entity
{
    /// <summary>
    /// The units pressures are shown in.
    /// </summary>
    public enum UnitOfPressure
    {
        CmH2O = 1,
        HectoPascals = 2,
    }
}
