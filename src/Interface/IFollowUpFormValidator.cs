using Encore.DataContainers;

namespace Encore.BL.Validation.Interface
{
    /// <summary>
    /// Validates follow-up forms of 1 to 12 questions.
    /// </summary>
    public abstract class IFollowUpFormValidator : IValidator<FollowUpFormData>
    {
        /// <summary>
        /// The highest answer of each question: questions 1 to 10 are answered no (0) or yes (1)
        /// with a text answer, questions 11 and 12 on a scale of 0 to 5 without one.
        /// </summary>
        public enum MaxQuestionAnswer
        {
            Q1 = 1,
            Q2 = 1,
            Q3 = 1,
            Q4 = 1,
            Q5 = 1,
            Q6 = 1,
            Q7 = 1,
            Q8 = 1,
            Q9 = 1,
            Q10 = 1,
            Q11 = 5,
            Q12 = 5,
        }
    }
}
