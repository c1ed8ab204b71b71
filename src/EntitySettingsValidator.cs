/*
 * Checks a collection of entity settings before they are saved, looking only at the ones that are
 * new or changed. Each such setting is dispatched on its definition id. Some ids are passed over,
 * most get an inclusive integer range check or a check that the integer is a defined value of an
 * enum, and the average large leak is checked against a range chosen by a sibling units setting on
 * the same level. Failures become results whose message and key are looked up by definition id,
 * and all failures are collected rather than stopping the loop.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Encore.BL.Infrastructure;
using Encore.BL.Validation.Interface;
using Encore.DataContainers;
using Encore.DataContainers.Entity;
using Microsoft.Practices.EnterpriseLibrary.Validation;

namespace Encore.BL.Validation
{
    /// <summary>
    /// Validator for the entity settings, this validator is called when saving 
    /// new/modified entity settings
    /// </summary>
    public class EntitySettingsValidator : IEntitySettingsValidator
    {
        /// <summary>
        /// Constructor for the validator
        /// </summary>        
        public EntitySettingsValidator()
        {    
        }
        
        /// <summary>
        /// Validates the setting definitions in the Entity Settings list object
        /// </summary>
        /// <param name="settingsToValidate">Entity Settings list object</param>
        /// <returns>List of validation results.  If a setting is invalid, it will add it's
        /// results to the ValidationResultList</returns>
        public override ValidationResults Validate(EntitySettings settingsToValidate)
        {
            var validationResults = new ValidationResults();

            // A null collection is not treated as an error; it yields the same empty result set as
            // a collection with nothing to check.
            if (settingsToValidate is null) return validationResults;

            // The whole collection is enumerated here and passed on, so the sibling lookup in
            // ValidateAverageLeak also sees settings that are unchanged.
            foreach (EntitySetting setting in settingsToValidate)
            {
                // Settings that are neither new nor modified are skipped, so a stored value that
                // is out of range does not block saving other settings.
                if (!setting.IsNew && !setting.WasModified)
                    continue;

                // Every branch ends in continue, so each setting adds at most one result and the
                // loop moves straight on to the next setting.
                switch (setting.Definition.Id)
                {
                    // The ids grouped here are accepted with no check at all, whatever their
                    // value.
                    case EntitySettingDefinitionId.ResetFlagEasyBreathe:
                    case EntitySettingDefinitionId.CalendarLengthEasyBreathe:
                    case EntitySettingDefinitionId.TUParametersEasyBreathe:
                    case EntitySettingDefinitionId.TargetUsageEasyBreathe:
                    case EntitySettingDefinitionId.PU4096MachineHoursEasyBreathe:
                    case EntitySettingDefinitionId.CompASVModelID:
                    case EntitySettingDefinitionId.CompASVModelSerialNum:
                    case EntitySettingDefinitionId.CompASVModelSoftwareVersion:
                    case EntitySettingDefinitionId.CompBiLevelModelID:
                    case EntitySettingDefinitionId.CompBiLevelModelSerialNum:
                    case EntitySettingDefinitionId.CompBiLevelModelSoftwareVersion:
                    case EntitySettingDefinitionId.CompCPAPModelID:
                    case EntitySettingDefinitionId.CompCPAPModelSerialNum:
                    case EntitySettingDefinitionId.CompCPAPModelSoftwareVersion:
                    case EntitySettingDefinitionId.AutoOnOffEasyBreathe:
                    case EntitySettingDefinitionId.OxygenEasyBreathe:
                    case EntitySettingDefinitionId.OxygenScopeASV:
                    case EntitySettingDefinitionId.OxygenScopeBiLevel:
                    case EntitySettingDefinitionId.REMSleepScope:
                    case EntitySettingDefinitionId.RespiratoryDisturbanceIndexLowerBoundScopeASV:
                    case EntitySettingDefinitionId.RespiratoryDisturbanceIndexLowerBoundScopeBiLevel:
                    case EntitySettingDefinitionId.UsageDaysOutcomeEasyBreathe:
                    case EntitySettingDefinitionId.UsageDaysCentralApneaASV:
                    case EntitySettingDefinitionId.UsageDaysCentralApneaBiLevelASV:
                    case EntitySettingDefinitionId.UsagesDaysASV:
                    case EntitySettingDefinitionId.UsagesDaysBiLevel:
                    case EntitySettingDefinitionId.UsageDaysLeakASV:
                    case EntitySettingDefinitionId.UsageDaysLeakBiLevel:
                    case EntitySettingDefinitionId.UsageDaysRespiratoryDisturbanceASV:
                    case EntitySettingDefinitionId.UsageDaysRespiratoryDisturbanceBiLevel:
                    case EntitySettingDefinitionId.UsageDaysUsageThresholdASV:
                    case EntitySettingDefinitionId.UsageDaysUsageThresholdBiLevel:
                    case EntitySettingDefinitionId.UsageHoursASV:
                    case EntitySettingDefinitionId.UsageHoursBiLevel:
                    case EntitySettingDefinitionId.UsageDaysCentralApneaEasyBreathe:
                    case EntitySettingDefinitionId.UsageDaysCompliantEasyBreathe:
                    case EntitySettingDefinitionId.UsageDaysLeakEasyBreathe:
                    case EntitySettingDefinitionId.UsageDaysRespiratoryDisturbanceEasyBreathe:
                    case EntitySettingDefinitionId.UsageDaysUsageThresholdEasyBreathe:
                    case EntitySettingDefinitionId.UsageDaysHeaderEasyBreathe:
                    case EntitySettingDefinitionId.RMotorRunHrs:
                    case EntitySettingDefinitionId.PatientHrsSinceFlexRampsZeroEasyBreathe:
                    case EntitySettingDefinitionId.PatientHrsSinceResetEasyBreathe:
                    case EntitySettingDefinitionId.PatientHrsSinceCalendarZeroEasyBreathe:
                    case EntitySettingDefinitionId.PatientHrsSinceClockCalibrationZeroEasyBreathe:
                        continue;
                    case EntitySettingDefinitionId.PredominantIAFEasyBreathe:
                    case EntitySettingDefinitionId.PredominantIAF555EasyBreathe:
                        // The range is 1 to 100 inclusive for both ids: 1 and 100 pass, while 0
                        // and 101 fail.
                        if (setting.GetValue<int>() < 1 || setting.GetValue<int>() > 100)
                        {
                            validationResults.AddResult(CreateFailedValidationResult(setting));
                        }
                        continue;
                    // The eighteen ids in this group share one limit.
                    case EntitySettingDefinitionId.EventsASV:
                    case EntitySettingDefinitionId.EventsBiLevel:
                    case EntitySettingDefinitionId.MaximumLeakASV:
                    case EntitySettingDefinitionId.MaximumLeakBiLevel:
                    case EntitySettingDefinitionId.LeakEasyBreathe:
                    case EntitySettingDefinitionId.LeakScopeASV:
                    case EntitySettingDefinitionId.LeakScopeBiLevel:
                    case EntitySettingDefinitionId.RDIHighThresholdScopeASV:
                    case EntitySettingDefinitionId.RDIHighThresholdScopeBiLevel:
                    case EntitySettingDefinitionId.DataAvailabilityFilterEasyBreathe:
                    case EntitySettingDefinitionId.RespiratoryDisturbanceIndexEasyBreathe:
                    case EntitySettingDefinitionId.CentralApneaEasyBreathe:
                    case EntitySettingDefinitionId.HypopneaEasyBreathe:
                    case EntitySettingDefinitionId.ObstructiveApneaEasyBreathe:
                    case EntitySettingDefinitionId.PeriodicBreathingEasyBreathe:
                    case EntitySettingDefinitionId.PAPIntellipapResponseRangeHigh:
                    case EntitySettingDefinitionId.PAPIntellipapResponseRangeLow:
                    case EntitySettingDefinitionId.PredominantMasterConstantEasyBreathe:
                        // The range is 1 to 180 inclusive, so 180 passes and 0 or 181 fails.
                        if (setting.GetValue<int>() < 1 || setting.GetValue<int>() > 180)
                        {
                            validationResults.AddResult(CreateFailedValidationResult(setting));
                        }
                        continue;
                    case EntitySettingDefinitionId.Passover50UsageEasyBreathe:
                    case EntitySettingDefinitionId.Passover100UsageEasyBreathe:
                    case EntitySettingDefinitionId.MaximumPAPDeviceTimePerNightEasyBreathe:
                        // The range is 1 to 60 inclusive; a value of 61 adds a result built from
                        // this setting's definition id.
                        if (setting.GetValue<int>() < 1 || setting.GetValue<int>() > 60)
                        {
                            validationResults.AddResult(CreateFailedValidationResult(setting));
                        }
                        continue;
                    case EntitySettingDefinitionId.CompliantPercentEasyBreathe:
                    case EntitySettingDefinitionId.CompliantDaysEasyBreathe:
                    case EntitySettingDefinitionId.CompliantHoursEasyBreathe:
                        // The range is 1 to 30 inclusive, so 0 fails just as 31 does.
                        if (setting.GetValue<int>() < 1 || setting.GetValue<int>() > 30)
                        {
                            validationResults.AddResult(CreateFailedValidationResult(setting));
                        }
                        continue;
                    case EntitySettingDefinitionId.PartialNightCountScopeASV:
                    case EntitySettingDefinitionId.TargetUsageHoursEasyBreathe:
                    case EntitySettingDefinitionId.IncompleteDaysEasyBreathe:
                    case EntitySettingDefinitionId.MinimumPatientUsageASV:
                    case EntitySettingDefinitionId.TotalPressureRangeHigh:
                        // The range is 1 to 99 inclusive, so 100 fails.
                        if (setting.GetValue<int>() < 1 || setting.GetValue<int>() > 99)
                        {
                            validationResults.AddResult(CreateFailedValidationResult(setting));
                        }
                        continue;
                    case EntitySettingDefinitionId.BackupInterval:
                    case EntitySettingDefinitionId.NumberOfSummaryGraphDays:
                        // The range is 1 to 12 inclusive, so 13 fails.
                        if (setting.GetValue<int>() < 1 || setting.GetValue<int>() > 12)
                        {
                            validationResults.AddResult(CreateFailedValidationResult(setting));
                        }
                        continue;
                    case EntitySettingDefinitionId.Passover50PercentageEasyBreathe:
                    case EntitySettingDefinitionId.ModelID:
                    case EntitySettingDefinitionId.PAPIntellipapResponseRangePercent:
                        // Unlike the groups above, this range starts at 0: values 0 through 100
                        // pass, while -1 and 101 fail.
                        if (setting.GetValue<int>() < 0 || setting.GetValue<int>() > 100)
                        {
                            validationResults.AddResult(CreateFailedValidationResult(setting));
                        }
                        continue;
                    case EntitySettingDefinitionId.MachineAutoOnThresholdEasyBreathe:
                    case EntitySettingDefinitionId.MachineAutoOffThresholdEasyBreathe:
                        // The range is 50 to 2000 inclusive: 49 fails and 2000 passes.
                        if (setting.GetValue<int>() < 50 || setting.GetValue<int>() > 2000)
                        {
                            validationResults.AddResult(CreateFailedValidationResult(setting));
                        }
                        continue;
                    case EntitySettingDefinitionId.AverageLargeLeakEasyBreathe:
                        // This setting's limits depend on another setting in the same collection,
                        // so the whole collection and the result set are passed in, and the helper
                        // adds its own result with its own message and key.
                        ValidateAverageLeak(settingsToValidate, validationResults, setting);
                        continue;
                    case EntitySettingDefinitionId.FilterDaysEasyBreathe:
                        // There is only a lower bound here: any value of 1 or more passes, and 0
                        // or a negative value fails.
                        if (setting.GetValue<int>() < 1)
                        {
                            validationResults.AddResult(CreateFailedValidationResult(setting));
                        }
                        continue;
                    case EntitySettingDefinitionId.AuditSink:
                        // Enum.IsDefined given an int checks the enum's underlying values, so the
                        // stored integer must equal the value of some AuditSinkTypes member; any
                        // other number fails.
                        if (!Enum.IsDefined(typeof(AuditSinkTypes), setting.GetValue<int>()))
                        {
                            validationResults.AddResult(CreateFailedValidationResult(setting));
                        }
                        continue;
                    // This is the same membership check as for AuditSink, here against
                    // UnitOfLength. The weight, pressure, after-download, language and
                    // leak-display cases below follow the same pattern, each with its own enum.
                    case EntitySettingDefinitionId.UnitsOfLength:
                        if (!Enum.IsDefined(typeof(UnitOfLength), setting.GetValue<int>()))
                        {
                            validationResults.AddResult(CreateFailedValidationResult(setting));
                        }
                        continue;
                    case EntitySettingDefinitionId.UnitsOfWeight:
                        if (!Enum.IsDefined(typeof(UnitOfWeight), setting.GetValue<int>()))
                        {
                            validationResults.AddResult(CreateFailedValidationResult(setting));
                        }
                        continue;
                    case EntitySettingDefinitionId.UnitsOfPressure:
                        if (!Enum.IsDefined(typeof(UnitOfPressure), setting.GetValue<int>()))
                        {
                            validationResults.AddResult(CreateFailedValidationResult(setting));
                        }
                        continue;
                    case EntitySettingDefinitionId.AutoAfterDownload:
                        if (!Enum.IsDefined(typeof(PostDownloadAction), setting.GetValue<int>()))
                        {
                            validationResults.AddResult(CreateFailedValidationResult(setting));
                        }
                        continue;
                    case EntitySettingDefinitionId.Language:
                        if (!Enum.IsDefined(typeof(SupportedLanguage), setting.GetValue<int>()))
                        {
                            validationResults.AddResult(CreateFailedValidationResult(setting));
                        }
                        continue;
                    case EntitySettingDefinitionId.LeakDisplayed:
                        if (!Enum.IsDefined(typeof(LeakDisplayed), setting.GetValue<int>()))
                        {
                            validationResults.AddResult(CreateFailedValidationResult(setting));
                        }
                        continue;
                    case EntitySettingDefinitionId.PatientHoursEasyBreathe:
                        // Negative values such as -1 fail, and zero passes.
                        if (setting.GetValue<int>() < 0 || setting.GetValue<int>() > int.MaxValue)
                        {
                            validationResults.AddResult(CreateFailedValidationResult(setting));
                        }
                        continue;
                    case EntitySettingDefinitionId.PrintHeaderEasyBreathe:
                        // This is the same check as for patient hours: negative values fail and
                        // zero passes.
                        if (setting.GetValue<int>() < 0 || setting.GetValue<int>() > int.MaxValue)
                        {
                            validationResults.AddResult(CreateFailedValidationResult(setting));
                        }
                        continue;
                    // Ids not named in any case are accepted without a check.
                    default:
                        continue;
                }
            }
            // The result set is empty when every new or changed setting passed or was skipped.
            return validationResults;
        }

        /// <summary>
        /// Checks the average large leak against a range picked by the NotificationFlagLeakUnits
        /// setting on the same level as the leak setting. It adds at most one result, whose target
        /// is the leak value itself rather than the setting object.
        /// </summary>
        private static void ValidateAverageLeak(EntitySettings settingsToValidate, 
                                                ValidationResults validationResults, 
                                                EntitySetting settingToValidate)
        {
            // The value is read once up front and reused by every branch below.
            int averageLeakSettingValue = settingToValidate.GetValue<int>();

            // find the setting the tells us what units we are using to determin the max value
            EntitySetting notificationFlagLeakUnits = settingsToValidate.FirstOrDefault(setting => setting.Level == settingToValidate.Level && setting.Definition ==
                                                                     EntitySettingDefinitions.NotificationFlagLeakUnits);

            // When no units setting shares this level, the else branch falls back to the widest
            // range, 0 to 300. If several units settings share the level, only the first one found
            // is used.
            if(notificationFlagLeakUnits != null)
            {
                // A units value of 0 selects the range 30 to 300 inclusive, so a leak of 20 fails
                // here even though it would pass under the other units.
                if (notificationFlagLeakUnits.GetValue<int>() == 0)
                {
                    if (averageLeakSettingValue < 30 ||
                        averageLeakSettingValue > 300)
                    {
                        // the user is using LPM units, the range is 30 - 300
                        validationResults.AddResult(new ValidationResult("Invalid average large leak.  Value must be > 0 and < 301.",
                            averageLeakSettingValue, "ComplianceSettingsVR_InvalidAverageLeakLPM",
                            "ComplianceSettingsVR_InvalidAverageLeakLPM", null));
                    }
                }
                else
                {
                    // Any non-zero units value, negative ones included, selects 0 to 100
                    // inclusive, so a leak of 150 fails here but would pass when the units value
                    // is 0.
                    if (averageLeakSettingValue < 0 || averageLeakSettingValue > 100)
                    {
                        // the user is NOT using LPM units, the range is 0 - 100
                        validationResults.AddResult(new ValidationResult("Invalid average large leak.  Value must be > 0 and < 101.",
                            averageLeakSettingValue, "ComplianceSettingsVR_InvalidAverageLeakPct",
                            "ComplianceSettingsVR_InvalidAverageLeakPct", null));
                    }
                }
            }
            else
            {
                // the setting doesn't exist for this setting level, so assume LPM and the larger range just in case
                if (averageLeakSettingValue < 0 ||
                    averageLeakSettingValue > 300)
                {
                    // the range is 0 - 300
                    validationResults.AddResult(new ValidationResult("Invalid average large leak.  Value must be > 0 and < 301.",
                        averageLeakSettingValue, "ComplianceSettingsVR_InvalidAverageLeakLPM",
                        "ComplianceSettingsVR_InvalidAverageLeakLPM", null));
                }
            }
        }

        /// <summary>
        /// Builds the shared failure for the range and enum checks. The message and key both come
        /// from lookups by the setting's definition id, the key fills both the key and tag
        /// arguments, and the raw setting value becomes the result's target.
        /// </summary>
        private ValidationResult CreateFailedValidationResult(EntitySetting settingToValidate)
        {
            return new ValidationResult(this.InvalidMessages[settingToValidate.Definition.Id],
                                       settingToValidate.Value,
                                       this.InvalidMessageKeys[settingToValidate.Definition.Id],
                                       this.InvalidMessageKeys[settingToValidate.Definition.Id], null);
        }
    }
}
