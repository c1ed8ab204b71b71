/*
 * Tests the serial-number rules and the two device prescription validators. ValidateSerial
 * resolves the serial-number validator from DIContext with the argument "GP16" and returns only
 * the messages. The prescription tests build DeviceRxData through Settings, Cpap and Prescription
 * and compare ordered keys or messages. DeviceRxDataValidator gives keys that read like its
 * messages with spaces as underscores (compare the two ramp assertions), while
 * EDIDeviceRxDataValidator keeps the message text under one shared key. The bi-level trial test
 * puts an in-memory data access into DIContext.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Encore.BL.Validation.Interface;
using Encore.DataContainers.Prescription;
using Encore.DI;
using Encore.Stubs.DataAccess;
using Xunit;

namespace Encore.BL.Validation.Tests
{
    public class RulesTests
    {
        // GP, made 2024-03-15, revision 1, unit 042, and 20D6: the CRC-16 of "2403151042",
        // worked out apart from the library.
        private const string GoodSerial = "GP240315104220D6";

        private static string[] ValidateSerial(string serialNumber)
        {
            var validator = (ISerialNumberValidator)DIContext.GetObject("SerialNumberValidator", "GP16");
            return validator.Validate(serialNumber).Select(result => result.Message).ToArray();
        }

        [Fact]
        public void SerialNumberFollowsTheRulesOfItsType()
        {
            Assert.Empty(ValidateSerial(GoodSerial));
            // Only the last check character differs from GoodSerial, so only the check-code
            // message comes back.
            Assert.Equal(new[] { "Serial number check code is invalid" }, ValidateSerial("GP240315104220D7"));
            // Month 13 is rejected; the rest of this serial, check code included, is expected to
            // pass, so the date message is the only one.
            Assert.Equal(new[] { "Serial number date is invalid" }, ValidateSerial("GP2413151042EC17"));
            // Only the prefix differs from GoodSerial and the check code still passes, which fits
            // a code worked out over the digits after the prefix.
            Assert.Equal(new[] { "Serial number must start with GP" }, ValidateSerial("XP240315104220D6"));
            // The revision here is "R", the unit is "000" and the last four characters are not a
            // valid code; the date still passes, and the three messages come in field order.
            Assert.Equal(new[] { "Serial number revision must be a digit", "Serial number unit must be 001 to 999", "Serial number check code is invalid" },
                ValidateSerial("GP240315R0004XXX"));
            var validator = (ISerialNumberValidator)DIContext.GetObject("SerialNumberValidator", "GP16");
            // All serial failures share this one key, and the message carries the detail.
            Assert.Equal(new[] { "SERIAL_NUMBER_VALIDATION_ERROR" }, validator.Validate("GP240315104220D7").Keys());

            // The same validator then passes a good serial number: no earlier errors carry over.
            Assert.Empty(validator.Validate(GoodSerial));
        }

        private static Dictionary<string, DeviceRxSetting> Settings(string mode, string attribute, params (string Name, object Value)[] values)
        {
            // Mode and ModeAttribute go in first; a named value that repeats one of them replaces
            // it, because the indexer overwrites.
            var settings = new Dictionary<string, DeviceRxSetting>
            {
                ["Mode"] = new DeviceRxSetting { CurrentValue = mode },
                ["ModeAttribute"] = new DeviceRxSetting { CurrentValue = attribute },
            };
            foreach ((string name, object value) in values)
            {
                settings[name] = new DeviceRxSetting { CurrentValue = value };
            }

            return settings;
        }

        private static Dictionary<string, DeviceRxSetting> Cpap()
        {
            // A CPAP group that the first prescription assertion shows to be valid, used as the
            // base that single tests break one setting of; the note keeps a trailing space.
            return Settings("CPAP", "Standard", ("Pressure", 10.5m), ("Ramp", 15), ("RampEnabled", true), ("HumidifierMode", "Fixed"), ("Note", "Nightly "));
        }

        private static DeviceRxData Prescription(params Dictionary<string, DeviceRxSetting>[] settings)
        {
            // PatientID 11 is the key the bi-level trial test stores statuses under, and
            // GoodSerial keeps the serial check from adding errors; with no groups given,
            // DeviceRxSettings is an empty list.
            return new DeviceRxData
            {
                InteractionTime = DateTime.UtcNow,
                PatientID = 11,
                Device = "Generic PAP 300",
                CircuitType = "Heated",
                Equipment = new EquipmentData { SerialNumber = GoodSerial },
                DeviceRxSettings = settings.ToList(),
            };
        }

        [Fact]
        public void DeviceRxDataFollowsTheRulesOfItsModeForEachSettingsGroup()
        {
            Assert.Empty(new DeviceRxDataValidator().Validate(Prescription(Cpap(), Settings("BiLevel", "Standard", ("IPAP", 14m), ("EPAP", 8m)))));

            // Each group is checked against its own settings.
            Assert.Equal(new[] { "IPAP_must_not_be_below_EPAP" },
                new DeviceRxDataValidator().Validate(Prescription(Cpap(), Settings("BiLevel", "Standard", ("IPAP", 8m), ("EPAP", 9m)))).Keys());

            // A yes/no setting stored as text is read as its value.
            Assert.Equal(new[] { "Ramp_time_is_required_when_ramp_is_on" },
                new DeviceRxDataValidator().Validate(Prescription(Settings("CPAP", "Standard", ("Pressure", 10m), ("Ramp", 0), ("RampEnabled", "true")))).Keys());
        }

        [Theory]
        [InlineData("Pressure", 10.3, "Pressure_must_be_in_steps_of_0.5_cmH2O")]
        [InlineData("Pressure", 21.0, "Pressure_must_be_4_to_20_cmH2O")]
        [InlineData("Ramp", 12, "Ramp_time_must_be_in_steps_of_5_minutes")]
        [InlineData("Ramp", 0, "Ramp_time_is_required_when_ramp_is_on")]
        [InlineData("HumidifierMode", "Auto", "Humidifier_mode_must_be_Off,_Fixed_or_Adaptive")]
        [InlineData("Note", "A note far longer than forty characters in all", "Note_must_not_exceed_40_characters")]
        [InlineData("Pressure", null, "Pressure_setting_is_required")]
        public void DeviceRxDataRuleFailureGivesItsMessageAsKey(string setting, object value, string expectedKey)
        {
            Dictionary<string, DeviceRxSetting> settings = Cpap();
            // A null value means the setting is removed altogether, which is expected to give the
            // required-setting key.
            if (value == null)
            {
                settings.Remove(setting);
            }
            else
            {
                // Attribute arguments can't be decimal, so doubles from InlineData become decimal
                // to match what Cpap stores; 10.3 then misses the 0.5 step and 21.0 goes past 20.
                settings[setting].CurrentValue = value is double number ? (decimal)number : value;
            }

            Assert.Equal(new[] { expectedKey }, new DeviceRxDataValidator().Validate(Prescription(settings)).Keys());
        }

        [Fact]
        public void DeviceRxDataNeedsADeviceItsModesAndSettings()
        {
            var noDevice = Prescription(Cpap());
            noDevice.Device = "";
            Assert.Equal(new[] { "NoDevice" }, new DeviceRxDataValidator().Validate(noDevice).Keys());
            Assert.Equal(new[] { "NoSettings" }, new DeviceRxDataValidator().Validate(Prescription()).Keys());
            // APAP is not an accepted mode, and the next line shows Trial is not accepted for
            // CPAP.
            Assert.Equal(new[] { "InvalidDeviceTherapyMode" }, new DeviceRxDataValidator().Validate(Prescription(Settings("APAP", "Standard"))).Keys());
            Assert.Equal(new[] { "InvalidDeviceModeAttribute" }, new DeviceRxDataValidator().Validate(Prescription(Settings("CPAP", "Trial"))).Keys());

            var otherCircuit = Prescription(Cpap());
            otherCircuit.CircuitType = "Pediatric";
            // A Pediatric circuit also gives InvalidDeviceModeAttribute, so the attribute check
            // takes the circuit type into account.
            Assert.Equal(new[] { "InvalidDeviceModeAttribute" }, new DeviceRxDataValidator().Validate(otherCircuit).Keys());
        }

        [Fact]
        public void DeviceRxDataNeedsTheSerialNumberTheDeviceRequires()
        {
            var prescription = Prescription(Cpap());
            prescription.Equipment.SerialNumber = "";
            string[] keys = new DeviceRxDataValidator().Validate(prescription).Keys();
            // An empty serial gives DeviceSerialNumberRequired first; any keys after it must all
            // be serial-format errors, however many there are.
            Assert.Equal("DeviceSerialNumberRequired", keys[0]);
            Assert.All(keys.Skip(1), key => Assert.Equal("SERIAL_NUMBER_VALIDATION_ERROR", key));

            prescription.Equipment.SerialNumber = "GP240315104220D7";
            // A serial that is present but fails its check code gives only the serial-format key.
            Assert.Equal(new[] { "SERIAL_NUMBER_VALIDATION_ERROR" }, new DeviceRxDataValidator().Validate(prescription).Keys());
        }

        [Fact]
        public void BiLevelTrialIsRefusedOnceUsedOrStarted()
        {
            var dataAccess = new InMemoryDataAccess();
            // The factory returns this one instance, so the statuses set below reach each
            // validator created after them.
            DIContext.Register("PatientDataAccess", args => dataAccess);
            DeviceRxData trial = Prescription(Settings("BiLevel", "Trial", ("IPAP", 14m), ("EPAP", 8m)));

            // With no status stored for patient 11, the trial is accepted.
            Assert.Empty(new DeviceRxDataValidator().Validate(trial));

            dataAccess.BiLevelTrialStatuses[11] = (false, DateTime.UtcNow.AddDays(20), true);
            // Both this status and the next, one with a date 20 days ahead and one with a date 20
            // days back, must lead to refusal.
            Assert.Equal(new[] { "Bi-level_trial_already_used_or_started" }, new DeviceRxDataValidator().Validate(trial).Keys());

            dataAccess.BiLevelTrialStatuses[11] = (true, DateTime.UtcNow.AddDays(-20), null);
            Assert.Equal(new[] { "Bi-level_trial_already_used_or_started" }, new DeviceRxDataValidator().Validate(trial).Keys());
        }

        [Fact]
        public void EDIDeviceRxDataReportsRuleFailuresAsPrescriptionErrors()
        {
            Assert.Empty(new EDIDeviceRxDataValidator().Validate(Prescription(Cpap(), Settings("BiLevel", "Standard", ("IPAP", 14m), ("EPAP", 8m)))));

            var results = new EDIDeviceRxDataValidator().Validate(Prescription(Cpap(), Settings("BiLevel", "Standard", ("IPAP", 30m), ("EPAP", 8.2m))));
            // IPAP 30 is above 25 and EPAP 8.2 is off the 0.5 step; both come back under the same
            // key, the range message before the step message.
            Assert.Equal(new[] { "PRESCRIPTION_VALIDATION_ERROR", "PRESCRIPTION_VALIDATION_ERROR" }, results.Keys());
            Assert.Equal(new[] { "IPAP must be 4 to 25 cmH2O", "Pressures must be in steps of 0.5 cmH2O" }, results.Select(result => result.Message));

            // An empty settings list gives a message here, where the other validator gives the
            // NoSettings key.
            Assert.Equal(new[] { "Prescription has no settings" }, new EDIDeviceRxDataValidator().Validate(Prescription()).Select(result => result.Message));

            // A yes/no setting stored as text is read as its value.
            Assert.Equal(new[] { "Ramp time is required when ramp is on" },
                new EDIDeviceRxDataValidator().Validate(Prescription(Settings("CPAP", "Standard", ("Pressure", 10m), ("Ramp", 0), ("RampEnabled", "true")))).Select(result => result.Message));
        }
    }
}
