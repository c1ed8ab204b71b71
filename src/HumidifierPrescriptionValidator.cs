/*
 * Validates a humidifier prescription by merging the results of BasePrescriptionValidator with a
 * check that the equipment ID passes ValidateDatabaseId.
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
    public class HumidifierPrescriptionValidator : IHumidifierPrescriptionValidator
    {
        public override ValidationResults Validate(HumidifierPrescriptionData obj)
        {
            var results = new ValidationResults();


            var bpval = new BasePrescriptionValidator(); 
            results.AddAllResults(bpval.Validate(obj));

            // Equipment must be non-null because its ID is read directly; the failure result
            // carries that ID as its target.
            if (!Encore.Utilities.Validator.ValidateDatabaseId(obj.Equipment.ID))
            {
                results.AddResult(new ValidationResult("The humidifier model ID is a required field.", obj.Equipment.ID, "HumidifierPrescriptionVR_HumidifierModelIDRequired", "HumidifierPrescriptionVR_HumidifierModelIDRequired", null));
            }
            return results;
        }
    }
}
