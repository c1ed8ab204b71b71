// Stand-in for Enterprise Library Validation's NotNullValidator (not served by the package
// registry): only the members the library calls.
namespace Microsoft.Practices.EnterpriseLibrary.Validation.Validators
{
    /// <summary>
    /// Fails a null value.
    /// </summary>
    public class NotNullValidator
    {
        public ValidationResults Validate(object target)
        {
            var results = new ValidationResults();
            if (target == null)
            {
                results.AddResult(new ValidationResult("The value cannot be null.", target, null, null, this));
            }

            return results;
        }
    }
}
