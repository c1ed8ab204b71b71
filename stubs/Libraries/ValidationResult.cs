// Stand-in for Enterprise Library Validation's ValidationResult (not served by the package
// registry): only the members the library calls.
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.Practices.EnterpriseLibrary.Validation
{
    /// <summary>
    /// One validation failure: its message, the value it concerns, a key and tag for the caller,
    /// the validator that produced it and any results nested under it.
    /// </summary>
    public class ValidationResult
    {
        public ValidationResult(string message, object target, string key, string tag, object validator)
            : this(message, target, key, tag, validator, Enumerable.Empty<ValidationResult>())
        {
        }

        public ValidationResult(string message, object target, string key, string tag, object validator,
            IEnumerable<ValidationResult> nestedValidationResults)
        {
            Message = message;
            Target = target;
            Key = key;
            Tag = tag;
            Validator = validator;
            NestedValidationResults = nestedValidationResults;
        }

        public string Message { get; }
        public object Target { get; }
        public string Key { get; }
        public string Tag { get; }
        public object Validator { get; }
        public IEnumerable<ValidationResult> NestedValidationResults { get; }
    }
}
