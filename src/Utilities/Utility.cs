using System;
using System.Data.SqlTypes;
using System.Linq;

namespace Encore.Utilities
{
    public static class Utility
    {
        /// <summary>
        /// True when the date fits the database's datetime type.
        /// </summary>
        public static bool IsSqlDateTime(DateTime value)
        {
            return value >= SqlDateTime.MinValue.Value && value <= SqlDateTime.MaxValue.Value;
        }

        /// <summary>
        /// True when the text is one or more of the digits 0 to 9.
        /// </summary>
        public static bool IsNumeric(string value)
        {
            return !string.IsNullOrEmpty(value) && value.All(c => c >= '0' && c <= '9');
        }
    }
}
