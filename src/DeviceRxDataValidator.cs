/*
 * Validates a device prescription. It first runs the base prescription validator. It then checks
 * each settings dictionary's Mode and ModeAttribute against the device definition and runs that
 * mode's workflow RuleSet with this object as the rule target. Last, it checks the serial number
 * using only the first settings dictionary. The rules call back into the public helpers below,
 * which read the settings dictionary at _processRxNumberNow and append to _vrs. Because of that,
 * those helpers depend on state that Validate resets at the start of every call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Encore.BL.Validation;
using Encore.BL.Infrastructure;
using Encore.DataContainers.Prescription;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using System.Workflow.Activities.Rules;
using System.Reflection;
using Encore.Logger;
using Encore.DAL.Interface;
using Encore.DI;
using Encore.BL.DeviceDefinition.Parser;
using Encore.BL.Validation.Interface;

namespace Encore.BL.Validation
{
    public class DeviceRxDataValidator : IDeviceRxDataValidator
    {
        /// <summary>
        /// Keys looked up in the first settings dictionary; a true UseModem value turns on serial
        /// number validation.
        /// </summary>
        private const String
            SETTINGS_ATTRIBUTE_MODEM_ENABLED = "UseModem",
            SETTINGS_ATTRIBUTE_ENCOREID = "EncoreID";

        private DeviceRxData _deviceRxData;
        /// <summary>
        /// Index of the settings dictionary being validated; GetValue and SettingExists read this
        /// entry, so rules see the settings of the current loop pass.
        /// </summary>
        private int _processRxNumberNow;

        private ValidationResults _vrs;
        /// <summary>
        /// Set from UseModem and forced true when the device definition requires a serial number.
        /// </summary>
        private Boolean _validateSerialNumber;

        public DeviceRxDataValidator()
        {
            _validateSerialNumber = false;
        }

        public override ValidationResults Validate(DeviceRxData obj)
        {
            // Every field is reset here so results and indexes from an earlier call do not leak
            // into this one.
            _deviceRxData = obj;
            _processRxNumberNow = 0;
            _validateSerialNumber = false;
            _vrs = new ValidationResults();
            BasePrescriptionValidator basePrescriptionValidator = new BasePrescriptionValidator();
            _vrs.AddAllResults(basePrescriptionValidator.Validate(obj));

            if (String.IsNullOrEmpty(obj.Device))
            {
                _vrs.AddResult(new ValidationResult("No Device To Validate.", null, "NoDevice", "NoDevice", null));
            }
            else
            {
                Dictionary<String, String> modesAndDescriptions = DeviceDefinitionUtilities.GetUnitModes(obj.Device);
                if (_deviceRxData.DeviceRxSettings.Count >= 1)
                {
                    foreach (Dictionary<String, DeviceRxSetting> dRxSetting in _deviceRxData.DeviceRxSettings)
                    {
                        // Each settings dictionary must contain Mode and ModeAttribute keys; the
                        // Dictionary indexer throws KeyNotFoundException otherwise.
                        String value = (String)dRxSetting["Mode"].CurrentValue;
                        String attribute = (String)dRxSetting["ModeAttribute"].CurrentValue;

                        // An unknown mode adds one error and skips the attribute and rule checks
                        // for this entry only.
                        if (!modesAndDescriptions.Keys.Contains(value))
                        {
                            _vrs.AddResult(new ValidationResult("Invalid Therapy Mode", obj, "InvalidDeviceTherapyMode", "InvalidDeviceTherapyMode", null));
                        }
                        else
                        {
                            // Allowed attributes depend on device, circuit type and mode, so an
                            // attribute valid in one mode can fail in another.
                            List<String> modeAttributes = DeviceDefinitionUtilities.GetUnitModeAttributes(obj.Device, obj.CircuitType, value);

                            if (!modeAttributes.Contains(attribute))
                            {
                                _vrs.AddResult(new ValidationResult("Invalid Mode Attribute", obj, "InvalidDeviceModeAttribute", "InvalidDeviceModeAttribute", null));
                            }
                            else
                            {
                                RuleSet rulesFile = DeviceDefinitionUtilities.GetDeviceValidationRules(typeof(DeviceRxDataValidator),
                                    _deviceRxData.Device, _deviceRxData.CircuitType, value, attribute);

                                // Rules are checked against this class's type and executed on this
                                // instance, so their conditions and actions reach the helper
                                // methods and AddValidationError.
                                RuleValidation validation = new RuleValidation(typeof(DeviceRxDataValidator), null);
                                RuleExecution execution = new RuleExecution(validation, this);
                                rulesFile.Execute(execution);
                            }
                        }
                        // Incremented on every pass, including invalid ones, so the index stays
                        // aligned with the foreach position.
                        _processRxNumberNow++;
                    }

                    // The device definition comes from the first entry's mode and attribute only.
                    string currentMode = (string)obj.DeviceRxSettings[0]["Mode"].CurrentValue;
                    string currentAttribute = (string)obj.DeviceRxSettings[0]["ModeAttribute"].CurrentValue;
                    DeviceUIPrescriptionDefinition deviceDefinition =
                        DeviceDefinitionUtilities.GetDeviceDefinition(typeof(DeviceDefinitionBO),
                        obj.Device, obj.CircuitType, currentMode, currentAttribute);

                    if (deviceDefinition.SerialNumberRequired && string.IsNullOrEmpty(obj.Equipment.SerialNumber))
                    {
                        _vrs.AddResult(new ValidationResult("Serail Number Required", null, "DeviceSerialNumberRequired", "DeviceSerialNumberRequired", null));
                    }

                    // Convert.ToBoolean accepts values such as true or "True"; if the key is
                    // absent the flag stays false unless the definition sets it below.
                    if (obj.DeviceRxSettings[0].ContainsKey(SETTINGS_ATTRIBUTE_MODEM_ENABLED))
                        _validateSerialNumber = Convert.ToBoolean((obj.DeviceRxSettings[0][SETTINGS_ATTRIBUTE_MODEM_ENABLED].CurrentValue));

                    if (deviceDefinition.SerialNumberRequired)
                        _validateSerialNumber = true;

                    if (_validateSerialNumber)
                    {
                        // The validator is resolved from the DI container by name plus the
                        // definition's SerialNumberType, so each serial format has its own
                        // implementation.
                        ISerialNumberValidator validator =
                            (ISerialNumberValidator)DIContext.GetObject("SerialNumberValidator", deviceDefinition.SerialNumberType);
                        _vrs.AddAllResults(validator.Validate(obj.Equipment.SerialNumber));
                    }
                }
                else
                {
                    // An empty settings list produces this single result and skips all mode, rule
                    // and serial checks.
                    _vrs.AddResult(new ValidationResult("No device settings to validate", null, "NoSettings", "NoSettings", null));
                }
            }
            return _vrs;
        }

        /// <summary>
        /// Returns true when the patient's trial is marked used, or marked started; a null started
        /// status counts as not started. Reads PatientID from the data passed to the last Validate
        /// call.
        /// </summary>
        public override bool EligibleForBiLevelTrial()
        {
            IPatientDataAccess patientDAL = (IPatientDataAccess)DIContext.GetObject("PatientDataAccess");
            bool isBiLevelTrialUsed;
            DateTime biLevelTrialEndTime;
            bool? isBiLevelTrialStarted;
            patientDAL.GetPatientBiLevelTrialStatuses(_deviceRxData.PatientID, out isBiLevelTrialUsed, 
                out biLevelTrialEndTime, out isBiLevelTrialStarted);
            bool isBiLevelTrialLocalStarted = false;

            if (isBiLevelTrialUsed || (isBiLevelTrialStarted.HasValue && isBiLevelTrialStarted.Value))
            {
                isBiLevelTrialLocalStarted = true;
            }
            return isBiLevelTrialLocalStarted;
        }

        /// <summary>
        /// Missing or unreadable settings yield an empty string here, so the length is 0 rather
        /// than an exception.
        /// </summary>
        public override int GetStringLength(string FullSettingPropertyName)
        {
            return GetStringValue(FullSettingPropertyName).Length;
        }

        public override bool Contains(string value, params string[] valuesList)
        {
            return valuesList.Contains(value);
        }

        /// <summary>
        /// Decimal remainder, e.g. value 2.7 with increment 0.5 gives 0.2, and 2.5 gives 0; a zero
        /// increment throws DivideByZeroException.
        /// </summary>
        public override decimal ModDecimal(object value, object increment)
        {
            Decimal inputValue = Convert.ToDecimal(value), inputSteps = Convert.ToDecimal(increment);

            Decimal result = inputValue % inputSteps;
            return result;
        }

        /// <summary>
        /// Both inputs go through Convert.ToInt32 before the double remainder, e.g. 10 and 4 give
        /// 2.0; a zero increment yields NaN rather than an exception.
        /// </summary>
        public override double ModInt(object value, object increment)
        {
            double inputValue = Convert.ToInt32(value), inputSteps = Convert.ToInt32(increment);
            double result = inputValue % inputSteps;
            return result;
        }

        public override string GetStringValue(string FullSettingPropertyName)
        {
            // A null result, including the default returned when the setting is missing, becomes
            // empty; other values are trimmed.
            string ret = this.GetValue<string>(FullSettingPropertyName);

            if (ret == null)
                ret = string.Empty;
            else
                ret = ret.Trim();
            return ret;
        }
        public override decimal GetDecimalValue(string FullSettingPropertyName)
        {
            return this.GetValue<decimal>(FullSettingPropertyName);
        }
        public override int GetIntegerValue(string FullSettingPropertyName)
        {
            return this.GetValue<int>(FullSettingPropertyName);
        }
        public override bool GetBooleanValue(string FullSettingPropertyName)
        {
            return this.GetValue<bool>(FullSettingPropertyName);
        }

        public override void AddValidationError(string error)
        {
            // The message doubles as key and tag with spaces replaced, e.g. "Pressure too high"
            // gives "Pressure_too_high".
            string underscoreError = error.Replace(" ", "_");
            ValidationResult vr = new ValidationResult(error, null, underscoreError, underscoreError, null);
            _vrs.AddResult(vr);
        }

        public override bool SettingExists(string SettingName)
        {
            bool retVal = false;

            // Only the part before the first dot is checked, e.g. "IPAP.CurrentValue" checks for
            // key "IPAP".
            string[] prop = SettingName.Split('.');
            string deviceSettingDescriptor = prop[0];

            retVal = _deviceRxData.DeviceRxSettings[_processRxNumberNow].ContainsKey(deviceSettingDescriptor);
            return retVal;
        }
        /// <summary>
        /// Reads a property of the current setting from a "Descriptor.Property" name. The name must
        /// contain a dot, because prop[1] is read before the try block. Any failure is logged and
        /// returns default(T), e.g. 0 for int or null for string.
        /// </summary>
        private T GetValue<T>(string settingPropertyName)
        {
            T ret = default(T);

            string[] prop = settingPropertyName.Split('.');
            string deviceSettingDescriptor = prop[0];
            string propertyName = prop[1];

            DeviceRxSetting setting = null;
            _deviceRxData.DeviceRxSettings[_processRxNumberNow].TryGetValue(deviceSettingDescriptor, out setting);

            if (setting != null)
            {
                try
                {
                    // Reflection reads the named property; an unknown property name makes
                    // GetProperty return null, and the resulting exception is caught below.
                    object val = setting.GetType().GetProperty(propertyName)
                    .GetValue(setting, BindingFlags.Default, null, null, null);

                    // When the setting's declared ValueType matches T, ChangeType is used. Decimal
                    // and int go through Convert, and every other type goes through its
                    // TypeConverter, trying ConvertFrom first and then ConvertTo.
                    if (setting.ValueType == typeof(T))
                        ret = (T)Convert.ChangeType(val, typeof(T));
                    else if (typeof(T) == typeof(decimal))
                    {
                        decimal tDec = Convert.ToDecimal(val);
                        ret = (T)(object)tDec;
                    }
                    else if (typeof(T) == typeof(int))
                    {
                        int tInt = Convert.ToInt32(val);
                        ret = (T)(object)tInt;
                    }
                    else
                    {
                        System.ComponentModel.TypeConverter converter = System.ComponentModel.TypeDescriptor.GetConverter(typeof(T));
                        ret = (T)(converter.CanConvertFrom(val.GetType()) ? converter.ConvertFrom(val) : converter.ConvertTo(val, typeof(T)));
                    }
                }
                catch (System.Exception e)
                {
                    // Conversion failures are only logged at debug level, so a rule sees the
                    // default value instead of an error.
                    Log.LogDebug("Error Getting value for validation.", e,
                        MethodBase.GetCurrentMethod().DeclaringType);
                }
            }
            else
            {
                Log.LogDebug("Error getting setting: " + settingPropertyName,
                    MethodBase.GetCurrentMethod().DeclaringType);
            }

            return ret;
        }
    }
}
