using System;

namespace Encore.DataContainers.Prescription
{
    /// <summary>
    /// One prescribed device setting.
    /// </summary>
    public class DeviceRxSetting
    {
        public object CurrentValue { get; set; }

        /// <summary>
        /// The type of the current value; null while there is none.
        /// </summary>
        public Type ValueType => CurrentValue?.GetType();
    }
}
