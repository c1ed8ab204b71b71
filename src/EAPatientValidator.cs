/*
 * Checks a Patient for missing data and gathers every problem into one ValidationResults instead
 * of stopping at the first. Validate first merges the patient's own validation results. It then
 * requires an office whose parent company has a positive id, loads that company's system field
 * definitions for the Patient entity through the DI container, and calls a matching private check
 * for each definition marked required. Each check appends a result whose key and message are built
 * from the field's enum name. The null helpers add the person, address or contact message at most
 * once per run, and a preferred-contact check always runs last for a non-null patient.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Encore.BL.Validation.Interface;
using Encore.DAL.Interface;
using Encore.DataContainers;
using Encore.DataContainers.People;
using Encore.DataContainers.UserFields;
using Encore.DI;
using Encore.Exception;
using Encore.Logger;

namespace Encore.BL.Validation
{
    /// <summary>
    /// Holds no instance fields, only constants. Every call to Validate builds its own
    /// ValidationResults and passes it down to the private checks, so nothing carries over from one
    /// call to the next.
    /// </summary>
    public class EAPatientValidator : IPatientValidator
    {
        /// <summary>
        /// Each key below is passed as both the key and the tag of its result, so callers can match
        /// on it. The office and company results also decide whether the system field definitions
        /// are checked at all.
        /// </summary>
        public const string PATIENT_COMPANY_MISSING_MESSAGE = "Patient's Company ID is required for validation. Cannot validate System Field Definitions.";
        public const string PATIENT_COMPANY_MISSING_KEY = "PatientVR_CompanyIDRequired";
        public const string PATIENT_OFFICE_NULL_KEY = "PatientVR_NullPatientOffice";
        public const string PATIENT_OFFICE_NULL_MESSAGE = "Patient's Office is required for validation. Cannot validate System Field Definitions.";
        /// <summary>
        /// The person, address and contact keys are what the null helpers search for among the
        /// results already gathered. That search keeps each of these three messages to one entry
        /// per call.
        /// </summary>
        public const string PERSON_NULL_KEY = "PatientVR_NullAssociatedPerson";
        public const string PERSON_NULL_MESSAGE = "Patient's personal information is Null.";
        public const string ADDRESS_NULL_KEY = "PatientVR_NullAddress";
        public const string ADDRESS_NULL_MESSAGE = "Patient's address is Null.";
        public const string CONTACTDATA_NULL_KEY = "PatientVR_NullContact";
        public const string CONTACTDATA_NULL_MESSAGE = "Patient's contact information is Null.";

        [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters",
            Justification =
                "The globalization of the validation messages currently happens in EA client. All other validators are not implementing globalization in Core either.")]
        public override ValidationResults Validate(Patient obj)
        {
            // This single collection is shared by every check below. Each helper appends to it
            // instead of returning results of its own, so the order of results follows the order
            // of the calls.
            var validationResults = new ValidationResults();

            if (obj == null)
            {
                // A null patient yields only this result and skips every other check, because each
                // of them dereferences the patient.
                validationResults.AddResult(new ValidationResult("Null Patient cannot be validated.", obj, "PatientVR_NullPatient", "PatientVR_NullPatient", null));
            }
            else
            {
                // Results from the patient's own Validate come first in the returned collection.
                // Nothing below removes or replaces them; later checks only append.
                validationResults.AddAllResults(obj.Validate());

                // Without an office there is no company to read definitions for, so this records
                // one result and skips the definition loop. The preferred-contact check further
                // down still runs.
                if (obj.DmeOffice == null)
                {
                    validationResults.AddResult(new ValidationResult(PATIENT_OFFICE_NULL_MESSAGE, obj.DmeOffice, PATIENT_OFFICE_NULL_KEY, PATIENT_OFFICE_NULL_KEY, null));
                }
                else if (obj.DmeOffice.ParentCompany == null || obj.DmeOffice.ParentCompany.Id <= 0)
                {
                    // The target of this result is the parent company itself, which is null when
                    // the first half of the condition matched.
                    validationResults.AddResult(new ValidationResult(PATIENT_COMPANY_MISSING_MESSAGE, obj.DmeOffice.ParentCompany, PATIENT_COMPANY_MISSING_KEY, PATIENT_COMPANY_MISSING_KEY, null));
                }
                else
                {
                    // The data access object is fetched from the DI container by name on every
                    // call. If the container returns an object of another type, the cast throws
                    // instead of adding a validation result.
                    var appConfigDataAccess = (IAppConfigDataAccess)DIContext.GetObject("AppConfigDataAccess");

                    // Which fields are required is configuration data for this company and the
                    // Patient entity, not something fixed in this class. An empty list means only
                    // the patient's own validation and the preferred-contact check apply.
                    IList<SystemFieldDefinition> systemFieldDefinitions = appConfigDataAccess.GetSystemFieldDefinitions(obj.DmeOffice.ParentCompany.Id, UserFieldDefinitionEntity.Patient);

                    // The same field appearing twice in the list runs its check twice. For a
                    // missing field this adds two results with the same key, unless a shared null
                    // helper stopped the second one.
                    foreach (SystemFieldDefinition fieldDefinition in systemFieldDefinitions)
                    {
                        // Definitions not marked required are skipped entirely; this class never
                        // checks optional fields.
                        if (fieldDefinition.IsRequired)
                        {
                            switch (fieldDefinition.DefinitionID)
                            {
                                // These three field ids are accepted even when marked required:
                                // their cases do nothing, so no result is ever added for them.
                                case SystemFieldDefinitionID.DrFacilityID:
                                    break;
                                case SystemFieldDefinitionID.GenderID:
                                    break;
                                case SystemFieldDefinitionID.LiveDate:
                                    break;
                                case SystemFieldDefinitionID.Street1:
                                    // Street1, Street2, City, State and PostalCode all go through
                                    // the person and address null helpers before reading the
                                    // field.
                                    ValidateStreet1(obj, validationResults);
                                    break;
                                case SystemFieldDefinitionID.Street2:
                                    ValidateStreet2(obj, validationResults);
                                    break;
                                case SystemFieldDefinitionID.AltPhone:
                                    // The contact-method checks in this group need the person and
                                    // its contact methods collection to exist, and then look up
                                    // the one entry of the matching type.
                                    ValidateAlternatePhoneReq(obj, validationResults);
                                    break;
                                case SystemFieldDefinitionID.BestContactTime:
                                    ValidateBestTimeToContactReq(obj, validationResults);
                                    break;
                                case SystemFieldDefinitionID.DOB:
                                    // Date of birth, comments, best contact time, government id,
                                    // sleep lab, sleep doctor and PCP are read straight from the
                                    // patient, so they never add a person, address or contact null
                                    // result.
                                    ValidateDateOfBirthRequired(obj, validationResults);
                                    break;
                                case SystemFieldDefinitionID.City:
                                    ValidateCity(obj, validationResults);
                                    break;
                                case SystemFieldDefinitionID.PatientComments:
                                    ValidateCommentsRequired(obj, validationResults);
                                    break;
                                case SystemFieldDefinitionID.Email:
                                    ValidateEmailReq(obj, validationResults);
                                    break;
                                case SystemFieldDefinitionID.Fax:
                                    ValidateFaxReq(obj, validationResults);
                                    break;
                                case SystemFieldDefinitionID.HomePhone:
                                    ValidateHomePhoneReq(obj, validationResults);
                                    break;
                                case SystemFieldDefinitionID.MiddleName:
                                    ValidateMiddleNameReq(obj, validationResults);
                                    break;
                                case SystemFieldDefinitionID.PatientCompanyId:
                                    // The PatientCompanyId field id is checked against
                                    // CompanyPatientId, per the summary on
                                    // ValidateFacilityIDRequired.
                                    ValidateFacilityIDRequired(obj, validationResults);
                                    break;
                                case SystemFieldDefinitionID.PatientGovtRefId:
                                    ValidatePatientRefIDReq(obj, validationResults);
                                    break;
                                case SystemFieldDefinitionID.PCP:
                                    ValidatePCPReq(obj, validationResults);
                                    break;
                                case SystemFieldDefinitionID.PostalCode:
                                    ValidatePostalCode(obj, validationResults);
                                    break;
                                case SystemFieldDefinitionID.SleepDR:
                                    ValidateSleepDrReq(obj, validationResults);
                                    break;
                                case SystemFieldDefinitionID.SleepLab:
                                    ValidateSleepLabReq(obj, validationResults);
                                    break;
                                case SystemFieldDefinitionID.State:
                                    ValidateState(obj, validationResults);
                                    break;
                                case SystemFieldDefinitionID.WorkPhone:
                                    ValidateWorkPhoneReq(obj, validationResults);
                                    break;
                                // A required definition with any id not listed above throws here
                                // and ends the whole validation. The results gathered so far are
                                // never returned to the caller. A new field id made required in
                                // configuration therefore needs its own case here.
                                default:
                                    throw new EncoreNetException("Cannot validate System Field :" + fieldDefinition.DefinitionID);
                            }
                        }
                    }
                }

                // This runs whatever happened with the office and definitions above. Both the home
                // and the mobile preference lead to the same check, which looks up the HomePhone
                // contact entry.
                if (obj.PreferredContactMethod == PreferredContactMethods.HomePhone || obj.PreferredContactMethod == PreferredContactMethods.MobilePhone)
                {
                    ValidateHomePhoneReqPreferredContact(obj, validationResults);
                }
                else if (obj.PreferredContactMethod == PreferredContactMethods.Email)
                {
                    // The preferred-contact checks use keys ending in "_PreferredContact". If
                    // Email is both required and preferred and it is missing, the caller gets two
                    // results with different keys.
                    ValidateEmailReqPreferredContact(obj, validationResults);
                }
            }

            // The collection is returned whether or not it is empty. A patient with no problems
            // gets a result set with no entries, not null.
            return validationResults;
        }

        [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters",
            Justification =
                "The globalization of the validation messages currently happens in EA client. All other validators are not implementing globalization in Core either.", MessageId = "Microsoft.Practices.EnterpriseLibrary.Validation.ValidationResult.#ctor(System.String,System.Object,System.String,System.String,Microsoft.Practices.EnterpriseLibrary.Validation.Validator)")]
        private void ValidateStreet1(Patient obj, ValidationResults validationResults)
        {
            // The && stops evaluation once the person is null, so obj.AssociatedPerson.Address is
            // never read on a null person. The address is checked only after the person exists.
            if (!IsPersonNull(obj, validationResults) && !IsAddressNull(obj.AssociatedPerson.Address, validationResults))
            {
                // IsNullOrWhiteSpace counts null, "" and whitespace-only text as missing. For
                // example, "   " fails the check but " 12 Main St " passes.
                if (IsNullOrWhiteSpace(obj.AssociatedPerson.Address.Street1))
                {
                    // The key is built from the enum member name, e.g.
                    // "PatientVR_Street1Required". Renaming the enum member changes the key any
                    // caller matches on.
                    string key = "PatientVR_" + SystemFieldDefinitionID.Street1.ToString() + "Required";
                    string msg = (SystemFieldDefinitionID.Street1.ToString()) + " is a required field.";
                    // The target of the result is the offending value itself, which is null, empty
                    // or whitespace here.
                    validationResults.AddResult(new ValidationResult(msg, obj.AssociatedPerson.Address.Street1, key, key, null));
                }
            }
        }

        [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters",
            Justification =
                "The globalization of the validation messages currently happens in EA client. All other validators are not implementing globalization in Core either.", MessageId = "Microsoft.Practices.EnterpriseLibrary.Validation.ValidationResult.#ctor(System.String,System.Object,System.String,System.String,Microsoft.Practices.EnterpriseLibrary.Validation.Validator)")]
        private void ValidateStreet2(Patient obj, ValidationResults validationResults)
        {
            // Same chain as Street1: a null person or address adds its one shared result instead
            // of a Street2 result.
            if (!IsPersonNull(obj, validationResults) && !IsAddressNull(obj.AssociatedPerson.Address, validationResults))
            {
                if (IsNullOrWhiteSpace(obj.AssociatedPerson.Address.Street2))
                {
                    // For example, this gives the key "PatientVR_Street2Required" and the message
                    // "Street2 is a required field.".
                    string key = "PatientVR_" + SystemFieldDefinitionID.Street2.ToString() + "Required";
                    string msg = SystemFieldDefinitionID.Street2.ToString() + " is a required field.";
                    validationResults.AddResult(new ValidationResult(msg, obj.AssociatedPerson.Address.Street2, key, key, null));
                }
            }
        }

        [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters",
            Justification =
                "The globalization of the validation messages currently happens in EA client. All other validators are not implementing globalization in Core either.", MessageId = "Microsoft.Practices.EnterpriseLibrary.Validation.ValidationResult.#ctor(System.String,System.Object,System.String,System.String,Microsoft.Practices.EnterpriseLibrary.Validation.Validator)")]
        private void ValidateCity(Patient obj, ValidationResults validationResults)
        {
            // The city check follows the same person-then-address guard, so a patient missing its
            // address gets at most one address result even if City, State and PostalCode are all
            // required.
            if (!IsPersonNull(obj, validationResults) && !IsAddressNull(obj.AssociatedPerson.Address, validationResults))
            {
                if (IsNullOrWhiteSpace(obj.AssociatedPerson.Address.City))
                {
                    // For example, this builds the key "PatientVR_CityRequired" and the message
                    // "City is a required field.".
                    string key = "PatientVR_" + SystemFieldDefinitionID.City.ToString() + "Required";
                    string msg = SystemFieldDefinitionID.City.ToString() + " is a required field.";
                    validationResults.AddResult(new ValidationResult(msg, obj.AssociatedPerson.Address.City, key, key, null));
                }
            }
        }

        [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters",
            Justification =
                "The globalization of the validation messages currently happens in EA client. All other validators are not implementing globalization in Core either.", MessageId = "Microsoft.Practices.EnterpriseLibrary.Validation.ValidationResult.#ctor(System.String,System.Object,System.String,System.String,Microsoft.Practices.EnterpriseLibrary.Validation.Validator)")]
        private void ValidateState(Patient obj, ValidationResults validationResults)
        {
            // The state is validated only for presence; any non-blank text is accepted.
            if (!IsPersonNull(obj, validationResults) && !IsAddressNull(obj.AssociatedPerson.Address, validationResults))
            {
                if (IsNullOrWhiteSpace(obj.AssociatedPerson.Address.State))
                {
                    string key = "PatientVR_" + SystemFieldDefinitionID.State.ToString() + "Required";
                    string msg = SystemFieldDefinitionID.State.ToString() + " is a required field.";
                    validationResults.AddResult(new ValidationResult(msg, obj.AssociatedPerson.Address.State, key, key, null));
                }
            }
        }

        [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters",
            Justification =
                "The globalization of the validation messages currently happens in EA client. All other validators are not implementing globalization in Core either.", MessageId = "Microsoft.Practices.EnterpriseLibrary.Validation.ValidationResult.#ctor(System.String,System.Object,System.String,System.String,Microsoft.Practices.EnterpriseLibrary.Validation.Validator)")]
        private void ValidatePostalCode(Patient obj, ValidationResults validationResults)
        {
            // The postal code is validated only for presence; no format is checked.
            if (!IsPersonNull(obj, validationResults) && !IsAddressNull(obj.AssociatedPerson.Address, validationResults))
            {
                if (IsNullOrWhiteSpace(obj.AssociatedPerson.Address.PostalCode))
                {
                    string key = "PatientVR_" + SystemFieldDefinitionID.PostalCode.ToString() + "Required";
                    string msg = SystemFieldDefinitionID.PostalCode.ToString() + " is a required field.";
                    validationResults.AddResult(new ValidationResult(msg, obj.AssociatedPerson.Address.PostalCode, key, key, null));
                }
            }
        }

        [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters",
            Justification =
                "The globalization of the validation messages currently happens in EA client. All other validators are not implementing globalization in Core either.", MessageId = "Microsoft.Practices.EnterpriseLibrary.Validation.ValidationResult.#ctor(System.String,System.Object,System.String,System.String,Microsoft.Practices.EnterpriseLibrary.Validation.Validator)")]
        private void ValidateDateOfBirthRequired(Patient obj, ValidationResults validationResults)
        {
            // BirthDate is nullable, so the only failure is a missing value; any date held, past
            // or future, passes.
            if (!obj.BirthDate.HasValue)
            {
                string key = "PatientVR_" + SystemFieldDefinitionID.DOB.ToString() + "Required";
                string msg = SystemFieldDefinitionID.DOB.ToString() + " is a required field.";
                // The target is the empty nullable BirthDate, which boxes to null.
                validationResults.AddResult(new ValidationResult(msg, obj.BirthDate, key, key, null));
            }
        }

        [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters",
            Justification =
                "The globalization of the validation messages currently happens in EA client. All other validators are not implementing globalization in Core either.", MessageId = "Microsoft.Practices.EnterpriseLibrary.Validation.ValidationResult.#ctor(System.String,System.Object,System.String,System.String,Microsoft.Practices.EnterpriseLibrary.Validation.Validator)")]
        private void ValidateCommentsRequired(Patient obj, ValidationResults validationResults)
        {
            // Comments are read directly from the patient, so no person null result can come from
            // this check.
            if (IsNullOrWhiteSpace(obj.Comments))
            {
                string key = "PatientVR_" + SystemFieldDefinitionID.PatientComments.ToString() + "Required";
                string msg = SystemFieldDefinitionID.PatientComments.ToString() + " is a required field.";
                validationResults.AddResult(new ValidationResult(msg, obj.Comments, key, key, null));
            }
        }

        /// <summary>
        /// CompanyPatientId stores the Facility ID data, hence the code for required
        /// validation works on the CompanyPatientId.
        /// </summary>
        /// <param name="obj">Patient object which is to be validated.</param>
        /// <param name="validationResults">Object to update on the validation results</param>
        [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters",
            Justification =
                "The globalization of the validation messages currently happens in EA client. All other validators are not implementing globalization in Core either.", MessageId = "Microsoft.Practices.EnterpriseLibrary.Validation.ValidationResult.#ctor(System.String,System.Object,System.String,System.String,Microsoft.Practices.EnterpriseLibrary.Validation.Validator)")]
        private void ValidateFacilityIDRequired(Patient obj, ValidationResults validationResults)
        {
            // The value checked is CompanyPatientId, while the key and message use the
            // PatientCompanyId enum name, e.g. "PatientVR_PatientCompanyIdRequired".
            if (IsNullOrWhiteSpace(obj.CompanyPatientId))
            {
                string key = "PatientVR_" + SystemFieldDefinitionID.PatientCompanyId.ToString() + "Required";
                string msg = SystemFieldDefinitionID.PatientCompanyId.ToString() + " is a required field.";
                validationResults.AddResult(new ValidationResult(msg, obj.CompanyPatientId, key, key, null));
            }
        }

        [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters",
            Justification =
                "The globalization of the validation messages currently happens in EA client. All other validators are not implementing globalization in Core either.", MessageId = "Microsoft.Practices.EnterpriseLibrary.Validation.ValidationResult.#ctor(System.String,System.Object,System.String,System.String,Microsoft.Practices.EnterpriseLibrary.Validation.Validator)")]
        private void ValidateAlternatePhoneReq(Patient obj, ValidationResults validationResults)
        {
            // A null person or a null contact methods collection adds its shared result once and
            // skips the lookup below, which would otherwise dereference null.
            if (!IsPersonNull(obj, validationResults) && !IsContactNull(obj.AssociatedPerson.ContactMethods, validationResults))
            {
                // Get returns the entry for the requested type, or null when the patient has none;
                // the next condition treats both cases the same way.
                ContactMethodData contactMethod = obj.AssociatedPerson.ContactMethods.Get(ContactMethodTypes.AlternatePhone);

                // A missing entry and an entry whose value is blank both count as missing. For
                // example, an AlternatePhone entry holding " " fails.
                if (contactMethod == null || IsNullOrWhiteSpace(contactMethod.ContactMethodValue))
                {
                    string key = "PatientVR_" + SystemFieldDefinitionID.AltPhone.ToString() + "Required";
                    string msg = SystemFieldDefinitionID.AltPhone.ToString() + " is a required field.";
                    // The target is the contact method entry, which is null when no entry of this
                    // type exists.
                    validationResults.AddResult(new ValidationResult(msg, contactMethod, key, key, null));
                }
            }
        }

        [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters",
            Justification =
                "The globalization of the validation messages currently happens in EA client. All other validators are not implementing globalization in Core either.", MessageId = "Microsoft.Practices.EnterpriseLibrary.Validation.ValidationResult.#ctor(System.String,System.Object,System.String,System.String,Microsoft.Practices.EnterpriseLibrary.Validation.Validator)")]
        private void ValidateEmailReq(Patient obj, ValidationResults validationResults)
        {
            // The email check only looks for a non-blank value; it does not check the address
            // format.
            if (!IsPersonNull(obj, validationResults) && !IsContactNull(obj.AssociatedPerson.ContactMethods, validationResults))
            {
                ContactMethodData contactMethod = obj.AssociatedPerson.ContactMethods.Get(ContactMethodTypes.Email);

                // The same test as the other contact checks: a missing Email entry or a blank
                // value adds "PatientVR_EmailRequired".
                if (contactMethod == null || IsNullOrWhiteSpace(contactMethod.ContactMethodValue))
                {
                    string key = "PatientVR_" + SystemFieldDefinitionID.Email.ToString() + "Required";
                    string msg = SystemFieldDefinitionID.Email.ToString() + " is a required field.";
                    validationResults.AddResult(new ValidationResult(msg, contactMethod, key, key, null));
                }
            }
        }

        [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters",
            Justification =
                "The globalization of the validation messages currently happens in EA client. All other validators are not implementing globalization in Core either.", MessageId = "Microsoft.Practices.EnterpriseLibrary.Validation.ValidationResult.#ctor(System.String,System.Object,System.String,System.String,Microsoft.Practices.EnterpriseLibrary.Validation.Validator)")]
        private void ValidateEmailReqPreferredContact(Patient obj, ValidationResults validationResults)
        {
            // Called only from the preferred-contact branch of Validate, whether or not Email is
            // configured as required.
            if (!IsPersonNull(obj, validationResults) && !IsContactNull(obj.AssociatedPerson.ContactMethods, validationResults))
            {
                ContactMethodData contactMethod = obj.AssociatedPerson.ContactMethods.Get(ContactMethodTypes.Email);

                if (contactMethod == null || IsNullOrWhiteSpace(contactMethod.ContactMethodValue))
                {
                    // The "_PreferredContact" suffix keeps this key distinct from the plain
                    // required key. As a result, both can appear for one missing email, and the
                    // null helpers do not merge them.
                    string key = "PatientVR_" + SystemFieldDefinitionID.Email.ToString() + "Required_PreferredContact";
                    // The message matches the plain required check; only the key and tag tell the
                    // two cases apart.
                    string msg = SystemFieldDefinitionID.Email.ToString() + " is a required field.";
                    validationResults.AddResult(new ValidationResult(msg, contactMethod, key, key, null));
                }
            }
        }

        [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters",
            Justification =
                "The globalization of the validation messages currently happens in EA client. All other validators are not implementing globalization in Core either.", MessageId = "Microsoft.Practices.EnterpriseLibrary.Validation.ValidationResult.#ctor(System.String,System.Object,System.String,System.String,Microsoft.Practices.EnterpriseLibrary.Validation.Validator)")]
        private void ValidateFaxReq(Patient obj, ValidationResults validationResults)
        {
            // Same guard and lookup as the other contact checks, for the Fax entry.
            if (!IsPersonNull(obj, validationResults) && !IsContactNull(obj.AssociatedPerson.ContactMethods, validationResults))
            {
                ContactMethodData contactMethod = obj.AssociatedPerson.ContactMethods.Get(ContactMethodTypes.Fax);

                if (contactMethod == null || IsNullOrWhiteSpace(contactMethod.ContactMethodValue))
                {
                    string key = "PatientVR_" + SystemFieldDefinitionID.Fax.ToString() + "Required";
                    string msg = SystemFieldDefinitionID.Fax.ToString() + " is a required field.";
                    validationResults.AddResult(new ValidationResult(msg, contactMethod, key, key, null));
                }
            }
        }

        [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters",
            Justification =
                "The globalization of the validation messages currently happens in EA client. All other validators are not implementing globalization in Core either.", MessageId = "Microsoft.Practices.EnterpriseLibrary.Validation.ValidationResult.#ctor(System.String,System.Object,System.String,System.String,Microsoft.Practices.EnterpriseLibrary.Validation.Validator)")]
        private void ValidateHomePhoneReq(Patient obj, ValidationResults validationResults)
        {
            // Used when HomePhone is configured as required. The preferred-contact variant below
            // checks the same entry under a different key.
            if (!IsPersonNull(obj, validationResults) && !IsContactNull(obj.AssociatedPerson.ContactMethods, validationResults))
            {
                ContactMethodData contactMethod = obj.AssociatedPerson.ContactMethods.Get(ContactMethodTypes.HomePhone);

                if (contactMethod == null || IsNullOrWhiteSpace(contactMethod.ContactMethodValue))
                {
                    string key = "PatientVR_" + SystemFieldDefinitionID.HomePhone.ToString() + "Required";
                    string msg = SystemFieldDefinitionID.HomePhone.ToString() + " is a required field.";
                    validationResults.AddResult(new ValidationResult(msg, contactMethod, key, key, null));
                }
            }
        }

        [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters",
            Justification =
                "The globalization of the validation messages currently happens in EA client. All other validators are not implementing globalization in Core either.", MessageId = "Microsoft.Practices.EnterpriseLibrary.Validation.ValidationResult.#ctor(System.String,System.Object,System.String,System.String,Microsoft.Practices.EnterpriseLibrary.Validation.Validator)")]
        private void ValidateHomePhoneReqPreferredContact(Patient obj, ValidationResults validationResults)
        {
            // Called from Validate when the preferred contact method is home or mobile phone.
            // Either way, the HomePhone entry is the one looked up.
            if (!IsPersonNull(obj, validationResults) && !IsContactNull(obj.AssociatedPerson.ContactMethods, validationResults))
            {
                ContactMethodData contactMethod = obj.AssociatedPerson.ContactMethods.Get(ContactMethodTypes.HomePhone);

                if (contactMethod == null || IsNullOrWhiteSpace(contactMethod.ContactMethodValue))
                {
                    // For example, this produces "PatientVR_HomePhoneRequired_PreferredContact",
                    // distinct from "PatientVR_HomePhoneRequired", so both may be reported
                    // together.
                    string key = "PatientVR_" + SystemFieldDefinitionID.HomePhone.ToString() + "Required_PreferredContact";
                    string msg = SystemFieldDefinitionID.HomePhone.ToString() + " is a required field.";
                    validationResults.AddResult(new ValidationResult(msg, contactMethod, key, key, null));
                }
            }
        }

        [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters",
            Justification =
                "The globalization of the validation messages currently happens in EA client. All other validators are not implementing globalization in Core either.", MessageId = "Microsoft.Practices.EnterpriseLibrary.Validation.ValidationResult.#ctor(System.String,System.Object,System.String,System.String,Microsoft.Practices.EnterpriseLibrary.Validation.Validator)")]
        private void ValidateWorkPhoneReq(Patient obj, ValidationResults validationResults)
        {
            if (!IsPersonNull(obj, validationResults) && !IsContactNull(obj.AssociatedPerson.ContactMethods, validationResults))
            {
                // Same guard and lookup as the other contact checks, for the WorkPhone entry.
                ContactMethodData contactMethod = obj.AssociatedPerson.ContactMethods.Get(ContactMethodTypes.WorkPhone);

                if (contactMethod == null || IsNullOrWhiteSpace(contactMethod.ContactMethodValue))
                {
                    string key = "PatientVR_" + SystemFieldDefinitionID.WorkPhone.ToString() + "Required";
                    string msg = SystemFieldDefinitionID.WorkPhone.ToString() + " is a required field.";
                    validationResults.AddResult(new ValidationResult(msg, contactMethod, key, key, null));
                }
            }
        }

        [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters",
            Justification =
                "The globalization of the validation messages currently happens in EA client. All other validators are not implementing globalization in Core either.", MessageId = "Microsoft.Practices.EnterpriseLibrary.Validation.ValidationResult.#ctor(System.String,System.Object,System.String,System.String,Microsoft.Practices.EnterpriseLibrary.Validation.Validator)")]
        private void ValidateBestTimeToContactReq(Patient obj, ValidationResults validationResults)
        {
            // BestTimeToContact is free text on the patient, checked only for being blank.
            if (IsNullOrWhiteSpace(obj.BestTimeToContact))
            {
                string key = "PatientVR_" + SystemFieldDefinitionID.BestContactTime.ToString() + "Required";
                string msg = SystemFieldDefinitionID.BestContactTime.ToString() + " is a required field.";
                validationResults.AddResult(new ValidationResult(msg, obj.BestTimeToContact, key, key, null));
            }
        }

        [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters",
            Justification =
                "The globalization of the validation messages currently happens in EA client. All other validators are not implementing globalization in Core either.", MessageId = "Microsoft.Practices.EnterpriseLibrary.Validation.ValidationResult.#ctor(System.String,System.Object,System.String,System.String,Microsoft.Practices.EnterpriseLibrary.Validation.Validator)")]
        private void ValidateSleepLabReq(Patient obj, ValidationResults validationResults)
        {
            // A sleep lab counts as missing when it is null or its Id is 0 or less. An unsaved lab
            // object with Id 0 fails just like no lab at all.
            if (obj.SleepLab == null || obj.SleepLab.Id <= 0)
            {
                string key = "PatientVR_" + SystemFieldDefinitionID.SleepLab.ToString() + "Required";
                string msg = SystemFieldDefinitionID.SleepLab.ToString() + " is a required field.";
                validationResults.AddResult(new ValidationResult(msg, obj.SleepLab, key, key, null));
            }
        }

        [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters",
            Justification =
                "The globalization of the validation messages currently happens in EA client. All other validators are not implementing globalization in Core either.", MessageId = "Microsoft.Practices.EnterpriseLibrary.Validation.ValidationResult.#ctor(System.String,System.Object,System.String,System.String,Microsoft.Practices.EnterpriseLibrary.Validation.Validator)")]
        private void ValidateSleepDrReq(Patient obj, ValidationResults validationResults)
        {
            // The sleep doctor needs a non-null object, a non-null associated person, and a person
            // Id above 0. The null checks short-circuit left to right, so nothing null is
            // dereferenced.
            if (obj.SleepDoc == null || obj.SleepDoc.AssociatedPerson == null || obj.SleepDoc.AssociatedPerson.Id <= 0)
            {
                string key = "PatientVR_" + SystemFieldDefinitionID.SleepDR.ToString() + "Required";
                string msg = SystemFieldDefinitionID.SleepDR.ToString() + " is a required field.";
                // The target is the sleep doctor object as given, which may be null or only partly
                // filled in.
                validationResults.AddResult(new ValidationResult(msg, obj.SleepDoc, key, key, null));
            }
        }

        [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters",
            Justification =
                "The globalization of the validation messages currently happens in EA client. All other validators are not implementing globalization in Core either.", MessageId = "Microsoft.Practices.EnterpriseLibrary.Validation.ValidationResult.#ctor(System.String,System.Object,System.String,System.String,Microsoft.Practices.EnterpriseLibrary.Validation.Validator)")]
        private void ValidatePCPReq(Patient obj, ValidationResults validationResults)
        {
            // Same three-step test as the sleep doctor: an object with no associated person, or
            // with a person whose Id is 0 or less, counts as missing.
            if (obj.Pcp == null || obj.Pcp.AssociatedPerson == null || obj.Pcp.AssociatedPerson.Id <= 0)
            {
                string key = "PatientVR_" + SystemFieldDefinitionID.PCP.ToString() + "Required";
                string msg = SystemFieldDefinitionID.PCP.ToString() + " is a required field.";
                validationResults.AddResult(new ValidationResult(msg, obj.Pcp, key, key, null));
            }
        }

        [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters",
            Justification =
                "The globalization of the validation messages currently happens in EA client. All other validators are not implementing globalization in Core either.", MessageId = "Microsoft.Practices.EnterpriseLibrary.Validation.ValidationResult.#ctor(System.String,System.Object,System.String,System.String,Microsoft.Practices.EnterpriseLibrary.Validation.Validator)")]
        private void ValidatePatientRefIDReq(Patient obj, ValidationResults validationResults)
        {
            // The value checked is PatientGovIssuedId, while the key and message use the
            // PatientGovtRefId enum name.
            if (IsNullOrWhiteSpace(obj.PatientGovIssuedId))
            {
                string key = "PatientVR_" + SystemFieldDefinitionID.PatientGovtRefId.ToString() + "Required";
                string msg = SystemFieldDefinitionID.PatientGovtRefId.ToString() + " is a required field.";
                validationResults.AddResult(new ValidationResult(msg, obj.PatientGovIssuedId, key, key, null));
            }
        }

        [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters",
            Justification =
                "The globalization of the validation messages currently happens in EA client. All other validators are not implementing globalization in Core either.", MessageId = "Microsoft.Practices.EnterpriseLibrary.Validation.ValidationResult.#ctor(System.String,System.Object,System.String,System.String,Microsoft.Practices.EnterpriseLibrary.Validation.Validator)")]
        private void ValidateMiddleNameReq(Patient obj, ValidationResults validationResults)
        {
            // Only the person is guarded here, since the middle name lives on the person and not
            // on the address or contact data. A null person adds the shared person result instead
            // of a MiddleName result.
            if (!IsPersonNull(obj, validationResults) && IsNullOrWhiteSpace(obj.AssociatedPerson.MiddleName))
            {
                string key = "PatientVR_" + SystemFieldDefinitionID.MiddleName.ToString() + "Required";
                string msg = SystemFieldDefinitionID.MiddleName.ToString() + " is a required field.";
                validationResults.AddResult(new ValidationResult(msg, obj.AssociatedPerson.MiddleName, key, key, null));
            }
        }

        #region Helper funtions for Null objects
        [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters",
            MessageId = "Microsoft.Practices.EnterpriseLibrary.Validation.ValidationResult.#ctor(System.String,System.Object,System.String,System.String,Microsoft.Practices.EnterpriseLibrary.Validation.Validator)")]
        private bool IsPersonNull(Patient obj, ValidationResults validationResults)
        {
            // Returns true whenever the person is null, even if the person result was already
            // recorded. Every caller therefore still skips its own field check.
            bool retVal = false;

            if (obj.AssociatedPerson == null)
            {
                // This scans every result gathered so far for the person key, so a missing person
                // is reported once per call however many checks ask.
                var results = validationResults.Where(x => x.Key == PERSON_NULL_KEY).ToList();
                // An existing result with the same key, including one returned by the patient's
                // own Validate, stops a second one from being added.
                if(results == null || results.Count == 0)
                {
                    validationResults.AddResult(new ValidationResult(PERSON_NULL_MESSAGE, obj.AssociatedPerson, PERSON_NULL_KEY, PERSON_NULL_KEY, null));
                }
                retVal = true;
            }

            return retVal;
        }

        [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters",
            Justification =
                "The globalization of the validation messages currently happens in EA client. All other validators are not implementing globalization in Core either.", MessageId = "Microsoft.Practices.EnterpriseLibrary.Validation.ValidationResult.#ctor(System.String,System.Object,System.String,System.String,Microsoft.Practices.EnterpriseLibrary.Validation.Validator)")]
        private bool IsAddressNull(AddressData address, ValidationResults validationResults)
        {
            // Returns true for a null address whether or not its result was already added, so
            // address checks skip reading fields from a null object.
            bool retVal = false;

            if (address == null)
            {
                // This looks up earlier address results by key, so with Street1, City and State
                // all required on a null address, only one address result appears.
                var results = validationResults.Where(x => x.Key == ADDRESS_NULL_KEY).ToList();
                if (results == null || results.Count == 0)
                {
                    validationResults.AddResult(new ValidationResult(ADDRESS_NULL_MESSAGE, address, ADDRESS_NULL_KEY, ADDRESS_NULL_MESSAGE, null));
                }
                retVal = true;
            }

            return retVal;
        }

        [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters",
            Justification =
                "The globalization of the validation messages currently happens in EA client. All other validators are not implementing globalization in Core either.", MessageId = "Microsoft.Practices.EnterpriseLibrary.Validation.ValidationResult.#ctor(System.String,System.Object,System.String,System.String,Microsoft.Practices.EnterpriseLibrary.Validation.Validator)")]
        private bool IsContactNull(ContactMethodsData contactData, ValidationResults validationResults)
        {
            // Returns true for a null contact methods collection, so each contact check skips its
            // Get call on a null object.
            bool retVal = false;

            if (contactData == null)
            {
                // This finds any contact result already recorded. With Email, Fax and HomePhone
                // all required, only one contact result is added.
                var results = validationResults.Where(x => x.Key == CONTACTDATA_NULL_KEY).ToList();

                if (results == null || results.Count == 0)
                {
                    validationResults.AddResult(new ValidationResult(CONTACTDATA_NULL_MESSAGE, contactData, CONTACTDATA_NULL_KEY, CONTACTDATA_NULL_KEY, null));
                }
                retVal = true;
            }

            return retVal;
        }
        #endregion

        /// <summary>
        /// Treats null, empty and whitespace-only strings as missing. The shared field checks above
        /// rely on it for every text field.
        /// </summary>
        private bool IsNullOrWhiteSpace(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return true;
            }

            // Trimming leaves an empty string only when every character was whitespace. For
            // example, "\t " becomes "" and returns true, while " x " becomes "x" and returns
            // false.
            return string.IsNullOrEmpty(value.Trim());
        }
    }
}
