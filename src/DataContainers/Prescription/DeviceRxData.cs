using System.Collections.Generic;

namespace Encore.DataContainers.Prescription
{
    /// <summary>
    /// A device prescription: the device, its circuit and one or more groups of settings, each group keyed by setting descriptor and holding at least Mode and ModeAttribute.
    /// </summary>
    public class DeviceRxData : BasePrescriptionData
    {
        public int PatientID { get; set; }
        public string Device { get; set; } = string.Empty;
        public string CircuitType { get; set; } = string.Empty;
        public List<Dictionary<string, DeviceRxSetting>> DeviceRxSettings { get; set; } = new List<Dictionary<string, DeviceRxSetting>>();
    }
}
