namespace Encore.BL.DeviceDefinition.Parser
{
    /// <summary>
    /// What a device's definition says of a prescription for it beyond its rules.
    /// </summary>
    public class DeviceUIPrescriptionDefinition
    {
        public bool SerialNumberRequired { get; set; }

        /// <summary>
        /// The name of the serial number rule set the device's serial numbers follow.
        /// </summary>
        public string SerialNumberType { get; set; }
    }
}
