namespace Encore.DataContainers.CustomQuestionnaire
{
    /// <summary>
    /// The kinds of answer a custom question takes.
    /// </summary>
    public enum CustomQuestionType
    {
        Boolean = 1,
        Date = 2,
        Numeric = 3,
        Text = 4,
    }
}
