/*
 * Accepts a text only if it parses as a mail address and is exactly that address, returning empty
 * results or one failure.
 */
using System.Net.Mail;
using Microsoft.Practices.EnterpriseLibrary.Validation;

namespace Encore.Validation
{
    /// <summary>
    /// Checks that a text is a plain email address, such as name@example.com.
    /// </summary>
    public class EmailAddressValidator
    {
        public ValidationResults Validate(string emailAddress)
        {
            var results = new ValidationResults();

            MailAddress address;
            // Comparing Address with the input rejects text that parses but holds more, such as a
            // display name with the address in angle brackets.
            if (!MailAddress.TryCreate(emailAddress, out address) || address.Address != emailAddress)
            {
                results.AddResult(new ValidationResult("The email address is invalid.", emailAddress,
                    "EmailAddressVR_InvalidEmailAddress", "EmailAddressVR_InvalidEmailAddress", null));
            }

            return results;
        }
    }
}
