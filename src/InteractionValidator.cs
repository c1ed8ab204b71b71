/*
 * Checks an interaction's time, returning one DateOutOfRange result when it fails
 * ValidateSmallDateRequired or falls on a later date than now.
 */
#region Using Statements

using System;

using Encore.DataContainers;
using Encore.BL.Validation.Interface;

using Microsoft.Practices.EnterpriseLibrary.Validation;

#endregion

namespace Encore.BL.Validation
{
    public class InteractionValidator : IInteractionValidator
    {
        public override ValidationResults Validate(InteractionData obj)
        {
            ValidationResults results = new ValidationResults();

            // Only dates are compared, against the UTC date one hour ahead: at 23:30 UTC the bound
            // is already tomorrow, so an interaction dated tomorrow passes.
            if (!Encore.Utilities.Validator.ValidateSmallDateRequired(obj.InteractionTime) || obj.InteractionTime.Date > DateTime.UtcNow.AddHours(1).Date)
            {
                results.AddResult(new ValidationResult("The interaction date is out of range.", obj.InteractionTime, "InteractionVR_DateOutOfRange", "InteractionVR_DateOutOfRange", null));
            }
            return results;
        }
    }
}
