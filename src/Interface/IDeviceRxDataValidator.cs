using Encore.DataContainers.Prescription;

namespace Encore.BL.Validation.Interface
{
    /// <summary>
    /// Validates device prescriptions against the rules of the device's definition. The rules
    /// call the helpers below on the settings group being validated; a setting is named
    /// "Descriptor.Property", e.g. "IPAP.CurrentValue".
    /// </summary>
    public abstract class IDeviceRxDataValidator : IValidator<DeviceRxData>
    {
        public abstract bool EligibleForBiLevelTrial();

        public abstract int GetStringLength(string FullSettingPropertyName);

        public abstract bool Contains(string value, params string[] valuesList);

        public abstract decimal ModDecimal(object value, object increment);

        public abstract double ModInt(object value, object increment);

        public abstract string GetStringValue(string FullSettingPropertyName);

        public abstract decimal GetDecimalValue(string FullSettingPropertyName);

        public abstract int GetIntegerValue(string FullSettingPropertyName);

        public abstract bool GetBooleanValue(string FullSettingPropertyName);

        public abstract void AddValidationError(string error);

        public abstract bool SettingExists(string SettingName);
    }
}
