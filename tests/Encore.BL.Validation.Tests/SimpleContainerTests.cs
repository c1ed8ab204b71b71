/*
 * Tests the validators of plain data containers, each made with new and given one valid object and
 * one or more broken ones. Most assertions compare the ordered keys from the Keys helper, so they
 * pin both which rules fail and the order of the report. The entity-settings tests build lists
 * through Setting and ValidateSettings. They check inclusive ranges, defined choices, which
 * settings get checked at all, and a leak range that depends on a units setting at the same level.
 */
using System;
using System.Linq;
using Encore.DataContainers;
using Encore.DataContainers.Communications;
using Encore.DataContainers.CustomQuestionnaire;
using Encore.DataContainers.Entity;
using Encore.DataContainers.People;
using Encore.DataContainers.Prescription;
using Xunit;

namespace Encore.BL.Validation.Tests
{
    public class SimpleContainerTests
    {
        /// <summary>
        /// Read once as today's UTC date at midnight, so every date case in the class works from
        /// the same base.
        /// </summary>
        private static readonly DateTime Today = DateTime.UtcNow.Date;

        [Fact]
        public void PatientGroupNeedsAName()
        {
            Assert.Empty(new PatientGroupValidator().Validate(new PatientGroup { Name = "Night shift" }));
            // A name of one space fails, so a blank name counts as missing.
            Assert.Equal(new[] { "PatientGroupVR_GroupNameRequired" }, new PatientGroupValidator().Validate(new PatientGroup { Name = " " }).Keys());
        }

        [Fact]
        public void ContactTypeNeedsADescription()
        {
            Assert.Empty(new ContactTypeValidator().Validate(new ContactTypeData { Description = "Phone call" }));
            // A type with no description set fails.
            Assert.Equal(new[] { "ContactTypeVR_TypeDescriptionRequired" }, new ContactTypeValidator().Validate(new ContactTypeData()).Keys());
        }

        [Fact]
        public void ContactReasonNeedsADescription()
        {
            Assert.Empty(new ContactReasonValidator().Validate(new ContactReasonData { Description = "Follow-up" }));
            Assert.Equal(new[] { "ContactReasonVR_ContactReasonDescriptionRequired" }, new ContactReasonValidator().Validate(new ContactReasonData()).Keys());
        }

        [Fact]
        public void EquipmentNeedsADescription()
        {
            Assert.Empty(new EquipmentValidator().Validate(new EquipmentData { Description = "Full face mask" }));
            Assert.Equal(new[] { "EquipmentVR_EquipmentDescriptionRequired" }, new EquipmentValidator().Validate(new EquipmentData()).Keys());
        }

        [Fact]
        public void ContactMethodValueIsAtMost50Characters()
        {
            Assert.Empty(new ContactMethodValidator().Validate(new ContactMethodData { ContactMethodValue = new string('5', 50) }));
            // Fifty characters is the limit: 50 passes and 51 gives the key, spelled as it stands.
            Assert.Equal(new[] { "ContactMethodVR_ContactMethodValueToLong" },
                new ContactMethodValidator().Validate(new ContactMethodData { ContactMethodValue = new string('5', 51) }).Keys());
        }

        [Fact]
        public void ContactMethodsReportEachTooLongValue()
        {
            var methods = new ContactMethodsData
            {
                new ContactMethodData { ContactMethodValue = "555-0100" },
                new ContactMethodData { ContactMethodValue = new string('a', 51) },
                new ContactMethodData { ContactMethodValue = new string('b', 60) },
            };

            // The 51- and 60-character values each give a result, so the collection reports item
            // by item; only this key is counted.
            Assert.Equal(2, new ContactMethodsValidator().Validate(methods).Count(r => r.Key == "ContactMethodVR_ContactMethodValueToLong"));
            // An empty collection gives no results.
            Assert.Empty(new ContactMethodsValidator().Validate(new ContactMethodsData()));
        }

        [Fact]
        public void ContactNeedsAPastDateATypeAndAReason()
        {
            var contact = new ContactData { InteractionTime = Today, Type = new ContactTypeData { ID = 1 }, Reason = new ContactReasonData { ID = 2 } };
            Assert.Empty(new ContactValidator().Validate(contact));

            var future = new ContactData { InteractionTime = Today.AddDays(3) };
            // A future date gives the interaction key and then the contact key, and the unset type
            // and reason each add one after them.
            Assert.Equal(new[] { "InteractionVR_DateOutOfRange", "ContactVR_ContactDateOutOfRange", "ContactVR_ContactTypeRequired", "ContactVR_ContactReasonRequired" },
                new ContactValidator().Validate(future).Keys());
        }

        [Fact]
        public void InteractionDateLiesBetween1900AndTomorrowUtc()
        {
            Assert.Empty(new InteractionValidator().Validate(new InteractionData { InteractionTime = Today }));
            // 1900-01-01 is accepted and the day before it fails below.
            Assert.Empty(new InteractionValidator().Validate(new InteractionData { InteractionTime = new DateTime(1900, 1, 1) }));
            // Two days after today's UTC date is out of range.
            Assert.Equal(new[] { "InteractionVR_DateOutOfRange" }, new InteractionValidator().Validate(new InteractionData { InteractionTime = Today.AddDays(2) }).Keys());
            Assert.Equal(new[] { "InteractionVR_DateOutOfRange" }, new InteractionValidator().Validate(new InteractionData { InteractionTime = new DateTime(1899, 12, 31) }).Keys());
        }

        [Fact]
        public void QuestionNeedsAPositiveNumberAndANonNegativeAnswer()
        {
            Assert.Empty(new QuestionValidator().Validate(new Question { QuestionNumber = 1, Answer = 0 }));
            // Number 0 and answer -1 each fail, number key first; number 1 with answer 0 passed
            // above, so 0 is an allowed answer.
            Assert.Equal(new[] { "QuestionVR_InvalidQuestionNumber", "QuestionVR_InvalidQuestionAnswer" },
                new QuestionValidator().Validate(new Question { QuestionNumber = 0, Answer = -1 }).Keys());
        }

        [Fact]
        public void NoteIsNotNullWithText1To1000Characters()
        {
            Assert.Empty(new NoteValidator().Validate(new Note { Text = new string('n', 1000) }));
            // A null note gives an invalid result rather than an exception; only IsValid is
            // checked.
            Assert.False(new NoteValidator().Validate(null).IsValid);
            // A note with no text set fails, and 1001 characters fail where 1000 pass.
            Assert.Equal(new[] { "NoteDataVR_NoteTextInvalid" }, new NoteValidator().Validate(new Note()).Keys());
            Assert.Equal(new[] { "NoteDataVR_NoteTextInvalid" }, new NoteValidator().Validate(new Note { Text = new string('n', 1001) }).Keys());
        }

        [Fact]
        public void ReminderIsNotNullWithTextAndADueDateFromToday()
        {
            // The due date is given in local time through DateTime.Now, unlike the UTC dates
            // elsewhere in this class; now passes and yesterday fails below.
            Assert.Empty(new ReminderValidator().Validate(new Reminder { ReminderText = "Call back", DueDate = DateTime.Now }));
            // A null reminder gives exactly one result.
            Assert.Equal(1, new ReminderValidator().Validate(null).Count);
            // Text of 101 characters fails, and so does a due date one day back, text key first.
            Assert.Equal(new[] { "ReminderDataVR_ReminderTextInvalid", "ReminderDataVR_ReminderDueDateInvalid" },
                new ReminderValidator().Validate(new Reminder { ReminderText = new string('r', 101), DueDate = DateTime.Now.AddDays(-1) }).Keys());
        }

        [Fact]
        public void PersonNeedsAnOfficeAndNamesWithinTheirLengths()
        {
            var person = new PersonData { OfficeId = 3, FirstName = "Ada", LastName = "Lovelace", Title = "Dr", MiddleName = " " };
            // A whitespace middle name passes, so the middle name is optional.
            Assert.Empty(new PersonValidator().Validate(person));

            var bad = new PersonData { Title = new string('t', 51), MiddleName = new string('m', 51), FirstName = " ", LastName = new string('l', 51) };
            // OfficeId stays at its default and fails first; then the 51-character title, middle
            // name and last name and the whitespace first name fail, in field order.
            Assert.Equal(new[] { "PersonDataVR_OfficeIDInvalid", "PersonDataVR_TitleInvalid", "PersonDataVR_MiddleNameInvalid", "PersonDataVR_FirstNameInvalid", "PersonDataVR_LastNameInvalid" },
                new PersonValidator().Validate(bad).Keys());
        }

        [Fact]
        public void AddressFieldsStayWithinTheirTrimmedLengths()
        {
            var address = new AddressData { Street1 = new string('s', 100) + "  ", City = new string('c', 100), State = new string('t', 50), Country = new string('o', 50), PostalCode = new string('p', 25) };
            // Street1 is 100 characters plus two spaces and passes, so lengths are measured after
            // trimming; the other fields sit exactly at their limits of 100, 50, 50 and 25.
            Assert.Empty(new AddressValidator().Validate(address));

            // Street 2 is optional: an address without one is valid.
            address.Street2 = null;
            Assert.Empty(new AddressValidator().Validate(address));

            var bad = new AddressData { Street1 = new string('s', 101), Street2 = new string('s', 101), City = new string('c', 101), State = new string('t', 51), Country = new string('o', 51), PostalCode = new string('p', 26) };
            // Each field one character over its limit gives its own key, in field order.
            Assert.Equal(new[] { "AddressVR_InvalidStreet1", "AddressVR_InvalidStreet2", "AddressVR_InvalidCity", "AddressVR_InvalidState", "AddressVR_InvalidCountry", "AddressVR_InvalidPostalCode" },
                new AddressValidator().Validate(bad).Keys());
        }

        [Fact]
        public void BackupSettingsCheckTheScheduleOnlyWhenItIsOn()
        {
            var weekly = new BackupSettingsData { CompanyId = 1, EnableScheduleBackup = true, BackupReoccurance = BackupReoccurance.Weekly, BackupWeekday = BackupWeekday.Friday };
            // A weekly schedule on Friday for company 1 passes.
            Assert.Empty(new BackupSettingsDataValidator().Validate(weekly));

            weekly.BackupWeekday = (BackupWeekday)9;
            // With weekly recurrence, the undefined weekday 9 is reported.
            Assert.Equal(new[] { "BackupSettingsVR_InvalidBackupWeekday" }, new BackupSettingsDataValidator().Validate(weekly).Keys());

            var undefined = new BackupSettingsData { CompanyId = 0, EnableScheduleBackup = true, BackupReoccurance = (BackupReoccurance)9, BackupWeekday = (BackupWeekday)9 };
            // Company 0 fails, and with an undefined recurrence the weekday 9 is not reported, so
            // the weekday check depends on the recurrence.
            Assert.Equal(new[] { "BackupSettingsVR_InvalidCompanyId", "BackupSettingsVR_InvalidBackupReoccurance" }, new BackupSettingsDataValidator().Validate(undefined).Keys());

            undefined.EnableScheduleBackup = false;
            // With the schedule off, neither recurrence nor weekday gives a result; only the
            // company error remains.
            Assert.Equal(new[] { "BackupSettingsVR_InvalidCompanyId" }, new BackupSettingsDataValidator().Validate(undefined).Keys());
        }

        [Fact]
        public void CustomQuestionResponseIsRequiredWhenSetAndFitsItsType()
        {
            // A required text question with a whitespace response counts as unanswered.
            Assert.Equal(new[] { CustomQuestionValidator.QUESTION_RESPONSE_REQUIRED_KEY },
                new CustomQuestionValidator().Validate(new CustomQuestion { Type = CustomQuestionType.Text, Required = true, Response = "  " }).Keys());
            // A blank response to an optional numeric question passes with no type error.
            Assert.Empty(new CustomQuestionValidator().Validate(new CustomQuestion { Type = CustomQuestionType.Numeric, Response = " " }));
        }

        [Theory]
        [InlineData(CustomQuestionType.Boolean, "TRUE", null)]
        [InlineData(CustomQuestionType.Boolean, "yes", CustomQuestionValidator.QUESTION_DATATYPE_INVALID_KEY)]
        [InlineData(CustomQuestionType.Date, "2020-01-15", null)]
        [InlineData(CustomQuestionType.Date, "not a date", CustomQuestionValidator.QUESTION_DATATYPE_INVALID_KEY)]
        [InlineData(CustomQuestionType.Numeric, "-12.5", null)]
        [InlineData(CustomQuestionType.Numeric, "twelve", CustomQuestionValidator.QUESTION_DATATYPE_INVALID_KEY)]
        [InlineData((CustomQuestionType)99, "anything", CustomQuestionValidator.QUESTION_DATATYPE_INVALID_KEY)]
        public void CustomQuestionResponseMatchesItsType(CustomQuestionType type, string response, string expectedKey)
        {
            var keys = new CustomQuestionValidator().Validate(new CustomQuestion { Type = type, Response = response }).Keys();
            // A null expected key means no results at all; "TRUE" passes as a boolean while "yes"
            // fails, and type 99, outside the enum, fails whatever the response.
            Assert.Equal(expectedKey == null ? new string[0] : new[] { expectedKey }, keys);
        }

        [Fact]
        public void CustomQuestionTextIsAtMost1000TrimmedCharacters()
        {
            // 1000 characters wrapped in spaces pass, so the limit applies to the trimmed text.
            Assert.Empty(new CustomQuestionValidator().Validate(new CustomQuestion { Type = CustomQuestionType.Text, Response = " " + new string('x', 1000) + " " }));
            Assert.Equal(new[] { CustomQuestionValidator.QUESTION_DATATYPE_INVALID_RESPONSE_LENGTH_KEY },
                new CustomQuestionValidator().Validate(new CustomQuestion { Type = CustomQuestionType.Text, Response = new string('x', 1001) }).Keys());
        }

        private static EntitySetting Setting(EntitySettingDefinitionId id, object value, int level = 1)
        {
            // Each setting is new and at level 1 unless the caller changes it, which puts it under
            // the validator's checks.
            return new EntitySetting { Definition = new EntitySettingDefinition(id), Value = value, Level = level, IsNew = true };
        }

        private static string[] ValidateSettings(params EntitySetting[] settings)
        {
            var list = new EntitySettings();
            list.AddRange(settings);
            return new EntitySettingsValidator().Validate(list).Keys();
        }

        [Fact]
        public void EntitySettingsCheckOnlyNewOrChangedSettings()
        {
            // A new BackupInterval of 13 fails.
            Assert.Equal(new[] { "EntitySettingsVR_InvalidBackupInterval" }, ValidateSettings(Setting(EntitySettingDefinitionId.BackupInterval, 13)));

            var stored = Setting(EntitySettingDefinitionId.BackupInterval, 13);
            stored.IsNew = false;
            // The same value, stored and neither new nor modified, is skipped; marking it modified
            // brings back one result.
            Assert.Empty(ValidateSettings(stored));
            stored.WasModified = true;
            Assert.Single(ValidateSettings(stored));

            // RMotorRunHrs at -5 gives nothing, so not every setting has a range.
            Assert.Empty(ValidateSettings(Setting(EntitySettingDefinitionId.RMotorRunHrs, -5)));
            // A null list gives no results rather than an error.
            Assert.Empty(new EntitySettingsValidator().Validate(null));
        }

        [Theory]
        [InlineData(EntitySettingDefinitionId.PredominantIAFEasyBreathe, 1, 100)]
        [InlineData(EntitySettingDefinitionId.HypopneaEasyBreathe, 1, 180)]
        [InlineData(EntitySettingDefinitionId.Passover100UsageEasyBreathe, 1, 60)]
        [InlineData(EntitySettingDefinitionId.CompliantDaysEasyBreathe, 1, 30)]
        [InlineData(EntitySettingDefinitionId.TotalPressureRangeHigh, 1, 99)]
        [InlineData(EntitySettingDefinitionId.NumberOfSummaryGraphDays, 1, 12)]
        [InlineData(EntitySettingDefinitionId.ModelID, 0, 100)]
        [InlineData(EntitySettingDefinitionId.MachineAutoOffThresholdEasyBreathe, 50, 2000)]
        [InlineData(EntitySettingDefinitionId.FilterDaysEasyBreathe, 1, int.MaxValue)]
        [InlineData(EntitySettingDefinitionId.PrintHeaderEasyBreathe, 0, int.MaxValue)]
        public void EntitySettingRangesAreInclusive(EntitySettingDefinitionId id, int lowest, int highest)
        {
            // The key is the prefix plus the enum member's name. For example,
            // EntitySettingsVR_InvalidCompliantDaysEasyBreathe goes with a range of 1 to 30, which
            // accepts 1 and 30 and rejects 0 and 31.
            string key = "EntitySettingsVR_Invalid" + id;
            Assert.Empty(ValidateSettings(Setting(id, lowest), Setting(id, highest)));
            Assert.Equal(new[] { key }, ValidateSettings(Setting(id, lowest - 1)));
            // At int.MaxValue, adding one would wrap round to int.MinValue, so the upper step is
            // left out for those rows.
            if (highest < int.MaxValue)
            {
                Assert.Equal(new[] { key }, ValidateSettings(Setting(id, highest + 1)));
            }
        }

        [Fact]
        public void EntitySettingChoicesMustBeDefined()
        {
            // UnitsOfPressure takes the int of a defined member, and Language accepts the text
            // "1".
            Assert.Empty(ValidateSettings(Setting(EntitySettingDefinitionId.UnitsOfPressure, (int)UnitOfPressure.HectoPascals), Setting(EntitySettingDefinitionId.Language, "1")));
            // Units 0 and language 42 each fail, reported in the order the settings were given.
            Assert.Equal(new[] { "EntitySettingsVR_InvalidUnitsOfPressure", "EntitySettingsVR_InvalidLanguage" },
                ValidateSettings(Setting(EntitySettingDefinitionId.UnitsOfPressure, 0), Setting(EntitySettingDefinitionId.Language, 42)));
        }

        [Fact]
        public void AverageLargeLeakRangeFollowsTheLeakUnitsAtItsLevel()
        {
            var leak = EntitySettingDefinitionId.AverageLargeLeakEasyBreathe;
            var units = EntitySettingDefinitionId.NotificationFlagLeakUnits;

            // Units 0 are litres per minute: 30 to 300.
            Assert.Equal(new[] { "ComplianceSettingsVR_InvalidAverageLeakLPM" }, ValidateSettings(Setting(leak, 20), Setting(units, 0)));
            Assert.Empty(ValidateSettings(Setting(leak, 300), Setting(units, 0)));
            // Other units are a percentage: 0 to 100.
            Assert.Equal(new[] { "ComplianceSettingsVR_InvalidAverageLeakPct" }, ValidateSettings(Setting(leak, 150), Setting(units, 1)));
            Assert.Empty(ValidateSettings(Setting(leak, 20), Setting(units, 1)));
            // Units at another level do not count: 0 to 300.
            Assert.Empty(ValidateSettings(Setting(leak, 150), Setting(units, 1, level: 2)));
            // Without units at its own level the upper limit is 300, and the error uses the
            // litres-per-minute key.
            Assert.Equal(new[] { "ComplianceSettingsVR_InvalidAverageLeakLPM" }, ValidateSettings(Setting(leak, 301), Setting(units, 1, level: 2)));
        }
    }
}
