using System.Collections.Generic;

namespace Encore.DataContainers
{
    /// <summary>
    /// A functional outcomes of sleep questionnaire; one created in the UI holds every question.
    /// </summary>
    public class FOSQData : InteractionData
    {
        public List<Question> Questions { get; set; } = new List<Question>();
        public bool CreatedViaUI { get; set; }
    }
}
