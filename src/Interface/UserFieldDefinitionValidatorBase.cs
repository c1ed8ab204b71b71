using Encore.DataContainers.UserFields;

namespace Encore.BL.Validation.Interface
{
    /// <summary>
    /// Validates UserFieldDefinition objects.
    /// </summary>
    public abstract class UserFieldDefinitionValidatorBase : IValidator<UserFieldDefinition>
    {
    }
}
