namespace Encore.BL.Validation
{
    using Encore.BL.Validation.Interface;
    using Encore.DataContainers;
    using Encore.Utilities;
    using Microsoft.Practices.EnterpriseLibrary.Validation;

    /// <summary>
    /// Handles the validation for ComplianceVICInteractionData containers
    /// </summary>
    /// <remarks>
    /// Compliance VIC uses the Checkcode as a way to determine tampering with
    /// the date, so it must be validated as part of the container
    /// </remarks>
    public class ComplianceVICValidator : IComplianceVICValidator
    {
        //// Compliance VIC Min Date is 1/1/1970
        private static readonly System.DateTime COMPLIANCE_VIC_MIN_DATE = new System.DateTime(1970, 1, 1, 0, 0, 0);

        /// <summary>
        /// Initializes a new instance of the ComplianceVICValidator class.
        /// </summary>
        public ComplianceVICValidator()
        {
        }

        /// <summary>
        /// Validates an ComplianceVICInteractionData object
        /// </summary>
        /// <param name="obj">The object to validate</param>
        /// <returns>List of validation errors</returns>
        public override ValidationResults Validate(ComplianceVICInteractionData obj)
        {
            ValidationResults results = new ValidationResults();

            InteractionValidator interactionValidator = new InteractionValidator();
            results.AddAllResults(interactionValidator.Validate(obj));
            
            // Compliance VIC has a range of 21 - 30 days
            if (obj.DaysMoreThan4Hours < 21 ||
                obj.DaysMoreThan4Hours > 30)
            {
                results.AddResult(new ValidationResult(
                    "The number of days over 4 hours are out of range.  A valid range is 21 - 30.", // The number of days over 4 hours are out of range.  A valid range is 21 - 30.
                    obj.DaysMoreThan4Hours,
                    "ComplianceVICVR_DaysOver4HoursOutOfRange",
                    "ComplianceVICVR_DaysOver4HoursOutOfRange",
                    null));
            }

            // Compliance VIC days are 1/1/1970 - 6/6/2079
            if (!Encore.Utilities.Validator.ValidateDateFormat(obj.StartDateFromDevice) ||
                obj.StartDateFromDevice < ComplianceVICValidator.COMPLIANCE_VIC_MIN_DATE)
            {
                results.AddResult(new ValidationResult(
                    "The start date from the device is out of range.  A valid range is 1/1/1970 - 6/6/2079.", // The start date from the device is out of range.  A valid range is 1/1/1970 - 6/6/2079.
                    obj.StartDateFromDevice,
                    "ComplianceVICVR_StartDateFromDeviceOutOfRange",
                    "ComplianceVICVR_StartDateFromDeviceOutOfRange",
                    null));
            }

            // Compliance VIC days are 1/1/1970 - 6/6/2079
            if (!Encore.Utilities.Validator.ValidateDateFormat(obj.InteractionTime) ||
                obj.InteractionTime < COMPLIANCE_VIC_MIN_DATE)
            {
                results.AddResult(new ValidationResult(
                    "The recorded date is out of range.  A valid range is 1/1/1970 - 6/6/2079.", // The recorded date is out of range.  A valid range is 1/1/1970 - 6/6/2079.
                    obj.InteractionTime,
                    "ComplianceVICVR_RecordedDateOutOfRange",
                    "ComplianceVICVR_RecordedDateOutOfRange",
                    null));
            }

            // the start date from device must be before the interaction date
            if (obj.StartDateFromDevice >= obj.InteractionTime)
            {
                results.AddResult(new ValidationResult(
                    "The start date from the device is invalid. The start date must be before the recorded date.", // The start date from the device is invalid. The start date must be before the recorded date.
                    obj.StartDateFromDevice,
                    "ComplianceVICVR_StartDateFromDeviceInvalid",
                    "ComplianceVICVR_StartDateFromDeviceInvalid",
                    null));
            }

            // The checkcode is only computed when every other check passed, so a bad code can sit
            // behind other errors.
            if (results.IsValid)
            {
                // The comparison ignores case; the checkcode is derived from the device start date
                // and the day count, so a change to either makes it fail.
                if (string.Compare(obj.Checkcode,
                    Checksum.GetChecksumComplianceVIC(obj.StartDateFromDevice, obj.DaysMoreThan4Hours),
                    true) != 0)
                {
                    results.AddResult(new ValidationResult(
                        "The entered checkcode does not match the calculated checkcode value.", // The entered checkcode does not match the calculated checkcode value.
                        obj.Checkcode,
                        "ComplianceVICVR_CheckcodeInvalid",
                        "ComplianceVICVR_CheckcodeInvalid",
                        null));
                }
            }

            return results;
        }
    }
}
