/*
 * Checks a compliance VIC 90 interaction container and gathers every rule failure into one
 * ValidationResults rather than stopping at the first. A null container is reported on its own and
 * ends the check. Otherwise the shared interaction rules run first, followed by length limits, the
 * therapy-hours range, the date-range rules and the VIC90 code format. The NinetyDayRangeAchieved
 * flag then selects one of two rule sets: with the flag set, the five 90-day values must be
 * present, in range and consistent with each other; without it, all five must be null.
 */
namespace Encore.BL.Validation
{
    using Encore.BL.Validation.Interface;
    using Encore.DataContainers;
    using Encore.Utilities;
    using Microsoft.Practices.EnterpriseLibrary.Validation;

    /// <summary>
    /// Handles the validation for ComplianceVIC90InteractionData container
    /// 
    /// ***** You usually will only write validation code that validates 
    /// things NOT specified in our data dictionary. For example: 
    /// if we say a device serial number must be 17 characters 
    /// in our data dictionary, then we don't need to validate 
    /// that here because that would be redundant to validate it 
    /// in two places. *****
    /// 
    /// </summary>
    public class ComplianceVIC90Validator : IComplianceVIC90Validator
    {
        /// <summary>
        /// Initializes a new instance of the ComplianceVIC90Validator class.
        /// </summary>
        public ComplianceVIC90Validator()
        {
        }       

        /// <summary>
        /// Validates an ComplianceVIC90InteractionData object
        /// </summary>
        /// <param name="obj">The object to validate</param>
        /// <returns>List of validation errors</returns>
        public override ValidationResults Validate(ComplianceVIC90InteractionData obj)
        {
            // One collection gathers both the interaction results and this container's own
            // results, so a caller sees all failures together.
            var results = new ValidationResults();

            // Every later check reads a property of obj, so the null case has to be handled before
            // any of them.
            if (obj == null)
            {
                // The null container itself is passed as the target, so this result's target is
                // null.
                results.AddResult(new ValidationResult(
                            "The compliance VIC 90 container passed in for validation is null.",
                            obj,
                            "ComplianceVIC90VR_ComplianceVIC90Null",
                            "ComplianceVIC90VR_ComplianceVIC90Null",
                            null));

                // Returning here makes a null container yield exactly one result.
                return results;
            }

            // The interaction results are merged but not inspected, so the container-specific
            // checks below run even when the interaction rules fail.
            InteractionValidator interactionValidator = new InteractionValidator();
            results.AddAllResults(interactionValidator.Validate(obj));
                        
            // A null Provided By is allowed. The length is the raw length with no trimming, so
            // surrounding spaces count toward the 75.
            if (obj.ProvidedBy != null && obj.ProvidedBy.Length > 75)
            {
                results.AddResult(new ValidationResult(
                    "The maximum allowed length for Provided By field is 75 characters.",
                    obj.ProvidedBy,
                    "ComplianceVIC90VR_ProvidedByLengthInvalid",
                    "ComplianceVIC90VR_ProvidedByLengthInvalid",
                    null));
            }

            // A null Recorded By is allowed. Its limit is 50 characters, also untrimmed.
            if (obj.RecordedBy != null && obj.RecordedBy.Length > 50)
            {
                results.AddResult(new ValidationResult(
                    "The maximum allowed length for Recorded By field is 50 characters.",
                    obj.RecordedBy,
                    "ComplianceVIC90VR_RecordedByLengthInvalid",
                    "ComplianceVIC90VR_RecordedByLengthInvalid",
                    null));
            }

            // Both ends are inclusive: 0 and 24 pass, while -1 or 25 are reported.
            if (obj.AverageTherapyHoursPerDay < 0 || obj.AverageTherapyHoursPerDay > 24)
            {
                results.AddResult(new ValidationResult(
                    "Average therapy hours are out of range. The average therpay hours must be within range of 0 to 24.",
                    obj.AverageTherapyHoursPerDay,
                    "ComplianceVIC90VR_AverageTherapyHoursInvalid",
                    "ComplianceVIC90VR_AverageTherapyHoursInvalid",
                    null));
            }

            // The end date is checked before the start date, and each failure is a separate
            // result. A container with both dates bad gets two entries.
            if (!Utility.IsSqlDateTime(obj.EndDate))
            {
                results.AddResult(new ValidationResult(
                    "VIC90 end date is out of range.",
                    obj.EndDate,
                    "ComplianceVIC90VR_VIC90EndDateInvalid",
                    "ComplianceVIC90VR_VIC90EndDateInvalid",
                    null));
            }

            if (!Utility.IsSqlDateTime(obj.StartDate))
            {
                results.AddResult(new ValidationResult(
                    "VIC90 start date is out of range.",
                    obj.StartDate,
                    "ComplianceVIC90VR_VIC90StartDateInvalid",
                    "ComplianceVIC90VR_VIC90StartDateInvalid",
                    null));
            }                      

            // End date cannot be less than start date
            if (obj.EndDate < obj.StartDate)
            {
                // Equal start and end dates pass; only an end strictly before the start fails.
                // This runs even if either date failed its range check above, so one bad date can
                // produce more than one result.
                results.AddResult(new ValidationResult(
                    "Start and end date on complianceVIC90 are Invalid. End date cannot be less than the start date.",
                    obj.EndDate,
                    "ComplianceVIC90VR_StartAndEndDateInvalid",
                    "ComplianceVIC90VR_StartAndEndDateInvalid",
                    null));
            }

            // vic 90 code validations
            ulong temp;
            // IsNullOrEmpty is tested first so that Length is never read on a null code. Exactly
            // 15 characters that parse as an unsigned integer pass. "123456789012345" passes,
            // while "12345678901234A" or a 14-digit code fails. Fifteen digits is at most
            // 999,999,999,999,999, which fits in a ulong, so a digit-only code of this length
            // cannot fail from overflow.
            if (string.IsNullOrEmpty(obj.VIC90Code) || obj.VIC90Code.Length != 15 || !ulong.TryParse(obj.VIC90Code, out temp))
            {
                results.AddResult(new ValidationResult(
                    "VIC90 code present on the container is invalid.",
                    obj.VIC90Code,
                    "ComplianceVIC90VR_VIC90CodeInvalid",
                    "ComplianceVIC90VR_VIC90CodeInvalid",
                    null));
            }

            // Validations if the NinetyDayRangeAchieved flag is set
            if (obj.NinetyDayRangeAchieved)
            {
                // With the flag set, a null value makes both lifted comparisons false, so the
                // negated test is true. A missing count is therefore reported here as out of
                // range. Valid values are 0 through 90 inclusive.
                if (!(obj.CompliantDaysIn90DayPeriod >= 0 && obj.CompliantDaysIn90DayPeriod <= 90))
                {
                    results.AddResult(new ValidationResult(
                        "CompliantDaysIn90DayPeriod is out of range. NinetyDayRangeAchieved flag is set so value must be within range of 0 to 90",
                        obj.CompliantDaysIn90DayPeriod,
                        "ComplianceVIC90VR_InvalidCompliantDaysIn90DayPeriod",
                        "ComplianceVIC90VR_InvalidCompliantDaysIn90DayPeriod",
                        null));
                }

                // The 30-day count allows 0 through 30 inclusive. A null count fails here in the
                // same way as above.
                if (!(obj.CompliantDaysIn30DayPeriod >= 0 && obj.CompliantDaysIn30DayPeriod <= 30))
                {
                    results.AddResult(new ValidationResult(
                        "CompliantDaysIn30DayPeriod is out of range. NinetyDayRangeAchieved flag is set so value must be within range of 0 to 30",
                        obj.CompliantDaysIn30DayPeriod,
                        "ComplianceVIC90VR_InvalidCompliantDaysIn30DayPeriod",
                        "ComplianceVIC90VR_InvalidCompliantDaysIn30DayPeriod",
                        null));
                }

                // Days with usage share the 0 through 90 inclusive range. A null value fails in
                // the same way as the counts above.
                if (!(obj.DaysWithUsageIn90DayPeriod >= 0 && obj.DaysWithUsageIn90DayPeriod <= 90))
                {
                    results.AddResult(new ValidationResult(
                        "DaysWithUsageIn90DayPeriod is out of range. NinetyDayRangeAchieved flag is set so value must be within range of 0 to 90",
                        obj.DaysWithUsageIn90DayPeriod,
                        "ComplianceVIC90VR_InvalidDaysWithUsageIn90DayPeriod",
                        "ComplianceVIC90VR_InvalidDaysWithUsageIn90DayPeriod",
                        null));
                }

                // The best 30 start must fall within StartDate through EndDate, both ends
                // inclusive. A null best 30 start fails both comparisons and is reported here.
                if (!(obj.Best30StartDate <= obj.EndDate && obj.Best30StartDate >= obj.StartDate))
                {
                    results.AddResult(new ValidationResult(
                        "Best30StartDate is out of range. Best30StartDate should be with in compliance vic 90 start and end date",
                        obj.Best30StartDate,
                        "ComplianceVIC90VR_InvalidBest30StartDate",
                        "ComplianceVIC90VR_InvalidBest30StartDate",
                        null));
                }

                // The best 30 end must also lie inside the VIC 90 window, inclusive. A null value
                // is reported as out of range in the same way.
                if (!(obj.Best30EndDate <= obj.EndDate && obj.Best30EndDate >= obj.StartDate))
                {
                    results.AddResult(new ValidationResult(
                        "Best30EndDate is out of range. Best30EndDate should be with in compliance vic 90 start and end date",
                        obj.Best30EndDate,
                        "ComplianceVIC90VR_InvalidBest30EndDate",
                        "ComplianceVIC90VR_InvalidBest30EndDate",
                        null));
                }

                // This ordering check runs only when both best 30 dates are present. Equal dates
                // pass.
                if (obj.Best30StartDate != null && obj.Best30EndDate != null && obj.Best30EndDate < obj.Best30StartDate)
                {
                    results.AddResult(new ValidationResult(
                        "The best 30 start and end date is invalid. Best 30 end date cannot be less than best 30 start date.",
                        obj.Best30EndDate,
                        "ComplianceVIC90VR_InvalidBest30EndAndStartDate",
                        "ComplianceVIC90VR_InvalidBest30EndAndStartDate",
                        null));
                }

                // A day cannot be compliant without usage, so more compliant days than usage days
                // is an error. For example, 60 compliant days against 55 usage days is reported.
                // The result targets the compliant-day count.
                if (obj.CompliantDaysIn90DayPeriod != null && obj.DaysWithUsageIn90DayPeriod != null &&
                    obj.CompliantDaysIn90DayPeriod > obj.DaysWithUsageIn90DayPeriod)
                {
                    results.AddResult(new ValidationResult(
                        "DaysWithUsageIn90DayPeriod cannot be less than CompliantDaysIn90DayPeriod.",
                        obj.CompliantDaysIn90DayPeriod,
                        "ComplianceVIC90VR_DaysWithUsageIn90DayPeriodLessThanCompliantDaysIn90DayPeriod",
                        "ComplianceVIC90VR_DaysWithUsageIn90DayPeriodLessThanCompliantDaysIn90DayPeriod",
                        null));
                }

                // The 30-day period is compared as lying inside the 90-day period. So 20 compliant
                // days in 90 against 25 in 30 is reported, with the 30-day count as the target.
                if (obj.CompliantDaysIn90DayPeriod != null && obj.CompliantDaysIn30DayPeriod != null &&
                    obj.CompliantDaysIn90DayPeriod < obj.CompliantDaysIn30DayPeriod)
                {
                    results.AddResult(new ValidationResult(
                        "CompliantDaysIn90DayPeriod cannot be less than CompliantDaysIn30DayPeriod.",
                        obj.CompliantDaysIn30DayPeriod,
                        "ComplianceVIC90VR_CompliantDaysIn90DayPeriodLessThanCompliantDaysIn30DayPeriod",
                        "ComplianceVIC90VR_CompliantDaysIn90DayPeriodLessThanCompliantDaysIn30DayPeriod",
                        null));
                }
            }
            else
            {                          
                // Check all 90 day related values to be null if NinetyDayRangeAchieved flag is not set
                if (obj.CompliantDaysIn90DayPeriod != null)
                {
                    // Without the flag, each of the five 90-day values must be absent, and each
                    // non-null one is reported separately. This rule reuses the same key as the
                    // flag-set range check, so the key alone does not show which rule failed.
                    results.AddResult(new ValidationResult(
                        "CompliantDaysIn90DayPeriod must be null. NinetyDayRangeAchieved flag is not set so value for CompliantDaysIn90DayPeriod must be null.",
                        obj.CompliantDaysIn90DayPeriod,
                        "ComplianceVIC90VR_InvalidCompliantDaysIn90DayPeriod",
                        "ComplianceVIC90VR_InvalidCompliantDaysIn90DayPeriod",
                        null));
                }

                // This has the same null-only rule as above, and its key is also shared with the
                // 30-day range check.
                if (obj.CompliantDaysIn30DayPeriod != null)
                {
                    results.AddResult(new ValidationResult(
                        "CompliantDaysIn30DayPeriod must be null. NinetyDayRangeAchieved flag is not set so value for CompliantDaysIn30DayPeriod must be null.",
                        obj.CompliantDaysIn30DayPeriod,
                        "ComplianceVIC90VR_InvalidCompliantDaysIn30DayPeriod",
                        "ComplianceVIC90VR_InvalidCompliantDaysIn30DayPeriod",
                        null));
                }

                // A usage count with the flag unset is reported under the key also used for its
                // range failure.
                if (obj.DaysWithUsageIn90DayPeriod != null)
                {
                    results.AddResult(new ValidationResult(
                        "DaysWithUsageIn90DayPeriod must be null. NinetyDayRangeAchieved flag is not set so value for DaysWithUsageIn90DayPeriod must be null.",
                        obj.DaysWithUsageIn90DayPeriod,
                        "ComplianceVIC90VR_InvalidDaysWithUsageIn90DayPeriod",
                        "ComplianceVIC90VR_InvalidDaysWithUsageIn90DayPeriod",
                        null));
                }

                // Any best 30 start date, even one inside the window, is rejected when the flag is
                // not set.
                if (obj.Best30StartDate != null)
                {
                    results.AddResult(new ValidationResult(
                        "Best30StartDate must be NULL. NinetyDayRangeAchieved flag is not set so value for Best30StartDate must be null.",
                        obj.Best30StartDate,
                        "ComplianceVIC90VR_InvalidBest30StartDate",
                        "ComplianceVIC90VR_InvalidBest30StartDate",
                        null));
                }

                // Any best 30 end date is rejected in the same way when the flag is not set.
                if (obj.Best30EndDate != null)
                {
                    results.AddResult(new ValidationResult(
                        "Best30EndDate must be NULL. NinetyDayRangeAchieved flag is not set so value for Best30EndDate must be null.",
                        obj.Best30EndDate,
                        "ComplianceVIC90VR_InvalidBest30EndDate",
                        "ComplianceVIC90VR_InvalidBest30EndDate",
                        null));
                }
            }


            // An empty collection means the container passed every rule; callers can test IsValid
            // on the returned results.
            return results;
        }
    }
}
