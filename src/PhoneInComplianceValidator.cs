/*
 * Validates a phone-in compliance report. It first runs InteractionValidator on the report, then
 * checks each numeric reading against a fixed range, verifies the entered checksum against one
 * computed from three of the readings, and checks the dates and the therapy-versus-blower
 * relation. All failures are collected into one ValidationResults. Order matters at one step: the
 * checksum comparison runs only if nothing has failed up to that point, so checks placed after it
 * can never suppress it.
 */
#region Using Statements


using Encore.DataContainers;
using Encore.BL.Validation.Interface;

using Microsoft.Practices.EnterpriseLibrary.Validation;

#endregion

namespace Encore.BL.Validation
{
    public class PhoneInComplianceValidator : IPhoneInComplianceValidator
    {
        public override ValidationResults Validate(PhoneInComplianceInteractionData obj)
        {
            ValidationResults results = new ValidationResults();

            // Need to validate the interaction because it isn't done in the ORM.
            IInteractionValidator interactionValidator = new InteractionValidator();
            results.AddAllResults(interactionValidator.Validate(obj));

            #region Validate

            #region TherapyHours
            // Both bounds are inclusive, so 0 and 24999 pass and anything above 24999 fails.
            if (obj.TotalTherapyHours < 0 || obj.TotalTherapyHours > 24999)
            {
                results.AddResult(new ValidationResult("The therapy hours are out of range.  A valid range is 0.0 - 24999.0", obj.TotalTherapyHours, "PhoneInComplianceVR_TherapyHoursOutOfRange", "PhoneInComplianceVR_TherapyHoursOutOfRange", null));
            }     
            #endregion

            #region SessionsOver4Hours
            if (obj.TotalSessions4Hours < 0 || obj.TotalSessions4Hours > 9999)
            {
                results.AddResult(new ValidationResult("The sessions over 4 hours are out of range.  A valid range is 0 - 9999", obj.TotalSessions4Hours, "PhoneInComplianceVR_SessionsOver4HoursOutOfRange", "PhoneInComplianceVR_SessionsOver4HoursOutOfRange", null));
            }     
            #endregion 

            #region Blower hours
            if (obj.TotalBlowerHours < 0 || obj.TotalBlowerHours > 24999)
            {
                results.AddResult(new ValidationResult("The blower hours are out of range.  A valid range is 0.0 - 24999.0", obj.TotalBlowerHours, "PhoneInComplianceVR_BlowerHoursOutOfRange", "PhoneInComplianceVR_BlowerHoursOutOfRange", null));
            }     
            #endregion

            #region Checksum
            // The checksum must lie in 0 to 65535 inclusive, a range that fits in 16 bits, before
            // it is compared.
            if (obj.Checksum < 0 || obj.Checksum > 65535)
            {
                results.AddResult(new ValidationResult("The checksum is out of range.  A valid range is  0 - 65535", obj.Checksum, "PhoneInComplianceVR_ChecksumOutOfRange", "PhoneInComplianceVR_ChecksumOutOfRange", null));
            }

            // The comparison is skipped when any earlier result exists, including interaction,
            // reading-range and checksum-range failures, so a report with both a bad reading and a
            // wrong checksum shows only the range error. The expected value comes from GetChecksum
            // over therapy hours, blower hours and sessions over 4 hours, in that order.
            if (results.IsValid && obj.Checksum != Encore.Utilities.Checksum.GetChecksum(obj.TotalTherapyHours, obj.TotalBlowerHours, obj.TotalSessions4Hours))
            {
                results.AddResult(new ValidationResult("The entered checksum does not match the calculated checksum value.", obj.Checksum, "PhoneInComplianceVR_ChecksumInvalid", "PhoneInComplianceVR_ChecksumInvalid", null));
            }
            #endregion

            #region Humidifier Setting
            // Inclusive range: 0 and 5 pass, 6 fails.
            if (obj.HumidifierSetting < 0 || obj.HumidifierSetting > 5)
            {
                results.AddResult(new ValidationResult("The humidifier setting is out of range.  A valid range is 0 - 5", obj.HumidifierSetting, "PhoneInComplianceVR_HumdifierSettingOutOfRange", "PhoneInComplianceVR_HumdifierSettingOutOfRange", null));
            }     
            #endregion

            #region TherapyStartDate
            if (!Encore.Utilities.Validator.ValidateSmallDateRequired(obj.TherapyStartDate))
            {
                results.AddResult(new ValidationResult("The therapy start date is out of range.  A valid range is 1/1/1900 - 6/6/2079", obj.TherapyStartDate, "PhoneInComplianceVR_TherapyStartDateOutOfRange", "PhoneInComplianceVR_TherapyStartDateOutOfRange", null));
            }
            // A start date after the interaction time is reported as an end date before the start;
            // the result targets InteractionTime, which serves as the end date here.
            if (obj.TherapyStartDate > obj.InteractionTime)
            {
                results.AddResult(new ValidationResult("The therapy end date is invalid. The end date can not be before the start date.", obj.InteractionTime, "PhoneInComplianceVR_TherapyEndDateInvalid", "PhoneInComplianceVR_TherapyEndDateInvalid", null));
            }     
            #endregion

            #region Therapy Hours vs Blower Hours
            // The comparison runs only when blower hours are positive: blower 0 with therapy 100
            // passes, while blower 50 with therapy 60 fails.
            if (obj.TotalBlowerHours > 0)
            {
                if (obj.TotalTherapyHours > obj.TotalBlowerHours)
                {
                    results.AddResult(new ValidationResult("The therapy hours can not be greater than the blower hours.", obj.TotalTherapyHours, "PhoneInComplianceVR_TherapyHoursOverBlowerHours", "PhoneInComplianceVR_TherapyHoursOverBlowerHours", null));
                }
            }

            #endregion

            #region TherapyHours7DayAverage
            // The 7-day and 30-day averages share the 0 to 24999 inclusive range of the totals.
            if (obj.TherapyHours7DayAverage < 0 || obj.TherapyHours7DayAverage > 24999)
            {
                results.AddResult(new ValidationResult("The thearapy hours for 7 day average is out of range.  A valid range is 0.0 - 24999.0", obj.TherapyHours7DayAverage, "PhoneInComplianceVR_TherapyHours7DayOutOfRange", "PhoneInComplianceVR_TherapyHours7DayOutOfRange", null));
            }     
            #endregion

            #region TherapyHours30DayAverage
            if (obj.TherapyHours30DayAverage < 0 || obj.TherapyHours30DayAverage > 24999)
            {
                results.AddResult(new ValidationResult("The thearapy hours for 30 day average is out of range.  A valid range is 0.0 - 24999.0", obj.TherapyHours30DayAverage, "PhoneInComplianceVR_TherapyHours30DayOutOfRange", "PhoneInComplianceVR_TherapyHours30DayOutOfRange", null));
            }     
            #endregion

            #region SessionsOver4Hours7Day
            // The windowed session counts share the 0 to 9999 inclusive range of the total session
            // count.
            if (obj.SessionsMoreThan4HoursIn7Days < 0 || obj.SessionsMoreThan4HoursIn7Days > 9999)
            {
                results.AddResult(new ValidationResult("The sessions over 4 hours in 7 days are out of range.  A valid range is 0 - 9999", obj.SessionsMoreThan4HoursIn7Days, "PhoneInComplianceVR_SessionsOver4Hours7DayOutOfRange", "PhoneInComplianceVR_SessionsOver4Hours7DayOutOfRange", null));
            }     
            #endregion

            #region SessionsOver4Hours30Day
            if (obj.SessionsMoreThan4HoursIn30Days < 0 || obj.SessionsMoreThan4HoursIn30Days > 9999)
            {
                results.AddResult(new ValidationResult("The sessions over 4 hours in 30 days are out of range.  A valid range is 0 - 9999", obj.SessionsMoreThan4HoursIn30Days, "PhoneInComplianceVR_SessionsOver4Hours30DayOutOfRange", "PhoneInComplianceVR_SessionsOver4Hours30DayOutOfRange", null));
            }    
            #endregion

            #endregion

            return results;
        }
    }
}
