using System.Diagnostics.CodeAnalysis;

using Encore.DataContainers;
using Encore.BL.Validation.Interface;

using Microsoft.Practices.EnterpriseLibrary.Validation;

namespace Encore.BL.Validation
{
	/// <summary>
	/// Checks the length limit of a single contact method value.
	/// </summary>
	public class ContactMethodValidator : IContactMethodValidator
	{
		/// <summary>
		/// Constructor for a <see cref="ContactMethodValidator"/>.
		/// </summary>
		public ContactMethodValidator()
		{
		}

		/// <summary>
		/// Validator of <see cref="ContactMethodData"/>.
		/// </summary>
		/// <returns>Returns a <see cref="ValidationResults"/> containing the results of the validation.</returns>
		public override ValidationResults Validate(Encore.DataContainers.ContactMethodData obj)
		{
			ValidationResults results = new ValidationResults();

			// ContactMethodValue
			if(obj.ContactMethodValue.Length > 50)
			{
				results.AddResult(new ValidationResult("The contact method value is to long.  The maximum length is 50 characters.",
													   obj.ContactMethodValue,
													   "ContactMethodVR_ContactMethodValueToLong",
													   "ContactMethodVR_ContactMethodValueToLong",
													   null));
			}

			return results;
		}
	}
}
