/*
 * Checks therapy download data by adding the shared interaction checks and then one error each for
 * a first or last session time that fails the required-date test. Every check runs, and all errors
 * are gathered into one result set.
 */
using Microsoft.Practices.EnterpriseLibrary.Validation;
 
using Encore.Utilities;
using Encore.DataContainers;
using Encore.BL.Infrastructure;
using Encore.BL.Validation.Interface;

namespace Encore.BL.Validation
{
    public class TherapyDownloadValidator : ITherapyDownloadValidator
    {
        public override ValidationResults Validate(TherapyDownloadData obj)
        {
            var results = new ValidationResults();

            // ensure interaction data is valid
            var interactionValidator = new InteractionValidator();
            results.AddAllResults(interactionValidator.Validate(obj));

            // no additional business logic to enforce
            // only need some early checks that the first and last session times have values
            if (!Encore.Utilities.Validator.ValidateDateRequired(obj.FirstSessionTime))
            {
                // The session time itself is attached as the error's target, so a caller can see
                // which value was rejected.
                results.AddResult(new ValidationResult("A time is required for the first therapy session.", obj.FirstSessionTime, "TherapyDownloadVR_FirstSessionTimeRequired", "TherapyDownloadVR_FirstSessionTimeRequired", null));
            }

            if (!Encore.Utilities.Validator.ValidateDateRequired(obj.LastSessionTime))
            {
                results.AddResult(new ValidationResult("A time is required for the last therapy session.", obj.LastSessionTime, "TherapyDownloadVR_LastSessionTimeRequired", "TherapyDownloadVR_LastSessionTimeRequired", null));
            }

            return results;
        }
    }
}
