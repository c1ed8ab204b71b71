namespace Encore.BL.Validation
{
    using Encore.BL.Validation.Interface;
    using Encore.DataContainers.Prescription;
    using Microsoft.Practices.EnterpriseLibrary.Validation;

    /// <summary>
    /// Handles the validation for BasePrescriptionData containers
    /// 
    /// ***** You usually will only write validation code that validates 
    /// things NOT specified in our data dictionary. For example: 
    /// if we say a device serial number must be 17 characters 
    /// in our data dictionary, then we don't need to validate 
    /// that here because that would be redundant to validate it 
    /// in two places. *****
    /// </summary>
    public class BasePrescriptionValidator : IBasePrescriptionValidator
    {
        /// <summary>
        /// Validates an BasePrescriptionData object
        /// </summary>
        /// <param name="obj">The object to validate</param>
        /// <returns>List of validation errors</returns>
        public override ValidationResults Validate(BasePrescriptionData obj)
        {
            var results = new ValidationResults();

            // Interaction checks run before the date check, and any failure there skips the date
            // check below.
            InteractionValidator interactionValidator = new InteractionValidator();
            results.AddAllResults(interactionValidator.Validate(obj));

            if (results.IsValid)
            {
                // Only calendar dates are compared, against UTC now plus one hour; any time on
                // that date passes, while the next day fails.
                if (obj.InteractionTime.Date > System.DateTime.UtcNow.AddHours(1).Date)
                {
                    results.AddResult(new ValidationResult(
                        "A future date is not valid.", // A future date is not valid.
                        obj.InteractionTime,
                        "BasePrescriptionVR_FurtureDateInvalid",
                        "BasePrescriptionVR_FurtureDateInvalid",
                        null));
                }
            }

            return results;
        }
    }
}
