/*
 * Tests the patient validator with required-field settings held in an InMemoryDataAccess. Each
 * test registers that store with DIContext under "AppConfigDataAccess" before validating. Require
 * writes the field list for company 5's patient entity. NewPatient builds a patient of that
 * company with a first and last name, a city and a home phone. The tests compare result keys in
 * order, including the patient's own rules, checks for missing parts, preferred-contact checks and
 * a required field the validator cannot check.
 */
using System;
using System.Collections.Generic;
using Encore.DataContainers;
using Encore.DataContainers.BusinessUnits;
using Encore.DataContainers.People;
using Encore.DataContainers.UserFields;
using Encore.DI;
using Encore.Exception;
using Encore.Stubs.DataAccess;
using Xunit;

namespace Encore.BL.Validation.Tests
{
    public class PatientTests
    {
        private const int CompanyId = 5;
        /// <summary>
        /// xUnit creates a new class instance for each test, so each test registers and fills a
        /// fresh store.
        /// </summary>
        private readonly InMemoryDataAccess _dataAccess = new InMemoryDataAccess();

        public PatientTests()
        {
            DIContext.Register("AppConfigDataAccess", args => _dataAccess);
        }

        private void Require(params SystemFieldDefinitionID[] fields)
        {
            // Fax is always listed as not required, so the settings hold an optional entry
            // alongside the required ones.
            var definitions = new List<SystemFieldDefinition> { new SystemFieldDefinition { DefinitionID = SystemFieldDefinitionID.Fax, IsRequired = false } };
            foreach (SystemFieldDefinitionID field in fields)
            {
                definitions.Add(new SystemFieldDefinition { DefinitionID = field, IsRequired = true });
            }

            // Assigning replaces the whole list for the key, so a second call to Require drops the
            // fields from the first.
            _dataAccess.SystemFieldDefinitions[(CompanyId, UserFieldDefinitionEntity.Patient)] = definitions;
        }

        private static Patient NewPatient()
        {
            var person = new PersonData { OfficeId = 1, FirstName = "Grace", LastName = "Hopper" };
            person.Address.City = "Arlington";
            person.ContactMethods.Add(new ContactMethodData { Type = ContactMethodTypes.HomePhone, ContactMethodValue = "555-0100" });
            return new Patient { AssociatedPerson = person, DmeOffice = new OfficeDetail { ParentCompany = new Company { Id = CompanyId } } };
        }

        [Fact]
        public void RequiredSystemFieldsLeftBlankAreReported()
        {
            // City and HomePhone are filled in by NewPatient. GenderID is left at its default and
            // still passes.
            Require(SystemFieldDefinitionID.City, SystemFieldDefinitionID.HomePhone, SystemFieldDefinitionID.GenderID);
            Assert.Empty(new EAPatientValidator().Validate(NewPatient()));

            Require(SystemFieldDefinitionID.Street1, SystemFieldDefinitionID.City, SystemFieldDefinitionID.Email, SystemFieldDefinitionID.DOB,
                SystemFieldDefinitionID.SleepLab, SystemFieldDefinitionID.PCP, SystemFieldDefinitionID.MiddleName, SystemFieldDefinitionID.PatientCompanyId);
            Patient patient = NewPatient();
            // A city made only of spaces counts as blank.
            patient.AssociatedPerson.Address.City = "  ";
            // The keys follow the order in which the fields were passed to Require.
            Assert.Equal(new[] { "PatientVR_Street1Required", "PatientVR_CityRequired", "PatientVR_EmailRequired", "PatientVR_DOBRequired",
                    "PatientVR_SleepLabRequired", "PatientVR_PCPRequired", "PatientVR_MiddleNameRequired", "PatientVR_PatientCompanyIdRequired" },
                new EAPatientValidator().Validate(patient).Keys());
        }

        [Fact]
        public void MissingPartsAreReportedOnceAndThePatientsOwnRulesComeFirst()
        {
            Require(SystemFieldDefinitionID.Street1, SystemFieldDefinitionID.City, SystemFieldDefinitionID.Email, SystemFieldDefinitionID.Fax);
            Patient patient = NewPatient();
            patient.AssociatedPerson.FirstName = "";
            // Street1, City, Email and Fax are all required, but with no address and no contacts
            // only one key is reported for each missing part. The person's own first-name rule is
            // reported before them.
            patient.AssociatedPerson.Address = null;
            patient.AssociatedPerson.ContactMethods = null;
            Assert.Equal(new[] { "PersonDataVR_FirstNameInvalid", "PatientVR_NullAddress", "PatientVR_NullContact" }, new EAPatientValidator().Validate(patient).Keys());

            patient.AssociatedPerson = null;
            // Without a person, the single missing-person key replaces every other check.
            Assert.Equal(new[] { "PatientVR_NullAssociatedPerson" }, new EAPatientValidator().Validate(patient).Keys());
        }

        [Fact]
        public void PreferredContactMethodMustBeFilledIn()
        {
            // No field is required, so only preferred-contact rules can fail.
            Require();
            Patient patient = NewPatient();
            // Mobile phone as the preference passes with only a home phone on file. Email as the
            // preference fails without an email.
            patient.PreferredContactMethod = PreferredContactMethods.MobilePhone;
            Assert.Empty(new EAPatientValidator().Validate(patient));

            patient.PreferredContactMethod = PreferredContactMethods.Email;
            Assert.Equal(new[] { "PatientVR_EmailRequired_PreferredContact" }, new EAPatientValidator().Validate(patient).Keys());

            patient.AssociatedPerson.ContactMethods.Clear();
            patient.PreferredContactMethod = PreferredContactMethods.HomePhone;
            patient.DmeOffice = null;
            // With no office and no contacts, the office key comes first and the preferred-contact
            // check still runs.
            Assert.Equal(new[] { "PatientVR_NullPatientOffice", "PatientVR_HomePhoneRequired_PreferredContact" }, new EAPatientValidator().Validate(patient).Keys());
        }

        [Fact]
        public void PatientNeedsAnOfficeWithACompany()
        {
            Assert.Equal(new[] { "PatientVR_NullPatient" }, new EAPatientValidator().Validate(null).Keys());

            Patient patient = NewPatient();
            patient.DmeOffice.ParentCompany.Id = 0;
            // A company id of 0 and a missing company both give the validator's public
            // missing-company key.
            Assert.Equal(new[] { EAPatientValidator.PATIENT_COMPANY_MISSING_KEY }, new EAPatientValidator().Validate(patient).Keys());
            patient.DmeOffice.ParentCompany = null;
            Assert.Equal(new[] { EAPatientValidator.PATIENT_COMPANY_MISSING_KEY }, new EAPatientValidator().Validate(patient).Keys());
        }

        [Fact]
        public void RequiredFieldWithoutACheckStopsTheValidation()
        {
            Require((SystemFieldDefinitionID)999);
            // A required field the validator has no check for makes it throw instead of returning
            // a result.
            Assert.Throws<EncoreNetException>(() => new EAPatientValidator().Validate(NewPatient()));
        }
    }
}
