using Encore.DataContainers.Communications;

namespace Encore.BL.Validation.Interface
{
    /// <summary>
    /// Validates Reminder objects.
    /// </summary>
    public abstract class IReminderValidator : IValidator<Reminder>
    {
    }
}
