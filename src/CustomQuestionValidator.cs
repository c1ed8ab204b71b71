/*
 * Validates one CustomQuestion in two independent steps: a required check on the response, then a
 * check chosen by the question's type that parses or measures the response. Both steps write to
 * the same ValidationResults, so one question can yield a required failure and a type failure, or
 * neither. Each type check skips a null or blank response, leaving emptiness to the required check
 * alone.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;

using Encore.BL.Validation.Interface;
using Encore.DataContainers;
using Encore.DataContainers.CustomQuestionnaire;

using Microsoft.Practices.EnterpriseLibrary.Validation;

namespace Encore.BL.Validation
{
	/// <summary>
	/// Validator for a <see cref="CustomQuestion"/> data container.
	/// </summary>
	public class CustomQuestionValidator : ICustomQuestionValidator
	{
	    public const string QUESTION_RESPONSE_REQUIRED_KEY = "CustomQuestionVR_ResponseRequired";
	    public const string QUESTION_RESPONSE_REQUIRED_MESSAGE = "Question response is a required field.";

	    public const string QUESTION_DATATYPE_INVALID_KEY = "CustomQuestionVR_InvalidDataType";
	    public const string QUESTION_DATATYPE_INVALID_MESSAGE = "Question's data type is invalid.";
	    public const string QUESTION_DATATYPE_INVALID_RESPONSE_LENGTH_KEY = "CustomQuestionVR_InvalidResponseLength";
        public const string QUESTION_DATATYPE_INVALID_RESPONSE_MESSAGE = "Question's response length is invalid.";
        /// <summary>
        /// Limit on the trimmed text response; 1000 characters pass and 1001 fail.
        /// </summary>
        private const int ALLOWED_TEXT_RESPONSE_LENGTH = 1000;

	    [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters",
	        Justification = "The globalization of the validation messages currently happens in EA client. All other validators are not implementing globalization in Core either.")]
	    public override ValidationResults Validate(CustomQuestion obj)
		{
			var results = new ValidationResults();

		    // A blank response on an optional question adds nothing here, and the type checks
		    // below skip it too, so it validates with no results.
		    if (obj.Required && IsNullOrWhiteSpace(obj.Response))
		    {
			    results.AddResult(new ValidationResult(QUESTION_RESPONSE_REQUIRED_MESSAGE,
				    obj.Response, QUESTION_RESPONSE_REQUIRED_KEY, QUESTION_RESPONSE_REQUIRED_KEY, null));
		    }

		    switch (obj.Type)
            {
                case CustomQuestionType.Boolean:
                    ValidateBoolean(results, obj);
                    break;
                case CustomQuestionType.Date:
                    ValidateDate(results, obj);
                    break;
                case CustomQuestionType.Numeric:
                    ValidateNumeric(results, obj);
                    break;
                case CustomQuestionType.Text:
                    ValidateText(results, obj);
                    break;
                // Any type value outside the four handled cases, such as an undefined enum number,
                // gets the invalid data type result with the type itself as the target.
                default:
                    {
                        results.AddResult(new ValidationResult(QUESTION_DATATYPE_INVALID_MESSAGE, obj.Type,
                            QUESTION_DATATYPE_INVALID_KEY, QUESTION_DATATYPE_INVALID_KEY, null));
                    } break;
            }

            return results;
		}

        private void ValidateBoolean(ValidationResults validationResults, CustomQuestion obj)
	    {
	        if (!IsNullOrWhiteSpace(obj.Response))
	        {
	            bool result;
	            // The response is trimmed before parsing, so " True " passes; anything
	            // bool.TryParse does not read as true or false, such as "yes" or "1", is reported.
	            if (!bool.TryParse(obj.Response.Trim(), out result))
	            {
	                validationResults.AddResult(new ValidationResult(QUESTION_DATATYPE_INVALID_MESSAGE,
	                    obj.Response, QUESTION_DATATYPE_INVALID_KEY, QUESTION_DATATYPE_INVALID_KEY, null));
	            }
	        }
	    }

	    private void ValidateDate(ValidationResults validationResults, CustomQuestion obj)
	    {
	        if (!IsNullOrWhiteSpace(obj.Response))
	        {
	            DateTime result;
	            // Parsing follows the current culture of the thread, so "31/12/2020" passes under
	            // a day-first culture and fails under a month-first one.
	            if (!DateTime.TryParse(obj.Response.Trim(), CultureInfo.CurrentCulture, DateTimeStyles.None, out result))
	            {
	                validationResults.AddResult(new ValidationResult(QUESTION_DATATYPE_INVALID_MESSAGE,
	                    obj.Response, QUESTION_DATATYPE_INVALID_KEY, QUESTION_DATATYPE_INVALID_KEY, null));
	            }
	        }
	    }

	    private void ValidateText(ValidationResults validationResults, CustomQuestion obj)
	    {
	        if (!IsNullOrWhiteSpace(obj.Response))
	        {
	            var response = obj.Response.Trim();

	            // Length is measured after trimming, so surrounding whitespace does not count, but
	            // the untrimmed response is reported as the failing value.
	            if (response.Length > ALLOWED_TEXT_RESPONSE_LENGTH)
	            {
	                validationResults.AddResult(new ValidationResult(QUESTION_DATATYPE_INVALID_RESPONSE_MESSAGE,
	                    obj.Response, QUESTION_DATATYPE_INVALID_RESPONSE_LENGTH_KEY, QUESTION_DATATYPE_INVALID_RESPONSE_LENGTH_KEY, null));
	            }
	        }
	    }

	    private void ValidateNumeric(ValidationResults validationResults, CustomQuestion obj)
	    {
	        if (!IsNullOrWhiteSpace(obj.Response))
	        {
	            double result;
	            // NumberStyles.Any lets through currency symbols, group separators, parentheses
	            // and exponents of the current culture, so "$1,234.50" parses under en-US.
	            if (!double.TryParse(obj.Response.Trim(), NumberStyles.Any, CultureInfo.CurrentCulture, out result))
	            {
	                validationResults.AddResult(new ValidationResult(QUESTION_DATATYPE_INVALID_MESSAGE,
	                    obj.Response, QUESTION_DATATYPE_INVALID_KEY, QUESTION_DATATYPE_INVALID_KEY, null));
	            }
	        }
	    }

	    /// <summary>
	    /// Determines if the response string is null, empty or whitespace.
	    /// </summary>
	    /// <param name="value">Any string to be validated.</param>
	    public static bool IsNullOrWhiteSpace(string value)
	    {
	        // Null and empty return here without trimming, which also keeps value.Trim() below
	        // from being called on null.
	        if (string.IsNullOrEmpty(value))
	        {
	            return true;
	        }

	        // A string of only spaces or tabs trims to empty and so counts as blank.
	        return string.IsNullOrEmpty(value.Trim());
	    }
	}
}
