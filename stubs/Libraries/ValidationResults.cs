// Stand-in for Enterprise Library Validation's ValidationResults (not served by the package
// registry): only the members the library calls.
using System.Collections;
using System.Collections.Generic;

namespace Microsoft.Practices.EnterpriseLibrary.Validation
{
    /// <summary>
    /// The results of a validation, in the order they were added; valid when there are none.
    /// </summary>
    public class ValidationResults : IEnumerable<ValidationResult>
    {
        private readonly List<ValidationResult> _results = new List<ValidationResult>();

        public bool IsValid => _results.Count == 0;

        public int Count => _results.Count;

        public void AddResult(ValidationResult validationResult)
        {
            _results.Add(validationResult);
        }

        public void AddAllResults(IEnumerable<ValidationResult> sourceValidationResults)
        {
            _results.AddRange(sourceValidationResults);
        }

        public IEnumerator<ValidationResult> GetEnumerator() => _results.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
