namespace Encore.DataContainers.UserFields
{
    /// <summary>
    /// The entities that have user and system fields.
    /// </summary>
    public enum UserFieldDefinitionEntity
    {
        Patient = 1,
    }
}
