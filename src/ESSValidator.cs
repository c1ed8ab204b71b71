/*
 * Checks an ESS questionnaire and gathers every problem into one ValidationResults instead of
 * stopping at the first. Checks on the whole object run first. Each question is then checked for a
 * repeated number, for a negative answer, and against a per-number maximum read from the
 * MaxQuestionAnswer enum. The question count is checked last, and the returned results are empty
 * when nothing failed.
 */
using System;
using System.Collections.Generic;
using Encore.BL.Infrastructure;
using Encore.BL.Validation.Interface;
using Encore.DataContainers;
using Encore.DataContainers.Entity;
using Microsoft.Practices.EnterpriseLibrary.Validation;

namespace Encore.BL.Validation
{
    /// <summary>
    /// Validator for ESS questionnaires
    /// </summary>
    public class ESSValidator : IESSValidator
    {
        /// <summary>
        /// Constructor for the validator
        /// </summary>
        public ESSValidator()
        {
        }

        /// <summary>
        /// Validates the Question List object based on the 
        /// validation rules specified in the interface
        /// </summary>
        /// <param name="obj">ESS object the Questions are contained in</param>
        /// <returns>List of validation results</returns>
        public override ValidationResults Validate(ESSData obj)
        {
            var validationResults = new ValidationResults();

            var interactionValidator = new InteractionValidator();
            // Results from the interaction check on the whole object come first in the returned
            // list.
            validationResults.AddAllResults(interactionValidator.Validate(obj));

            IQuestionValidator questionValidator = new QuestionValidator();
            // Keeps the first question seen for each number, so a repeat is detected and its
            // result points at that first question rather than at the repeat.
            var questionNumbers = new Dictionary<int, Question>();

            foreach (Question question in obj.Questions)
            {
                validationResults.AddAllResults(questionValidator.Validate(question));

                if (questionNumbers.ContainsKey(question.QuestionNumber))
                {
                    //found a duplicate
                    validationResults.AddResult(new ValidationResult("Cannot have two questions with the same question number.",
                        questionNumbers[question.QuestionNumber], "ESSVR_QuestionNumberExists",
                        "ESSVR_QuestionNumberExists", null));
                }
                else
                {
                    questionNumbers.Add(question.QuestionNumber, question);
                }

                // A negative answer is reported against this question, even when its number
                // repeats an earlier one.
                if (question.Answer < 0)
                {
                    validationResults.AddResult(new ValidationResult("Question answer is invalid, must be 0 or above.",
                        question, "ESSVR_InvalidQuestionMinAnswer",
                        "ESSVR_InvalidQuestionMinAnswer", null));

                }

                // The enum is matched by member name: question number 3 becomes "Q3", and a number
                // with no member of that name is reported as invalid instead of being
                // bounds-checked.
                string enumVal = "Q" + Convert.ToString(question.QuestionNumber);

                if (Enum.IsDefined(typeof(IESSValidator.MaxQuestionAnswer), enumVal))
                {
                    // The member's underlying value is the highest allowed answer, and the
                    // comparison is inclusive, so an answer equal to it passes.
                    int maxAnswer = Convert.ToInt32(Enum.Parse(typeof(IESSValidator.MaxQuestionAnswer),
                                                                        enumVal));
                    if (question.Answer > maxAnswer)
                    {
                        validationResults.AddResult(new ValidationResult("Question answer is invalid, must be at or below the maximum.",
                        question, "ESSVR_InvalidQuestionMaxAnswer",
                        "ESSVR_InvalidQuestionMaxAnswer", null));
                    }
                }
                else
                {
                    validationResults.AddResult(new ValidationResult("Question number is invalid.",
                        questionNumbers[question.QuestionNumber], "ESSVR_InvalidQuestionNumber",
                        "ESSVR_InvalidQuestionNumber", null));
                }
            }

            // The count must be exactly 8: a form with 7 or 9 questions, or with none, adds one
            // result against the whole object.
            if ((obj.Questions.Count < 8) || (obj.Questions.Count > 8))
            {
                validationResults.AddResult(new ValidationResult("Invalid number of questions in the ESS test.  A valid range is 1-8.",
                        obj, "ESSVR_InvalidNumberOfQuestions", "ESSVR_InvalidNumberOfQuestions", null));
            }

            return validationResults;
        }
    }
}
