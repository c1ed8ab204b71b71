using System;

namespace Encore.Utilities
{
    /// <summary>
    /// Checks shared by the validators.
    /// </summary>
    public static class Validator
    {
        private static readonly DateTime SMALL_DATE_MIN = new DateTime(1900, 1, 1);
        private static readonly DateTime SMALL_DATE_MAX = new DateTime(2079, 6, 6);

        /// <summary>
        /// True when the text holds more than white space.
        /// </summary>
        public static bool ValidateRequired(string value)
        {
            return !string.IsNullOrWhiteSpace(value);
        }

        public static bool ValidateGreaterThanZero(int value)
        {
            return value > 0;
        }

        /// <summary>
        /// True for an id the database can have given out: ids start at 1.
        /// </summary>
        public static bool ValidateDatabaseId(int id)
        {
            return ValidateGreaterThanZero(id);
        }

        /// <summary>
        /// True when the date fits the database's smalldatetime type, 1900-01-01 to 2079-06-06.
        /// </summary>
        public static bool ValidateDateFormat(DateTime value)
        {
            return value >= SMALL_DATE_MIN && value.Date <= SMALL_DATE_MAX;
        }

        /// <summary>
        /// True when a smalldatetime date is set; an unset date lies before the range.
        /// </summary>
        public static bool ValidateSmallDateRequired(DateTime value)
        {
            return ValidateDateFormat(value);
        }

        /// <summary>
        /// True when a datetime date is set; an unset date lies before the range.
        /// </summary>
        public static bool ValidateDateRequired(DateTime value)
        {
            return Utility.IsSqlDateTime(value);
        }
    }
}
