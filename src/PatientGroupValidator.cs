/*
 * Checks that a PatientGroup has a name and returns the failures in a new ValidationResults; a
 * name that passes Validator.ValidateRequired yields an empty collection, otherwise one result
 * carries the name as its target.
 */
using System.Diagnostics.CodeAnalysis;

using Encore.DataContainers;
using Encore.BL.Validation.Interface;
using Encore.Utilities;

using Microsoft.Practices.EnterpriseLibrary.Validation;

namespace Encore.BL.Validation
{
	public class PatientGroupValidator : IPatientGroupValidator
	{
		public override ValidationResults Validate(Encore.DataContainers.PatientGroup obj)
		{
			ValidationResults results = new ValidationResults();

			// GroupName
			if(!Validator.ValidateRequired(obj.Name))
			{
				results.AddResult(new ValidationResult("The group name is a required field.",
													   obj.Name,
													   "PatientGroupVR_GroupNameRequired",
													   "PatientGroupVR_GroupNameRequired",
													   null));
			}

			return results;
		}
	}
}
