using Encore.DataContainers;

namespace Encore.BL.Validation.Interface
{
    /// <summary>
    /// Validates ESS questionnaires of 8 questions.
    /// </summary>
    public abstract class IESSValidator : IValidator<ESSData>
    {
        /// <summary>
        /// The highest answer of each question: every question is answered on a scale of 0 to 3.
        /// </summary>
        public enum MaxQuestionAnswer
        {
            Q1 = 3,
            Q2 = 3,
            Q3 = 3,
            Q4 = 3,
            Q5 = 3,
            Q6 = 3,
            Q7 = 3,
            Q8 = 3,
        }
    }
}
