using System.Collections.Generic;
using Microsoft.Practices.EnterpriseLibrary.Validation;

namespace Encore.BL.Validation
{
    /// <summary>
    /// A failure of a device performance check as a whole, carrying the failures of its codes.
    /// </summary>
    public class PerformanceCheckValidationResult : ValidationResult
    {
        public PerformanceCheckValidationResult(string message, object target, string key, string tag, object validator)
            : base(message, target, key, tag, validator)
        {
        }

        public PerformanceCheckValidationResult(string message, object target, string key, string tag, object validator,
            IEnumerable<ValidationResult> nestedValidationResults)
            : base(message, target, key, tag, validator, nestedValidationResults)
        {
        }
    }
}
