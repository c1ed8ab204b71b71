using System.Linq;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Xunit;

// DIContext is shared by the whole process, and some tests register their own data access in it.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Encore.BL.Validation.Tests
{
    internal static class TestHelpers
    {
        /// <summary>
        /// The keys of the results, in order.
        /// </summary>
        public static string[] Keys(this ValidationResults results)
        {
            return results.Select(result => result.Key).ToArray();
        }
    }
}
