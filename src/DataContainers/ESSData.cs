using System.Collections.Generic;

namespace Encore.DataContainers
{
    /// <summary>
    /// An Epworth sleepiness scale questionnaire.
    /// </summary>
    public class ESSData : InteractionData
    {
        public List<Question> Questions { get; set; } = new List<Question>();
    }
}
