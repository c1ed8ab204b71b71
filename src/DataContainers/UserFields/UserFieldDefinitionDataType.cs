namespace Encore.DataContainers.UserFields
{
    /// <summary>
    /// The kinds of value a user field holds.
    /// </summary>
    public enum UserFieldDefinitionDataType
    {
        TextField = 1,
        NumberField = 2,
        DateField = 3,
    }
}
