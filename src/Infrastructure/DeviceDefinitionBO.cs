namespace Encore.BL.Infrastructure
{
    /// <summary>
    /// The device definitions business object; its type names the assembly that holds the
    /// device definitions.
    /// </summary>
    public class DeviceDefinitionBO
    {
    }
}
