namespace Encore.DataContainers.BusinessUnits
{
    /// <summary>
    /// A company, which owns offices.
    /// </summary>
    public class Company
    {
        public int Id { get; set; }
    }
}
