using Encore.DataContainers;

namespace Encore.BL.Validation.Interface
{
    /// <summary>
    /// Validates FOSQ questionnaires of 30 questions.
    /// </summary>
    public abstract class IFOSQValidator : IValidator<FOSQData>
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
            Q11 = 4,
            Q12 = 4,
            Q13 = 4,
            Q14 = 4,
            Q15 = 4,
            Q16 = 4,
            Q17 = 4,
            Q18 = 4,
            Q19 = 4,
            Q20 = 4,
            Q21 = 4,
            Q22 = 4,
            Q23 = 4,
            Q24 = 4,
            Q25 = 4,
            Q26 = 4,
            Q27 = 4,
            Q28 = 4,
            Q29 = 4,
            Q30 = 4,
        }
    }
}
