namespace Encore.DataContainers.CustomQuestionnaire
{
    /// <summary>
    /// A question of a custom questionnaire, with its response as text.
    /// </summary>
    public class CustomQuestion
    {
        public CustomQuestionType Type { get; set; }
        public bool Required { get; set; }
        public string Response { get; set; } = string.Empty;
    }
}
