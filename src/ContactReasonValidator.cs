using System.Diagnostics.CodeAnalysis;

using Encore.DataContainers;
using Encore.BL.Validation.Interface;
using Encore.Utilities;

using Microsoft.Practices.EnterpriseLibrary.Validation;

namespace Encore.BL.Validation
{
	/// <summary>
	/// Requires a description on a contact reason. A passing description gives an empty result set.
	/// </summary>
	public class ContactReasonValidator : IContactReasonValidator
	{
		/// <summary>
		/// Constructor for a <see cref="ContactReasonValidator"/>.
		/// </summary>
		public ContactReasonValidator()
		{
		}

		/// <summary>
		/// Validator of <see cref="ContactReasonData"/>.
		/// </summary>
		/// <returns>Returns a <see cref="ValidationResults"/> containing the results of the validation.</returns>
		public override ValidationResults Validate(Encore.DataContainers.ContactReasonData obj)
		{
			ValidationResults results = new ValidationResults();

			// ContactReasonDescription
			if(!Validator.ValidateRequired(obj.Description))
			{
				// The description itself is the result's target, and the same key serves as both
				// key and tag.
				results.AddResult(new ValidationResult("The contact reason description is a required field.",
													   obj.Description,
													   "ContactReasonVR_ContactReasonDescriptionRequired",
													   "ContactReasonVR_ContactReasonDescriptionRequired",
													   null));
			}

			return results;
		}
	}
}
