/*
 * Holds, for each entity setting definition id, the error message and key that a failed setting is
 * reported with, filled once per validator by the protected constructor. The checks are made in
 * subclasses, which look these up by id; the rule texts here only describe each range and enforce
 * nothing. AddInvalidMessages writes both dictionaries together, so an id in one is always in the
 * other.
 */
using System.Collections.Generic;
using Encore.DataContainers.Entity;

namespace Encore.BL.Validation.Interface
{
    /// <summary>
    /// Validates new and modified entity settings. A setting that fails its check is reported
    /// with the message and key kept here for its definition id.
    /// </summary>
    public abstract class IEntitySettingsValidator : IValidator<EntitySettings>
    {
        /// <summary>
        /// Runs for each subclass instance, so every validator owns its own filled dictionaries;
        /// the property initializers run before this body, which is why the dictionaries exist when
        /// AddInvalidMessages is first called.
        /// </summary>
        protected IEntitySettingsValidator()
        {
            // Each id may appear in only one group below: Dictionary.Add throws ArgumentException
            // on a duplicate key, so listing an id twice makes every validator constructor throw.
            AddInvalidMessages("Value must be 1 - 100.",
                EntitySettingDefinitionId.PredominantIAFEasyBreathe,
                EntitySettingDefinitionId.PredominantIAF555EasyBreathe);
            // Within a group all ids share one rule text; only the id name in front of it differs.
            AddInvalidMessages("Value must be 1 - 180.",
                EntitySettingDefinitionId.EventsASV,
                EntitySettingDefinitionId.EventsBiLevel,
                EntitySettingDefinitionId.MaximumLeakASV,
                EntitySettingDefinitionId.MaximumLeakBiLevel,
                EntitySettingDefinitionId.LeakEasyBreathe,
                EntitySettingDefinitionId.LeakScopeASV,
                EntitySettingDefinitionId.LeakScopeBiLevel,
                EntitySettingDefinitionId.RDIHighThresholdScopeASV,
                EntitySettingDefinitionId.RDIHighThresholdScopeBiLevel,
                EntitySettingDefinitionId.DataAvailabilityFilterEasyBreathe,
                EntitySettingDefinitionId.RespiratoryDisturbanceIndexEasyBreathe,
                EntitySettingDefinitionId.CentralApneaEasyBreathe,
                EntitySettingDefinitionId.HypopneaEasyBreathe,
                EntitySettingDefinitionId.ObstructiveApneaEasyBreathe,
                EntitySettingDefinitionId.PeriodicBreathingEasyBreathe,
                EntitySettingDefinitionId.PAPIntellipapResponseRangeHigh,
                EntitySettingDefinitionId.PAPIntellipapResponseRangeLow,
                EntitySettingDefinitionId.PredominantMasterConstantEasyBreathe);
            AddInvalidMessages("Value must be 1 - 60.",
                EntitySettingDefinitionId.Passover50UsageEasyBreathe,
                EntitySettingDefinitionId.Passover100UsageEasyBreathe,
                EntitySettingDefinitionId.MaximumPAPDeviceTimePerNightEasyBreathe);
            AddInvalidMessages("Value must be 1 - 30.",
                EntitySettingDefinitionId.CompliantPercentEasyBreathe,
                EntitySettingDefinitionId.CompliantDaysEasyBreathe,
                EntitySettingDefinitionId.CompliantHoursEasyBreathe);
            AddInvalidMessages("Value must be 1 - 99.",
                EntitySettingDefinitionId.PartialNightCountScopeASV,
                EntitySettingDefinitionId.TargetUsageHoursEasyBreathe,
                EntitySettingDefinitionId.IncompleteDaysEasyBreathe,
                EntitySettingDefinitionId.MinimumPatientUsageASV,
                EntitySettingDefinitionId.TotalPressureRangeHigh);
            AddInvalidMessages("Value must be 1 - 12.",
                EntitySettingDefinitionId.BackupInterval,
                EntitySettingDefinitionId.NumberOfSummaryGraphDays);
            AddInvalidMessages("Value must be 0 - 100.",
                EntitySettingDefinitionId.Passover50PercentageEasyBreathe,
                EntitySettingDefinitionId.ModelID,
                EntitySettingDefinitionId.PAPIntellipapResponseRangePercent);
            AddInvalidMessages("Value must be 50 - 2000.",
                EntitySettingDefinitionId.MachineAutoOnThresholdEasyBreathe,
                EntitySettingDefinitionId.MachineAutoOffThresholdEasyBreathe);
            AddInvalidMessages("Value must be 1 or more.",
                EntitySettingDefinitionId.FilterDaysEasyBreathe);
            AddInvalidMessages("Value must be 0 or more.",
                EntitySettingDefinitionId.PatientHoursEasyBreathe,
                EntitySettingDefinitionId.PrintHeaderEasyBreathe);
            // Ids named in none of these groups get no entry in either dictionary.
            AddInvalidMessages("Value is not one of the allowed choices.",
                EntitySettingDefinitionId.AuditSink,
                EntitySettingDefinitionId.UnitsOfLength,
                EntitySettingDefinitionId.UnitsOfWeight,
                EntitySettingDefinitionId.UnitsOfPressure,
                EntitySettingDefinitionId.AutoAfterDownload,
                EntitySettingDefinitionId.Language,
                EntitySettingDefinitionId.LeakDisplayed);
        }

        /// <summary>
        /// The message of a failed setting, by its definition id.
        /// </summary>
        public Dictionary<EntitySettingDefinitionId, string> InvalidMessages { get; } = new Dictionary<EntitySettingDefinitionId, string>();

        /// <summary>
        /// The key and tag of a failed setting, by its definition id.
        /// </summary>
        public Dictionary<EntitySettingDefinitionId, string> InvalidMessageKeys { get; } = new Dictionary<EntitySettingDefinitionId, string>();

        /// <summary>
        /// Builds both entries from the enum member name, e.g. BackupInterval with rule "Value must
        /// be 1 - 12." gives the message "Invalid BackupInterval.  Value must be 1 - 12." and the
        /// key "EntitySettingsVR_InvalidBackupInterval".
        /// </summary>
        private void AddInvalidMessages(string rule, params EntitySettingDefinitionId[] definitionIds)
        {
            foreach (EntitySettingDefinitionId definitionId in definitionIds)
            {
                // The two spaces after the period are part of every message text.
                InvalidMessages.Add(definitionId, "Invalid " + definitionId + ".  " + rule);
                // The key is built from the id alone, not the rule, so it stays the same if a rule
                // text changes.
                InvalidMessageKeys.Add(definitionId, "EntitySettingsVR_Invalid" + definitionId);
            }
        }
    }
}
