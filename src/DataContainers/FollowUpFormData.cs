using System.Collections.Generic;

namespace Encore.DataContainers
{
    /// <summary>
    /// A follow-up form questionnaire.
    /// </summary>
    public class FollowUpFormData : InteractionData
    {
        public List<Question> Questions { get; set; } = new List<Question>();
    }
}
