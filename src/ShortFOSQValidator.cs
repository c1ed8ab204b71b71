using System;
using System.Collections.Generic;

using Microsoft.Practices.EnterpriseLibrary.Validation;

using Encore.DataContainers;
using Encore.BL.Infrastructure;
using Encore.BL.Validation.Interface;

namespace Encore.BL.Validation
{
    /// <summary>
    /// Checks the short sleep questionnaire: shared interaction data, each question, unique
    /// question numbers, per-question answer limits and the question count.
    /// </summary>
    public class ShortFOSQValidator : IShortFOSQValidator
    {
        #region Constructors

        public ShortFOSQValidator() : base() { }

        #endregion

        #region Public Methods

        public override ValidationResults Validate(ShortFOSQData obj)
        {

            var results = new ValidationResults();

            // ensure interaction data is valid
            var interactionValidator = new InteractionValidator();
            results.AddAllResults(interactionValidator.Validate(obj));

            // check to see if a question has answer of 0 or above. Also, check to see that question number does not exist yet
            IQuestionValidator validator = new QuestionValidator();
            // Maps each question number to its first question; errors for duplicates and answers
            // point to that first question.
            Dictionary<int, Question> questionNumberMap = new Dictionary<int, Question>();
            foreach (Question q in obj.Questions)
            {
                results.AddAllResults(validator.Validate(q));

                // add on question number passed
                if (questionNumberMap.ContainsKey(q.QuestionNumber))
                {
                    // this question already exists
                    results.AddResult(new ValidationResult("Cannot have two questions with the same question number.", questionNumberMap[q.QuestionNumber], "ShortFOSQVR_QuestionNumberExists", "ShortFOSQVR_QuestionNumberExists", null));
                }
                else
                {
                    // add on question
                    questionNumberMap.Add(q.QuestionNumber, q);
                }

                // check for invalid answer
                if (q.Answer < 0)
                {
                    results.AddResult(new ValidationResult("Question answer is invalid, must be 0 or above.", questionNumberMap[q.QuestionNumber], "ShortFOSQVR_InvalidQuestionMinAnswer", "ShortFOSQVR_InvalidQuestionMinAnswer", null));
                }

                // now make sure that the answer is at or below the maximum possible for a given question number
                string keyString = "Q" + Convert.ToString(q.QuestionNumber);
                // The allowed maximum comes from the enum member named "Q" plus the number, so
                // question 3 uses member Q3; a number without a member fails as invalid.
                if(Enum.IsDefined(typeof(IShortFOSQValidator.MaxQuestionAnswer), keyString))
                {
                    int maxAnswer = Convert.ToInt32(Enum.Parse(typeof(IShortFOSQValidator.MaxQuestionAnswer), keyString));
                    if (q.Answer > maxAnswer)
                    {
                        // this answer is invalid because it exceeds the max
                        results.AddResult(new ValidationResult("Question answer is invalid, must be at or beloe the maximum.", questionNumberMap[q.QuestionNumber], "ShortFOSQVR_InvalidQuestionMaxAnswer", "ShortFOSQVR_InvalidQuestionMaxAnswer", null));
                    }
                }
                else
                {
                    // invalid naming convention Q, something
                    results.AddResult(new ValidationResult("Question number is invalid.", questionNumberMap[q.QuestionNumber], "ShortFOSQVR_InvalidQuestionNumber", "ShortFOSQVR_InvalidQuestionNumber", null));
                }
            }

            // now, see if the wrong number of questions has been entered. ShortFOSQ always has 10 questions.
            if (obj.CreatedViaUI)
            {
                // Questionnaires entered through the UI need exactly 10 questions; other sources
                // may have fewer but never more than 10, and zero questions passes.
                if (obj.Questions.Count < 10 || obj.Questions.Count > 10)
                {
                    results.AddResult(new ValidationResult("Invalid number of questions in the Shortfosq test.  A valid range is 1-10.", obj, "ShortFOSQVR_InvalidNumberOfQuestions", "ShortFOSQVR_InvalidNumberOfQuestions", null));
                }
            }
            else if (obj.Questions.Count > 10)
            {
                results.AddResult(new ValidationResult("Invalid number of questions in the Shortfosq test.  A valid range is 1-10.", obj, "ShortFOSQVR_InvalidNumberOfQuestions", "ShortFOSQVR_InvalidNumberOfQuestions", null));
            }

            return results;
        }

        #endregion
    }
}
