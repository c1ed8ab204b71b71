/*
 * Tests the questionnaire validators on answer ranges, question numbers and counts. Answered
 * builds questions numbered from 1, all with the same answer. FOSQ and ShortFOSQ created through
 * the UI need a fixed number of questions. An uploaded FOSQ may have fewer, while ESS always needs
 * eight. Keys are compared in order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Encore.BL.Validation.Interface;
using Encore.DataContainers;
using Encore.DI;
using Xunit;

namespace Encore.BL.Validation.Tests
{
    public class QuestionnaireTests
    {
        private static List<Question> Answered(int count, int answer)
        {
            // For example, Answered(3, 0) gives questions 1, 2 and 3, each answered 0.
            return Enumerable.Range(1, count).Select(n => new Question { QuestionNumber = n, Answer = answer }).ToList();
        }

        [Fact]
        public void FOSQCreatedInTheUIHas30QuestionsAnswered0To4()
        {
            Assert.Empty(new FOSQValidator().Validate(new FOSQData { InteractionTime = DateTime.UtcNow, CreatedViaUI = true, Questions = Answered(30, 4) }));

            var questions = Answered(29, 4);
            // Question 1 is answered 5, above the maximum. An extra question number 2 duplicates
            // an existing one and brings the total to 30, so no count key appears.
            questions[0].Answer = 5;
            questions.Add(new Question { QuestionNumber = 2, Answer = 1 });
            Assert.Equal(new[] { "FOSQVR_InvalidQuestionMaxAnswer", "FOSQVR_QuestionNumberExists" },
                new FOSQValidator().Validate(new FOSQData { InteractionTime = DateTime.UtcNow, CreatedViaUI = true, Questions = questions }).Keys());
            // Twenty-nine valid questions fail on the count alone.
            Assert.Equal(new[] { "FOSQVR_InvalidNumberOfQuestions" },
                new FOSQValidator().Validate(new FOSQData { InteractionTime = DateTime.UtcNow, CreatedViaUI = true, Questions = Answered(29, 4) }).Keys());
        }

        [Fact]
        public void FOSQUploadedMayHaveFewerQuestionsButNoUnknownNumber()
        {
            // An FOSQ not created through the UI passes with just three questions.
            Assert.Empty(new FOSQValidator().Validate(new FOSQData { InteractionTime = DateTime.UtcNow, Questions = Answered(3, 0) }));

            var questions = new List<Question> { new Question { QuestionNumber = 31, Answer = -1 } };
            // An answer of -1 is reported by the general question check and by the FOSQ minimum
            // check. Number 31 is outside the FOSQ numbers.
            Assert.Equal(new[] { "QuestionVR_InvalidQuestionAnswer", "FOSQVR_InvalidQuestionMinAnswer", "FOSQVR_InvalidQuestionNumber" },
                new FOSQValidator().Validate(new FOSQData { InteractionTime = DateTime.UtcNow, Questions = questions }).Keys());
            // Thirty-one questions fail both on question 31's number and on the count.
            Assert.Equal(new[] { "FOSQVR_InvalidQuestionNumber", "FOSQVR_InvalidNumberOfQuestions" },
                new FOSQValidator().Validate(new FOSQData { InteractionTime = DateTime.UtcNow, Questions = Answered(31, 0) }).Keys());
        }

        [Fact]
        public void ShortFOSQCreatedInTheUIHas10QuestionsAnswered0To4()
        {
            Assert.Empty(new ShortFOSQValidator().Validate(new ShortFOSQData { InteractionTime = DateTime.UtcNow, CreatedViaUI = true, Questions = Answered(10, 4) }));
            // A short FOSQ not created through the UI passes with no questions set.
            Assert.Empty(new ShortFOSQValidator().Validate(new ShortFOSQData { InteractionTime = DateTime.UtcNow }));

            var questions = Answered(9, 4);
            // The ninth answer is 5, and number 11 is out of range. The total is 10, so only these
            // two keys come back.
            questions[8].Answer = 5;
            questions.Add(new Question { QuestionNumber = 11, Answer = 0 });
            Assert.Equal(new[] { "ShortFOSQVR_InvalidQuestionMaxAnswer", "ShortFOSQVR_InvalidQuestionNumber" },
                new ShortFOSQValidator().Validate(new ShortFOSQData { InteractionTime = DateTime.UtcNow, CreatedViaUI = true, Questions = questions }).Keys());
            // Nine questions fail the count when created through the UI.
            Assert.Equal(new[] { "ShortFOSQVR_InvalidNumberOfQuestions" },
                new ShortFOSQValidator().Validate(new ShortFOSQData { InteractionTime = DateTime.UtcNow, CreatedViaUI = true, Questions = Answered(9, 0) }).Keys());
        }

        [Fact]
        public void ESSHasExactly8QuestionsAnswered0To3()
        {
            Assert.Empty(new ESSValidator().Validate(new ESSData { InteractionTime = DateTime.UtcNow, Questions = Answered(8, 3) }));

            var questions = Answered(8, 3);
            questions[2].Answer = 4;
            // Renumbering the last question to 1 makes a duplicate while keeping eight questions.
            // Answer 4 is above the ESS maximum of 3.
            questions[7].QuestionNumber = 1;
            Assert.Equal(new[] { "ESSVR_InvalidQuestionMaxAnswer", "ESSVR_QuestionNumberExists" },
                new ESSValidator().Validate(new ESSData { InteractionTime = DateTime.UtcNow, Questions = questions }).Keys());
            // Seven questions fail the exact count of eight.
            Assert.Equal(new[] { "ESSVR_InvalidNumberOfQuestions" },
                new ESSValidator().Validate(new ESSData { InteractionTime = DateTime.UtcNow, Questions = Answered(7, 0) }).Keys());
        }
    }
}
