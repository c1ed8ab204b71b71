/*
 * Checks a follow-up form like the ESS check but with its own result keys. Interaction checks on
 * the whole form run first. Each question is then checked for a repeated number, against a maximum
 * answer from the MaxQuestionAnswer enum, and against a maximum text-answer length chosen by
 * question number. The question count, which must be between 1 and 12, is checked last. Unlike the
 * ESS check, negative answers are not checked here, and all problems are collected in one result
 * set.
 */
using System;
using System.Collections.Generic;
using Encore.BL.Infrastructure;
using Encore.BL.Validation.Interface;
using Encore.DataContainers;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using System.Diagnostics.CodeAnalysis;
using Encore.Utilities;

namespace Encore.BL.Validation
{
    /// <summary>
    /// Validator for FollowUpForm
    /// </summary>
    [SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses")]
    internal class FollowUpFormValidator : IFollowUpFormValidator
    {
        /// <summary>
        /// Constructor for the validator
        /// </summary>
        public FollowUpFormValidator()
        {
        }

        /// <summary>
        /// Validates the FollowUpForm object based on the 
        /// validation rules specified in the interface
        /// </summary>
        /// <param name="obj">FollowUpForm object under validation</param>
        /// <returns>Appropriate validation results</returns>
        public override ValidationResults Validate(FollowUpFormData obj)
        {
            var validationResults = new ValidationResults();
            
            // The interaction results for the whole form lead the returned list.
            var interactionValidator = new InteractionValidator();
            validationResults.AddAllResults(interactionValidator.Validate(obj));

            IQuestionValidator questionValidator = new QuestionValidator();
            // Holds the first question seen for each number; every result below that names a
            // question points at this stored one, so for a repeated number it is the earlier
            // question.
            var questionNumbers = new Dictionary<int, Question>();

            foreach (Question question in obj.Questions)
            {
                validationResults.AddAllResults(questionValidator.Validate(question));

                if (questionNumbers.ContainsKey(question.QuestionNumber))
                {
                    //found a duplicate
                    validationResults.AddResult(new ValidationResult("Cannot have two questions with the same question number.",
                        questionNumbers[question.QuestionNumber], "FUFVR_QuestionNumberExists",
                        "FUFVR_QuestionNumberExists", null));
                }
                else
                {
                    questionNumbers.Add(question.QuestionNumber, question);
                }

                // Question number 10 becomes "Q10"; only numbers with an enum member of that name
                // get the answer and text-length checks.
                string enumVal = "Q" + Convert.ToString(question.QuestionNumber);

                if (Enum.IsDefined(typeof(IFollowUpFormValidator.MaxQuestionAnswer), enumVal))
                {
                    int maxAnswer = Convert.ToInt32(Enum.Parse(typeof(IFollowUpFormValidator.MaxQuestionAnswer),
                                                                        enumVal));
                    if (question.Answer > maxAnswer)
                    {
                        validationResults.AddResult(new ValidationResult("Question answer is invalid, must be at or below the maximum.",
                        questionNumbers[question.QuestionNumber], "FUFVR_InvalidQuestionMaxAnswer",
                        "FUFVR_InvalidQuestionMaxAnswer", null));
                    }

                    // Numbers with no case below, such as 9, 11 or 12, keep the 999-character
                    // limit.
                    int maxTextAnswerLength = 999;
                    // For example, a 300-character text answer fails on question 6, whose limit is
                    // 250, but passes on question 10, whose limit is 500.
                    switch (question.QuestionNumber)
                    {
                        case 1:
                        case 2:
                        case 3:
                        case 4:
                        case 5:
                            maxTextAnswerLength = 150;
                            break;
                        case 6:
                            maxTextAnswerLength = 250;
                            break;
                        case 7:
                        case 8:
                            maxTextAnswerLength = 50;
                            break;
                        case 10:
                            maxTextAnswerLength = 500;
                            break;
                        default:
                            break;
                    }

                    // checking to see if we have exceeded the length.  For questions 11 and 12 the text answer would be null.
                    if (!string.IsNullOrEmpty(question.TextAnswer) &&
                        (question.TextAnswer.Length > maxTextAnswerLength))
                    {
                        // A text answer fails only when it is longer than the limit, so exactly
                        // 150 characters on question 1 passes.
                        validationResults.AddResult(
                            new ValidationResult("Text Answer is too long.",
                                                 questionNumbers[question.QuestionNumber],
                                                 "FUFVR_TextAnswerTooLong",
                                                 "FUFVR_TextAnswerTooLong", null));
                    }
                }
                else
                {
                    // An unknown number was already stored or found above, so this lookup finds a
                    // question.
                    validationResults.AddResult(new ValidationResult("Question number is invalid.",
                        questionNumbers[question.QuestionNumber], "FUFVR_InvalidQuestionNumber",
                        "FUFVR_InvalidQuestionNumber", null));
                }
            }

            // Both ends are inclusive: 1 or 12 questions pass, while an empty form or one with 13
            // questions adds a single result against the form.
            if ((obj.Questions.Count < 1) || (obj.Questions.Count > 12))
            {
                validationResults.AddResult(new ValidationResult("Invalid number of questions in the FUF test.  A valid range is 1-12.",
                        obj, "FUFVR_InvalidNumberOfQuestions", "FUFVR_InvalidNumberOfQuestions", null));
            }
           
            
            return validationResults;
        }
    }
}
