using Encore.DataContainers;

namespace Encore.BL.Validation.Interface
{
    /// <summary>
    /// Validates Question objects.
    /// </summary>
    public abstract class IQuestionValidator : IValidator<Question>
    {
    }
}
