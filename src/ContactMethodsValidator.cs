using System.Diagnostics.CodeAnalysis;

using Encore.DataContainers;
using Encore.BL.Validation.Interface;

using Microsoft.Practices.EnterpriseLibrary.Validation;
using Encore.BL.Infrastructure;

namespace Encore.BL.Validation
{
	/// <summary>
	/// Validates every contact method in the collection and merges their results into one flat set.
	/// An empty collection yields no results.
	/// </summary>
	public class ContactMethodsValidator : IContactMethodsValidator
	{
		/// <summary>
		/// Constructor for a <see cref="ContactMethodsValidator"/>.
		/// </summary>
		public ContactMethodsValidator()
		{
		}

		/// <summary>
		/// Validator of <see cref="ContactMethodsData"/>.
		/// </summary>
		/// <returns>Returns a <see cref="ValidationResults"/> containing the results of the validation.</returns>
		public override ValidationResults Validate(Encore.DataContainers.ContactMethodsData obj)
		{
			ValidationResults results = new ValidationResults();

			// One validator instance is reused for every item.
			ContactMethodValidator vr = new ContactMethodValidator();
			foreach(ContactMethodData cm in obj)
			{
				results.AddAllResults(vr.Validate(cm));
			}

			return results;
		}
	}
}
