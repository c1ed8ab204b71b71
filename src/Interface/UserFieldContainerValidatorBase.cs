using Encore.DataContainers.UserFields;

namespace Encore.BL.Validation.Interface
{
    /// <summary>
    /// Validates UserFieldContainer objects.
    /// </summary>
    public abstract class UserFieldContainerValidatorBase : IValidator<UserFieldContainer>
    {
    }
}
