/*
 * Checks a single question on its own: its number must be positive and its answer zero or more,
 * with each failure adding a separate result. FOSQValidator calls it for each question in a
 * questionnaire.
 */
#region Using Statements

using Encore.DataContainers;
using Encore.BL.Validation.Interface;
using Microsoft.Practices.EnterpriseLibrary.Validation;

#endregion

namespace Encore.BL.Validation
{
    public class QuestionValidator : IQuestionValidator
    {
        public override ValidationResults Validate(Question obj)
        {
            ValidationResults results = new ValidationResults();

            // Zero fails along with negative numbers, so question numbers start at 1.
            if (obj.QuestionNumber <= 0)
            {
                results.AddResult(new ValidationResult("Invalid Question Number. Must be non-negative.", obj.QuestionNumber, "QuestionVR_InvalidQuestionNumber", "QuestionVR_InvalidQuestionNumber", null));
            }

            if (obj.Answer < 0)
            {
                results.AddResult(new ValidationResult("Invalid Question Answer.  Must be >= 0.", obj.Answer, "QuestionVR_InvalidQuestionAnswer", "QuestionVR_InvalidQuestionAnswer", null));
            }

            return results;
        }
    }
}
