using System.Collections.Generic;

namespace Encore.DataContainers
{
    /// <summary>
    /// A short functional outcomes of sleep questionnaire; one created in the UI holds every question.
    /// </summary>
    public class ShortFOSQData : InteractionData
    {
        public List<Question> Questions { get; set; } = new List<Question>();
        public bool CreatedViaUI { get; set; }
    }
}
