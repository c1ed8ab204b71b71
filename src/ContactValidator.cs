/*
 * Validates a ContactData by first running the shared interaction checks through a new
 * InteractionValidator, then adding its own date, type and reason checks to the same collection;
 * no check stops the others, so one call can return several results.
 */
using System;
using System.Diagnostics.CodeAnalysis;

using Encore.Utilities;
using Encore.BL.Validation.Interface;
using Encore.DataContainers;

using Microsoft.Practices.EnterpriseLibrary.Validation;
using Encore.BL.Infrastructure;

namespace Encore.BL.Validation
{
	public class ContactValidator : IContactValidator
	{
		/// <summary>
		/// Constructor for a <see cref="ContactValidator"/>.
		/// </summary>
		public ContactValidator()
		{
		}

		/// <summary>
		/// Validator of <see cref="ContactData"/>.
		/// </summary>
		/// <returns>Returns a <see cref="ValidationResults"/> containing the results of the validation.</returns>
		public override ValidationResults Validate(Encore.DataContainers.ContactData obj)
		{
			ValidationResults results = new ValidationResults();


            InteractionValidator iv = new InteractionValidator();
            results.AddAllResults(iv.Validate(obj));

            // validate date & time of date
            if (!Utility.IsSqlDateTime(obj.InteractionTime) || obj.InteractionTime > DateTime.Now.AddHours(1))
			{
				results.AddResult(new ValidationResult("The contact date is out of range. A valid range is 1/1/1900 - today.",
													   obj.InteractionTime,
													   "ContactVR_ContactDateOutOfRange",
													   "ContactVR_ContactDateOutOfRange",
													   null));
            }

			// validate contact type
			if(!Validator.ValidateGreaterThanZero(obj.Type.ID))
			{
				results.AddResult(new ValidationResult("The contact type is a required field.",
													   obj.Type.ID,
													   "ContactVR_ContactTypeRequired",
													   "ContactVR_ContactTypeRequired",
													   null));
			}

			// validate contact reason
			if(!Validator.ValidateGreaterThanZero(obj.Reason.ID))
			{
				results.AddResult(new ValidationResult("The contact reason is a required field.",
													   obj.Reason.ID,
													   "ContactVR_ContactReasonRequired",
													   "ContactVR_ContactReasonRequired",
													   null));
			}

			return results;
		}
	}
}
