/*
 * Validates an office's details by gathering results from an email check, an address check, and a
 * series of length and range checks on individual fields. Every check runs regardless of earlier
 * failures. Optional text fields are only checked when non-empty, and their lengths are measured
 * after Trim.
 */
#region Using Statements

using System;
using System.Diagnostics.CodeAnalysis;

using Encore.DataContainers.BusinessUnits;
using Encore.Utilities;
using Encore.Validation;
using Encore.DataContainers;
using Encore.BL.Validation.Interface;

using Microsoft.Practices.EnterpriseLibrary.Validation;

#endregion

namespace Encore.BL.Validation
{
    /// <summary>
    /// The suppression covers the analyzer rule for internal classes it never sees instantiated.
    /// </summary>
    [SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses")]
    internal class OfficeDetailValidator : IOfficeDetailValidator
    {        
        public override ValidationResults Validate(OfficeDetail obj)
        {
            var results = new ValidationResults();

            // A null or empty email is allowed; only a supplied address goes through
            // EmailAddressValidator.
            if (obj.Email != null && obj.Email.Length > 0)
            {
            EmailAddressValidator emailVal = new EmailAddressValidator();
            results.AddAllResults(emailVal.Validate(obj.Email));
            }

            // validate address
            AddressValidator addressValidator = new AddressValidator();
            // Unlike the email, the address is always passed to AddressValidator, so how a missing
            // address is handled rests on that validator.
            results.AddAllResults(addressValidator.Validate(obj.Address));

            // Trimming means surrounding spaces don't count: a 52-character name with one space at
            // each end measures 50 and passes.
            if (!String.IsNullOrEmpty(obj.OfficeName) && obj.OfficeName.Trim().Length > 50)
            {
                results.AddResult(new ValidationResult("Invalid office name. Name can not contain more than 50 characters", obj.OfficeName, "OfficeDetailVR_InvalidOfficeName", "OfficeDetailVR_InvalidOfficeName", null));
            }

            if (!String.IsNullOrEmpty(obj.ContactName) && obj.ContactName.Trim().Length > 100)
            {
                results.AddResult(new ValidationResult("Invalid contact name. Name can not contain more than 100 characters", obj.ContactName, "OfficeDetailVR_InvalidContactName", "OfficeDetailVR_InvalidContactName", null));
            }

            if (!String.IsNullOrEmpty(obj.Fax) && obj.Fax.Trim().Length > 25)
            {
                results.AddResult(new ValidationResult("Invalid fax number. Number can not contain more than 25 characters", obj.Fax, "OfficeDetailVR_InvalidFaxNumber", "OfficeDetailVR_InvalidFaxNumber", null));
            }

            if (!String.IsNullOrEmpty(obj.HomePhone) && obj.HomePhone.Trim().Length > 25)
            {
                results.AddResult(new ValidationResult("Invalid home phone number. Number can not contain more than 25 characters", obj.HomePhone, "OfficeDetailVR_InvalidHomePhoneNumberName", "OfficeDetailVR_InvalidHomePhoneNumberName", null));
            }

            if (!String.IsNullOrEmpty(obj.Url) && obj.Url.Trim().Length > 100)
            {
                results.AddResult(new ValidationResult("Invalid URL. URL can not contain more than 100 characters", obj.Url, "OfficeDetailVR_InvalidUrl", "OfficeDetailVR_InvalidUrl", null));
            }

            if (!String.IsNullOrEmpty(obj.WorkPhone) && obj.WorkPhone.Trim().Length > 25)
            {
                results.AddResult(new ValidationResult("Invalid work phone number. Number can not contain more than 25 characters", obj.WorkPhone, "OfficeDetailVR_InvalidWorkPhoneNumber", "OfficeDetailVR_InvalidWorkPhoneNumber", null));
            }

            // The time zone is cast to its integer value for ValidateGreaterThanZero, while the
            // result's target is the original enum value.
            if (!Encore.Utilities.Validator.ValidateGreaterThanZero((Int32)obj.TimeZone))
            {
                results.AddResult(new ValidationResult("Invalid time zone ID. ID must be a positive integer", obj.TimeZone, "OfficeDetailVR_InvalidTimeZoneId", "OfficeDetailVR_InvalidTimeZoneId", null));
            }

            // Only values that are not named members of OfficeTypes are flagged, such as an
            // integer cast to OfficeTypes with no matching member; Undefined is accepted
            // explicitly.
            if (Enum.IsDefined(typeof(OfficeTypes), obj.OfficeType) == false && obj.OfficeType != OfficeTypes.Undefined)
            {
                results.AddResult(new ValidationResult("Invalid office type. Office type must be represented by a positive integer", obj.OfficeType, "OfficeDetailVR_InvalidOfficeType", "OfficeDetailVR_InvalidOfficeType", null));
            }

            // External ID follows the same trim-then-measure rule with a 50-character limit.
            if (!String.IsNullOrEmpty(obj.ExternalID) && obj.ExternalID.Trim().Length > 50)
            {
                results.AddResult(new ValidationResult("Invalid office external id. External ID cannot contain more the 50 characters", obj.ExternalID, "OfficeDetailVR_InvalidOfficeExternalIDLength", "OfficeDetailVR_InvalidOfficeExternalIDLength", null));
            }


            return results;
        }
    }
}
