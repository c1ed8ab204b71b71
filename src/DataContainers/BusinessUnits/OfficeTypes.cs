namespace Encore.DataContainers.BusinessUnits
{
    /// <summary>
    /// The kinds of office; Undefined while none is set.
    /// </summary>
    public enum OfficeTypes
    {
        Undefined = 0,
        Dme = 1,
        SleepLab = 2,
        Physician = 3,
    }
}
