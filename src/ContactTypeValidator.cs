/*
 * Checks a ContactTypeData for a usable description and returns each failure in a new
 * ValidationResults, which stays empty when the description passes; a failure carries the
 * description as its target and one key string used as both key and tag.
 */
using System.Diagnostics.CodeAnalysis;

using Encore.DataContainers;
using Encore.BL.Validation.Interface;
using Encore.Utilities;

using Microsoft.Practices.EnterpriseLibrary.Validation;

namespace Encore.BL.Validation
{
	public class ContactTypeValidator : IContactTypeValidator
	{
		public override ValidationResults Validate(Encore.DataContainers.ContactTypeData obj)
		{
			ValidationResults results = new ValidationResults();

			// TypeDescription
			if(!Validator.ValidateRequired(obj.Description))
			{
				results.AddResult(new ValidationResult("The type description is a required field.",
													   obj.Description,
													   "ContactTypeVR_TypeDescriptionRequired",
													   "ContactTypeVR_TypeDescriptionRequired",
													   null));
			}

			return results;
		}
	}
}
