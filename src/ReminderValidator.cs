using System;

using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

using Encore.BL.Validation.Interface;
using Encore.DataContainers.Communications;

namespace Encore.BL.Validation
{
    /// <summary>
    /// Checks a reminder; the text and due-date checks run only once the reminder itself is known
    /// to be non-null, so they never see a null reference.
    /// </summary>
    public class ReminderValidator : IReminderValidator
    {
        /// <summary>
        /// This method is responsible for ensuring the Reminder is valid.
        /// The object itself must not be null, the reminder's text cannot be null
        /// and the reminder's due date cannot be sooner than today's date.
        /// </summary>
        /// <param name="obj">A reminder to be validated.</param>
        /// <returns>Validation results</returns>
        public override ValidationResults Validate(Reminder obj)
        {
            var results = new ValidationResults();

            // ensure not null
            results.AddAllResults(new NotNullValidator().Validate(obj));

            // Skipping the field checks on a null reminder avoids dereferencing it; the caller
            // then gets only the not-null failure.
            if (results.IsValid)
            {
                results.AddAllResults(ValidateReminderText(obj));
                results.AddAllResults(ValidateDueDate(obj));
            }

            return results;
        }

        /// <summary>
        /// This method validates the reminder's text.  It must be non-null and must contain one to 100 characters.
        /// </summary>
        private ValidationResults ValidateReminderText(Reminder reminder)
        {
            var results = new ValidationResults();
 
            // Null or empty text fails, as does text over 100 characters; exactly 100 characters
            // passes.
            if (string.IsNullOrEmpty(reminder.ReminderText) ||
                reminder.ReminderText != null && reminder.ReminderText.Length > 100)
            {
                results.AddResult(new ValidationResult("The reminder's text is invalid. The reminder's text must contain at least one character and no more than 100 characters.", reminder.ReminderText, "ReminderDataVR_ReminderTextInvalid", "ReminderDataVR_ReminderTextInvalid", null));
            }
           
            return results;
        }

        /// <summary>
        /// This method validates the reminder's due date.  The date must not be earlier than today's date.
        /// </summary>
        private ValidationResults ValidateDueDate(Reminder reminder)
        {
            var results = new ValidationResults();

            // Only the date parts are compared, so a due time earlier today still passes;
            // yesterday at any time fails.
            if (reminder.DueDate.Date < DateTime.Now.Date)
            {
                results.AddResult(new ValidationResult("The reminder's due date is invalid. The reminder's due date must have a value between today's date and 2050-01-01T00:00:00", reminder.DueDate, "ReminderDataVR_ReminderDueDateInvalid", "ReminderDataVR_ReminderDueDateInvalid", null));
            }

            return results;
        }

    }
}
