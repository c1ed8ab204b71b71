namespace Encore.BL.Validation
{
    using Encore.BL.Validation.Interface;
    using Encore.DataContainers.Prescription;
    using Encore.Utilities;
    using Microsoft.Practices.EnterpriseLibrary.Validation;

    /// <summary>
    /// Handles the validation for AccessoryPrescriptionData containers
    /// 
    /// ***** You usually will only write validation code that validates 
    /// things NOT specified in our data dictionary. For example: 
    /// if we say a device serial number must be 17 characters 
    /// in our data dictionary, then we don't need to validate 
    /// that here because that would be redundant to validate it 
    /// in two places. *****
    /// </summary>
    public class AccessoryPrescriptionValidator : IAccessoryPrescriptionValidator
    {
        /// <summary>
        /// Initializes a new instance of the AccessoryPrescriptionValidator class.
        /// </summary>
        public AccessoryPrescriptionValidator()
        {
        }

        /// <summary>
        /// Validates an AccessoryPrescriptionData object
        /// </summary>
        /// <param name="obj">The object to validate</param>
        /// <returns>List of validation errors</returns>
        public override ValidationResults Validate(AccessoryPrescriptionData obj)
        {
            var results = new ValidationResults();

            // Base prescription checks run first, so their errors come ahead of the accessory
            // errors in the returned list.
            BasePrescriptionValidator basePrescriptionValidator = new BasePrescriptionValidator();
            results.AddAllResults(basePrescriptionValidator.Validate(obj));

            // The accessory ID must be greater than zero; an unset ID of 0 is reported as missing
            // rather than as out of range.
            if (!Encore.Utilities.Validator.ValidateGreaterThanZero(obj.Equipment.ID))
            {
                // The message key and tag share the same lookup key so the caller can match the
                // error either way.
                results.AddResult(new ValidationResult(
                    "The accessory ID is a required field.",
                    obj.Equipment.ID,
                    "AccessoryPrescriptionVR_AccessoryIDRequired",
                    "AccessoryPrescriptionVR_AccessoryIDRequired",
                    null));
            }

            return results;
        }
    }
}
