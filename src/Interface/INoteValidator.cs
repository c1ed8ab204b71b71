using Encore.DataContainers.Communications;

namespace Encore.BL.Validation.Interface
{
    /// <summary>
    /// Validates Note objects.
    /// </summary>
    public abstract class INoteValidator : IValidator<Note>
    {
    }
}
