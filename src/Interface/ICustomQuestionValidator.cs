using Encore.DataContainers.CustomQuestionnaire;

namespace Encore.BL.Validation.Interface
{
    /// <summary>
    /// Validates CustomQuestion objects.
    /// </summary>
    public abstract class ICustomQuestionValidator : IValidator<CustomQuestion>
    {
    }
}
