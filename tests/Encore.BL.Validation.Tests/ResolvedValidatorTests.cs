/*
 * Checks validators fetched by name from DIContext. An unknown name must throw EncoreNetException.
 * The office detail validator must accept a filled office and report each field that is out of
 * range. The follow-up form validator must hold a form to 1 to 12 questions, with limits on each
 * answer and text. The tests compare ordered result keys, so a change in the order a validator
 * reports in also fails them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Encore.BL.Validation.Interface;
using Encore.DataContainers;
using Encore.DataContainers.BusinessUnits;
using Encore.DI;
using Encore.Exception;
using Xunit;

namespace Encore.BL.Validation.Tests
{
    public class ResolvedValidatorTests
    {
        [Fact]
        public void UnknownNameFails()
        {
            Assert.Throws<EncoreNetException>(() => DIContext.GetObject("NoSuchValidator"));
        }

        [Fact]
        public void OfficeDetailKeepsItsFieldsWithinTheirLengths()
        {
            var validator = (IOfficeDetailValidator)DIContext.GetObject("OfficeDetailValidator");
            // WorkPhone is 25 digits plus a trailing space, 26 characters in all, and it passes,
            // while the 26 digits set below fail: the length limit is expected on the trimmed
            // value.
            var office = new OfficeDetail { OfficeName = "North", Email = "north@example.com", TimeZone = 4, WorkPhone = new string('5', 25) + " " };
            Assert.Empty(validator.Validate(office));

            office.Email = "north at example";
            office.WorkPhone = new string('5', 26);
            office.Fax = new string('5', 26);
            office.Url = new string('u', 101);
            office.TimeZone = 0;
            office.OfficeType = (OfficeTypes)9;
            office.Address.City = new string('c', 101);
            var results = validator.Validate(office);
            // The expected order is email, then address, then the office's own fields, which is
            // not the order they were set in; TimeZone 0 and the undefined OfficeTypes value 9
            // each fail.
            Assert.Equal(new[] { "EmailAddressVR_InvalidEmailAddress", "AddressVR_InvalidCity", "OfficeDetailVR_InvalidFaxNumber", "OfficeDetailVR_InvalidUrl",
                    "OfficeDetailVR_InvalidWorkPhoneNumber", "OfficeDetailVR_InvalidTimeZoneId", "OfficeDetailVR_InvalidOfficeType" },
                results.Keys());
            Assert.Equal("Invalid work phone number. Number can not contain more than 25 characters", results.Single(r => r.Key == "OfficeDetailVR_InvalidWorkPhoneNumber").Message);
        }

        private static FollowUpFormData Form(int count)
        {
            // Questions are numbered 1 to count, each with answer 1 and a short text, which the
            // first assertion below shows is valid at 12.
            var questions = Enumerable.Range(1, count).Select(n => new Question { QuestionNumber = n, Answer = 1, TextAnswer = "fine" }).ToList();
            return new FollowUpFormData { InteractionTime = DateTime.UtcNow, Questions = questions };
        }

        [Fact]
        public void FollowUpFormHas1To12QuestionsWithinTheirAnswerAndTextLimits()
        {
            var validator = (IFollowUpFormValidator)DIContext.GetObject("FollowUpFormValidator");
            Assert.Empty(validator.Validate(Form(12)));

            FollowUpFormData form = Form(12);
            form.Questions[0].TextAnswer = new string('t', 151);
            form.Questions[5].TextAnswer = new string('t', 250);
            form.Questions[7].Answer = 2;
            form.Questions[8].TextAnswer = new string('t', 999);
            form.Questions[9].TextAnswer = new string('t', 501);
            form.Questions.Add(new Question { QuestionNumber = 13 });
            // Question 1 fails at 151 characters and question 9 at 999, while question 6 passes at
            // 250 and question 10 at 501, so text limits depend on the question number; question 8
            // fails with answer 2, and the added question 13 fails on its number and on the total
            // of 13.
            Assert.Equal(new[] { "FUFVR_TextAnswerTooLong", "FUFVR_InvalidQuestionMaxAnswer", "FUFVR_TextAnswerTooLong", "FUFVR_InvalidQuestionNumber", "FUFVR_InvalidNumberOfQuestions" },
                validator.Validate(form).Keys());
            Assert.Equal(new[] { "FUFVR_InvalidNumberOfQuestions" }, validator.Validate(Form(0)).Keys());
        }
    }
}
