using Encore.DataContainers;

namespace Encore.BL.Validation.Interface
{
    /// <summary>
    /// Validates short FOSQ questionnaires of 10 questions.
    /// </summary>
    public abstract class IShortFOSQValidator : IValidator<ShortFOSQData>
    {
        /// <summary>
        /// The highest answer of each question: every question is answered on a scale of 0 to 4.
        /// </summary>
        public enum MaxQuestionAnswer
        {
            Q1 = 4,
            Q2 = 4,
            Q3 = 4,
            Q4 = 4,
            Q5 = 4,
            Q6 = 4,
            Q7 = 4,
            Q8 = 4,
            Q9 = 4,
            Q10 = 4,
        }
    }
}
