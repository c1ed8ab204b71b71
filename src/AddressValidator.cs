namespace Encore.BL.Validation
{
    using Encore.BL.Validation.Interface;
    using Encore.Utilities;
    using Encore.DataContainers;
    using Microsoft.Practices.EnterpriseLibrary.Validation;

    /// <summary>
    /// Handles the validation for AddressData containers
    /// </summary>
    public class AddressValidator : IAddressValidator
    {
        /// <summary>
        /// Initializes a new instance of the AddressValidator class.
        /// </summary>
        public AddressValidator()
        {
        }

        /// <summary>
        /// Validates an AddressData object
        /// </summary>
        /// <param name="obj">The object to validate</param>
        /// <returns>List of validation errors</returns>
        public override ValidationResults Validate(AddressData obj)
        {
            ValidationResults results = new ValidationResults();
            
            // Lengths are measured after trimming, so leading and trailing spaces never count
            // toward the limit; a null field other than the optional street 2 is not handled here
            // and reaches Trim directly.
            if (obj.Street1.Trim().Length > 100)
            {
                results.AddResult(new ValidationResult(
                    "Invalid street 1 length.  Must be <= 100 characters.",  // Invalid street 1 length.  Must be <= 100 characters.
                    obj.Street1,
                    "AddressVR_InvalidStreet1",
                    "AddressVR_InvalidStreet1",
                    null));
            }

            // Street 2 has the same 100 character limit as street 1, checked independently so both
            // can be reported at once. Street 2 is optional, so a null street 2 is skipped.
            if (obj.Street2 != null && obj.Street2.Trim().Length > 100)
            {
                results.AddResult(new ValidationResult(
                    "Invalid street 2 length.  Must be <= 100 characters.", // Invalid street 2 length.  Must be <= 100 characters.
                    obj.Street2,
                    "AddressVR_InvalidStreet2",
                    "AddressVR_InvalidStreet2",
                    null));
            }

            if (obj.City.Trim().Length > 100)
            {
                results.AddResult(new ValidationResult(
                    "Invalid city length.  Must be <= 100 characters.", // Invalid city length.  Must be <= 100 characters.
                    obj.City,
                    "AddressVR_InvalidCity",
                    "AddressVR_InvalidCity",
                    null));
            }

            // State and country allow only 50 characters, half the street and city limit.
            if (obj.State.Trim().Length > 50)
            {
                results.AddResult(new ValidationResult(
                    "Invalid state length.  Must be <= 50 characters.", // Invalid state length.  Must be <= 50 characters.
                    obj.State,
                    "AddressVR_InvalidState",
                    "AddressVR_InvalidState",
                    null));
            }

            if (obj.Country.Trim().Length > 50)
            {
                results.AddResult(new ValidationResult(
                    "Invalid country length.  Must be <= 50 characters.", // Invalid country length.  Must be <= 50 characters.
                    obj.Country,
                    "AddressVR_InvalidCountry",
                    "AddressVR_InvalidCountry",
                    null));
            }

            // Postal codes get the tightest limit, 25 characters after trimming.
            if (obj.PostalCode.Trim().Length > 25)
            {
                results.AddResult(new ValidationResult(
                    "Invalid postal code length.  Must be <= 25 characters.", // Invalid postal code length.  Must be <= 25 characters.
                    obj.PostalCode,
                    "AddressVR_InvalidPostalCode",
                    "AddressVR_InvalidPostalCode",
                    null));
            }

            // Every field is checked even after a failure, so one call returns all length errors
            // together.
            return results;
        }
    }
}
