using Encore.DataContainers;

namespace Encore.BL.Validation.Interface
{
    /// <summary>
    /// Validates InteractionData objects.
    /// </summary>
    public abstract class IInteractionValidator : IValidator<InteractionData>
    {
    }
}
