/*
 * Validates a person by running two independent checks, one on the office ID and one on the name
 * fields, and merging both result sets so every failure is reported. The name checks call Trim on
 * each value before measuring it. Because of this, title, middle name, first name and last name
 * must all be non-null or a NullReferenceException is thrown.
 */
#region Using Statements


using Microsoft.Practices.EnterpriseLibrary.Validation;

using Encore.DataContainers.People;
using Encore.BL.Validation.Interface;

#endregion

namespace Encore.BL.Validation
{
    public class PersonValidator : IPersonValidator
    {
        #region Constants

        /// <summary>
        /// Shared by the title and middle-name checks, so changing it moves both limits.
        /// </summary>
        private const int MAX_TITLE_LENGTH = 50;
        /// <summary>
        /// With trimming applied first, this bound rejects names that are empty or whitespace only.
        /// </summary>
        private const int MIN_NAME_LENGTH = 1;
        private const int MAX_NAME_LENGTH = 50;

        #endregion

        public override ValidationResults Validate(PersonData obj)
        {
            ValidationResults results = new ValidationResults();

            results.AddAllResults(this.ValidateOffice(obj));
            results.AddAllResults(this.ValidatePersonName(obj));

            return results;
        }

        private ValidationResults ValidateOffice(PersonData obj)
        {
            ValidationResults results = new ValidationResults();

            // Zero and negative IDs fail; any positive value passes here.
            if (obj.OfficeId <= 0)
            {
                results.AddResult(new ValidationResult(
                    "The office ID is invalid.",
                    obj.OfficeId,
                    "PersonDataVR_OfficeIDInvalid",
                    "PersonDataVR_OfficeIDInvalid",
                    null));
            }

            return results;
        }

        private ValidationResults ValidatePersonName(PersonData obj)
        {

            ValidationResults results = new ValidationResults();

            // validate title
            if (obj.Title.Trim().Length > MAX_TITLE_LENGTH)
            {
                // A title of 51 characters after trimming lands here; surrounding spaces don't
                // count toward the limit.
                results.AddResult(new ValidationResult(
                    "The person's title is invalid.  A title can not exceed 50 characters.",
                    obj.Title,
                    "PersonDataVR_TitleInvalid",
                    "PersonDataVR_TitleInvalid",
                    null));
            }

            // validate middle name
            if (obj.MiddleName.Trim().Length > MAX_TITLE_LENGTH)
            {
                // The middle-name limit comes from MAX_TITLE_LENGTH, also 50.
                results.AddResult(new ValidationResult(
                    "The person's middle name is invalid.  A middle name can not exceed 50 characters.",
                    obj.MiddleName,
                    "PersonDataVR_MiddleNameInvalid",
                    "PersonDataVR_MiddleNameInvalid",
                    null));
            }

            // validate first name
            if (obj.FirstName.Trim().Length < MIN_NAME_LENGTH ||
                obj.FirstName.Trim().Length > MAX_NAME_LENGTH)
            {
                // A first name of "  " trims to length 0 and lands here, as does one of 51
                // characters after trimming.
                results.AddResult(new ValidationResult(
                    "The person's first name is invalid.  A first name must be between 1-50 characters.",
                    obj.FirstName,
                    "PersonDataVR_FirstNameInvalid",
                    "PersonDataVR_FirstNameInvalid",
                    null));
            }

            // validate last name
            if (obj.LastName.Trim().Length < MIN_NAME_LENGTH ||
                obj.LastName.Trim().Length > MAX_NAME_LENGTH)
            {
                // The last name follows the same 1 to 50 rule as the first name.
                results.AddResult(new ValidationResult(
                    "The person's last name is invalid.  A last name must be between 1-50 characters.",
                    obj.LastName,
                    "PersonDataVR_LastNameInvalid",
                    "PersonDataVR_LastNameInvalid",
                    null));
            }

            return results;
        }
    }
}
