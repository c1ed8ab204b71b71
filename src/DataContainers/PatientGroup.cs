namespace Encore.DataContainers
{
    /// <summary>
    /// A named group of patients.
    /// </summary>
    public class PatientGroup
    {
        public string Name { get; set; } = string.Empty;
    }
}
