using Encore.Utilities;
using Encore.BL.Infrastructure;
using Encore.BL.Validation.Interface;
using Encore.DataContainers.Prescription;
using Microsoft.Practices.EnterpriseLibrary.Validation;

namespace Encore.BL.Validation
{
    /// <summary>
    /// Validator for equipment
    /// </summary>
    public class EquipmentValidator : IEquipmentValidator
    {
        /// <summary>
        /// Constructor for the validator
        /// </summary>
        public EquipmentValidator()
        {

        }

        /// <summary>
        /// Validates the Equipment object based on the 
        /// validation rules specified in the interface
        /// </summary>
        /// <param name="obj">Equipment object under validation</param>
        /// <returns>Appropriate validation results</returns>
        public override ValidationResults Validate(EquipmentData obj)
        {
            var validationResults = new ValidationResults();

            // The description is passed directly, without a null check on obj itself.
            if (!Validator.ValidateRequired(obj.Description))
            {
                validationResults.AddResult(new ValidationResult("An equipment description is required.", 
                                                                 obj.Description, "EquipmentVR_EquipmentDescriptionRequired", 
                                                                 "EquipmentVR_EquipmentDescriptionRequired", null));
            }

            return validationResults;
        }
    }
}
