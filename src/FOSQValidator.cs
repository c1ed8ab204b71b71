/*
 * Validates an FOSQ questionnaire by collecting every problem into one ValidationResults instead
 * of stopping at the first. It runs InteractionValidator on the whole object. It then walks the
 * questions, running QuestionValidator on each and adding its own checks for duplicate numbers,
 * negative answers and a per-number maximum taken from MaxQuestionAnswer. Finally it checks the
 * question count, where the allowed count depends on CreatedViaUI.
 */
#region Using Statements

using System;
using System.Collections.Generic;
using Encore.BL.Validation.Interface;
using Encore.DataContainers;
using Microsoft.Practices.EnterpriseLibrary.Validation;

#endregion

namespace Encore.BL.Validation
{
    public class FOSQValidator : IFOSQValidator
    {
        public override ValidationResults Validate(FOSQData obj)
        {
            var results = new ValidationResults();

            // Need to validate the interaction because it isn't done in the ORM.
            IInteractionValidator interactionValidator = new InteractionValidator();
            results.AddAllResults(interactionValidator.Validate(obj));

            IQuestionValidator questionValidator = new QuestionValidator();
            // Maps each question number to the first question seen with it, so a later duplicate
            // is reported against that first question and the lookups below always find the key.
            var questionNumbers = new Dictionary<int, Question>();
            foreach (var q in obj.Questions)
            {
                results.AddAllResults(questionValidator.Validate(q));

                if (questionNumbers.ContainsKey(q.QuestionNumber))
                {
                    results.AddResult(new ValidationResult("Cannot have two questions with the same question number.", questionNumbers[q.QuestionNumber], "FOSQVR_QuestionNumberExists", "FOSQVR_QuestionNumberExists", null));
                }
                else
                {
                    questionNumbers.Add(q.QuestionNumber, q);
                }

                // A negative answer is also reported by QuestionValidator above, so such a
                // question yields two results with different keys.
                if (q.Answer < 0)
                {
                    results.AddResult(new ValidationResult("Question answer is invalid, must be 0 or above.", questionNumbers[q.QuestionNumber], "FOSQVR_InvalidQuestionMinAnswer", "FOSQVR_InvalidQuestionMinAnswer", null));
                }

                // The maximum is looked up by name: question 7 becomes "Q7", and if
                // MaxQuestionAnswer has a member of that name its integer value is the highest
                // allowed answer; a number with no such member is reported as an invalid question
                // number instead.
                String maxAnswerString = "Q" + Convert.ToString(q.QuestionNumber);
                if (Enum.IsDefined(typeof(MaxQuestionAnswer), maxAnswerString))
                {
                    var maxAnswerValue = Convert.ToInt32(Enum.Parse(typeof(MaxQuestionAnswer), maxAnswerString));
                    if (q.Answer > maxAnswerValue)
                    {
                        results.AddResult(new ValidationResult("Question answer is invalid, must be at or beloe the maximum.", questionNumbers[q.QuestionNumber], "FOSQVR_InvalidQuestionMaxAnswer", "FOSQVR_InvalidQuestionMaxAnswer", null));
                    }
                }
                else
                {
                    results.AddResult(new ValidationResult("Question number is invalid.", questionNumbers[q.QuestionNumber], "FOSQVR_InvalidQuestionNumber", "FOSQVR_InvalidQuestionNumber", null));
                }
            }

            // If this FOSQ was crated in the UI, then we need to validate the number of
            //  questions in the fosq, else if this fosq is being uploaded to the db, then
            //  validate the question count.
            if (obj.CreatedViaUI)
            {
                // From the UI exactly 30 questions pass; 29 or 31 each add the count result.
                if (obj.Questions.Count < 30 || obj.Questions.Count > 30)
                {
                    results.AddResult(new ValidationResult("Invalid number of questions in the fosq test.  A valid range is 1-30.", obj, "FOSQVR_InvalidNumberOfQuestions", "FOSQVR_InvalidNumberOfQuestions", null));
                }
            }
            else
            {
                // Otherwise only more than 30 is rejected, so an empty question list passes this
                // check.
                if (obj.Questions.Count > 30)
                {
                    results.AddResult(new ValidationResult("Invalid number of questions in the fosq test.  A valid range is 1-30.", obj, "FOSQVR_InvalidNumberOfQuestions", "FOSQVR_InvalidNumberOfQuestions", null));
                }
            }                
            return results;
        }
    }
}
