using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Workflow.Activities.Rules;
using System.Workflow.ComponentModel.Compiler;
using Encore.BL.Infrastructure;
using Encore.BL.Validation.Interface;
using Encore.DataContainers.Prescription;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Encore.BL.DeviceDefinition.Parser;

namespace Encore.BL.Validation
{
    /// <summary>
    /// Class to validate the Prescription data to ensure that it is valid
    /// as per the edi spec
    /// </summary>
    public class EDIDeviceRxDataValidator : IDeviceRxDataValidator
    {
        /// <summary>
        /// The cache is static and shared by every instance, so each access goes through the lock
        /// below; a cached rule set is never evicted or reloaded.
        /// </summary>
        static Dictionary<string, RuleSet> _validationRuleCache = new Dictionary<string, RuleSet>();
        DeviceRxData _deviceRxData;

        /// <summary>
        /// This index selects the settings dictionary that the rule helper methods read, so it has
        /// to stay in step with the loop in Validate.
        /// </summary>
        private int _processRxNumberNow; // keeps track of which DeviceRxSetting we are currently processing
        private ValidationResults _vrs;


        /// <summary>
        /// Constructor for the rule validator
        ///  
        /// </summary>
        public EDIDeviceRxDataValidator()
        {
        }

        /// <summary>
        /// The per-call state is held in fields, so one instance must not run Validate for two
        /// prescriptions at the same time.
        /// </summary>
        public override ValidationResults Validate(DeviceRxData obj)
        {
            _deviceRxData = obj;
            _processRxNumberNow = 0; //start with the first Rx data
            _vrs = new ValidationResults();

            RuleSet localRuleSet = null;

            //Take care of the case where there are no settings in the prescription
            if (_deviceRxData.DeviceRxSettings.Count == 0)
            {
                // An empty prescription is reported as an error, and the loop below then runs zero
                // times.
                _vrs.AddResult(new ValidationResult("Prescription has no settings", null, "PRESCRIPTION_VALIDATION_ERROR",
                                                   "PRESCRIPTION_VALIDATION_ERROR", null));
            }

            foreach (Dictionary<string, DeviceRxSetting> rxSettings in _deviceRxData.DeviceRxSettings)
            {
                //Get the validation rules off the cache if they exist, 
                //other wise fetch it from the XML files for the device and cache it for future use                    
                string key = _deviceRxData.Device + _deviceRxData.CircuitType + (string)rxSettings["Mode"].CurrentValue + (string)rxSettings["ModeAttribute"].CurrentValue;

                lock (_validationRuleCache)
                {
                    if (_validationRuleCache.Keys.Contains(key))
                    {
                        localRuleSet = _validationRuleCache[key];
                    }
                    else
                    {
                        //Fetch from files
                        localRuleSet = DeviceDefinitionUtilities.GetDeviceValidationRules(typeof(EDIDeviceRxDataValidator), _deviceRxData.Device, _deviceRxData.CircuitType,
                                                      (string)rxSettings["Mode"].CurrentValue, (string)rxSettings["ModeAttribute"].CurrentValue);
                        // Loading and adding both happen inside the lock, so a key is only ever
                        // loaded once, while all other keys wait for that load to finish.
                        _validationRuleCache.Add(key, localRuleSet);
                    }
                }

                //some editing in the context, so the rules can refer to methods (proxied functions) within this class
                RuleValidation validation = new RuleValidation(typeof(EDIDeviceRxDataValidator), null);
                // Passing this instance lets the rules call the public helper methods below, such
                // as GetIntegerValue, against the current settings.
                RuleExecution execution = new RuleExecution(validation, this);

                localRuleSet.Execute(execution);
                // Advance only after the rules have run, so that every helper call made during
                // Execute reads the same settings entry.
                _processRxNumberNow++;
            }

            return _vrs;
        }

        #region Validation conditions available for use in the rule definitions

        /// <summary>
        /// Validation condition for bi-level trial eligibility, always true
        /// </summary>
        /// <returns>true</returns>
        public override bool EligibleForBiLevelTrial()
        {
            return true;
        }

        public override int GetStringLength(string FullSettingPropertyName)
        {
            // Leading and trailing whitespace is trimmed and a missing value counts as empty, so
            // the length never throws for a null value.
            return GetStringValue(FullSettingPropertyName).Length;
        }

        /// <summary>
        /// Returns true if any of valuesList equals the value.
        /// For case-insensitive compare use .ToUpper()
        /// </summary>
        /// <param name="value"></param>
        /// <param name="valuesList"></param>
        /// <returns></returns>
        public override bool Contains(string value, params string[] valuesList)
        {
            return valuesList.Contains(value);
        }


        /// <summary>
        /// Increment can be positive or negative.
        /// 
        /// </summary>
        /// <param name="value"></param>
        /// <param name="increment"></param>
        /// <returns></returns>
        public override decimal ModDecimal(object value, object increment)
        {
            decimal decValue = System.Convert.ToDecimal(value);
            decimal decIncrement = System.Convert.ToDecimal(increment);

            //There doesn't seem to be any problem with negative values per the calculations
            return (decValue % decIncrement);
        }

        /// <summary>
        /// Increment can be positive or negative.
        /// 
        /// </summary>
        /// <param name="value"></param>
        /// <param name="increment"></param>
        /// <returns></returns>
        public override double ModInt(object value, object increment)
        {
            // The values are converted with ToInt32, so a fractional input is rounded before the
            // modulo. Because the operands are doubles, an increment of zero gives NaN instead of
            // throwing.
            double intValue = System.Convert.ToInt32(value);
            double intIncrement = System.Convert.ToInt32(increment);

            //There doesn't seem to be any problem with negative values per the calculations
            return (intValue % intIncrement);
        }


        /// <summary>
        /// Gets the value of a setting as a string
        /// </summary>
        /// <param name="SettingName">name of the setting</param>
        /// <returns>Returns the string value of the setting</returns>
        public override string GetStringValue(string FullSettingPropertyName)
        {
            string alteredStringValue = GetValue<string>(FullSettingPropertyName);
            if (alteredStringValue == null)
            {
                alteredStringValue = String.Empty;
            }
            else
            {
                alteredStringValue = alteredStringValue.Trim();
            }
            return alteredStringValue;
        }

        /// <summary>
        /// Gets the value of a setting as a decimal
        /// </summary>
        /// <param name="SettingName">name of the setting</param>
        /// <returns>Returns the decimal value of the setting</returns>
        public override decimal GetDecimalValue(string FullSettingPropertyName)
        {
            return GetValue<decimal>(FullSettingPropertyName);

        }

        /// <summary>
        /// Gets the value of a setting as an integer
        /// </summary>
        /// <param name="FullSettingPropertyName">full name of the property for the setting
        /// i.e., HeatedTubingTemperature.CurrentValue </param>
        /// <returns>Returns the integer value of the setting</returns>
        public override int GetIntegerValue(string FullSettingPropertyName)
        {
            return GetValue<int>(FullSettingPropertyName);

        }

        /// <summary>
        /// Gets the value of a setting as a bool
        /// </summary>
        /// <param name="SettingName">name of the setting</param>
        /// <returns>Returns the bool value of the setting</returns>
        public override bool GetBooleanValue(string FullSettingPropertyName)
        {
            return GetValue<bool>(FullSettingPropertyName);

        }
        #endregion

        /// <summary>
        /// Adds a validation error to the validation results
        /// </summary>
        /// <param name="error">the error message</param>
        public override void AddValidationError(string error)
        {
            //insert the error into the list
            ValidationResult vr = new ValidationResult(error, null, "PRESCRIPTION_VALIDATION_ERROR",
                                                           "PRESCRIPTION_VALIDATION_ERROR", null);

            _vrs.AddResult(vr);
        }

        /// <summary>
        /// Checks if a setting exists
        /// </summary>
        /// <param name="SettingName">name of the setting to check for</param>
        /// <returns>Returns true if the setting exists, otherwise false.</returns>
        public override bool SettingExists(string SettingName)
        {
            //handle passing in the property 'CurrentValue' and default to it
            bool exists = false;
            // Any property suffix after the dot is ignored; only the setting name is looked up.
            string[] prop = SettingName.Split('.');
            string settingName = prop[0];

            exists = _deviceRxData.DeviceRxSettings[_processRxNumberNow].ContainsKey(settingName);
            return exists;
        }

        #region Private Members

        /// <summary>
        /// Gets the value of the specified setting property
        /// </summary>
        /// <typeparam name="T">Data type to return</typeparam>
        /// <param name="settingName">full name of the property for the setting 
        /// i.e., HeatedTubingTemperature.CurrentValue</param>
        /// <returns></returns>
        private T GetValue<T>(string settingPropertyName)
        {
            //Handle decimals
            T returnValue = default(T);

            string[] prop = settingPropertyName.Split('.');
            string settingName = prop[0];
            // The name must contain a dot, for example "HeatedTubingTemperature.CurrentValue";
            // without one, this line throws before the try block.
            string valueName = prop[1];


            DeviceRxSetting devSetting = null;

            // A missing setting leaves devSetting null, so default(T) is returned: 0, false or
            // null.
            _deviceRxData.DeviceRxSettings[_processRxNumberNow].TryGetValue(settingName, out devSetting);

            if (devSetting != null)
            {
                // Any failure while reading or converting, such as an unknown property or a value
                // that cannot be converted, also yields default(T), so a rule sees 0 rather than
                // an error.
                try
                {
                    //get our actual setting value
                    object val = devSetting.GetType().GetProperty(valueName).GetValue(devSetting, BindingFlags.Default, null, null, null);

                    //if our values are the same type as what we want, convert it
                    if (devSetting.ValueType == typeof(T))
                    {
                        returnValue = (T)Convert.ChangeType(val, typeof(T));
                    }
                    else if (typeof(T) == typeof(decimal))
                    {
                        decimal d = Convert.ToDecimal(val);
                        returnValue = (T)((object)d);
                    }
                    else if (typeof(T) == typeof(int))
                    {
                        int d = Convert.ToInt32(val);
                        returnValue = (T)((object)d);
                    }
                    else //try the TypeConverter
                    {
                        System.ComponentModel.TypeConverter converter = System.ComponentModel.TypeDescriptor.GetConverter(typeof(T));
                        returnValue = (T)(converter.CanConvertFrom(val.GetType()) ? converter.ConvertFrom(val) : converter.ConvertTo(val, typeof(T)));
                    }
                }
                catch (System.Exception )
                {
                    //return the default value
                }
            }
            return returnValue;
        }

        #endregion
    }
}
