/*
 * Validates a mask prescription by merging BasePrescriptionValidator results with checks on the
 * equipment ID and the interaction time.
 */
#region Using Statements

using Encore.Utilities;
using Encore.DataContainers;
using Encore.BL.Validation.Interface;

using Microsoft.Practices.EnterpriseLibrary.Validation;
using Encore.DataContainers.Prescription;

#endregion

namespace Encore.BL.Validation
{
    public class MaskPrescriptionValidator : IMaskPrescriptionValidator
    {
        public override ValidationResults Validate(MaskPrescriptionData obj)
        {
            var results = new ValidationResults();


            var bpval = new BasePrescriptionValidator(); 
            results.AddAllResults(bpval.Validate(obj));

            // Equipment must be non-null because its ID is read directly.
            if (!Encore.Utilities.Validator.ValidateDatabaseId(obj.Equipment.ID))
            {
                results.AddResult(new ValidationResult("The mask model ID is a required field.", obj.Equipment.ID, "MaskPrescriptionVR_MaskModelIDRequired", "MaskPrescriptionVR_MaskModelIDRequired", null));
            }

            // Unlike InteractionValidator, only ValidateSmallDateRequired is applied here, with no
            // bound against the current date; the result reuses the interaction key
            // InteractionVR_DateOutOfRange.
            if (!Encore.Utilities.Validator.ValidateSmallDateRequired(obj.InteractionTime))
            {
                results.AddResult(new ValidationResult("The interaction date is out of range.", obj.InteractionTime, "InteractionVR_DateOutOfRange", "InteractionVR_DateOutOfRange", null));
            }
            return results;
        }
    }
}
