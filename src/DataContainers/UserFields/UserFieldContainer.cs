namespace Encore.DataContainers.UserFields
{
    /// <summary>
    /// A value of a user field, with the field's definition.
    /// </summary>
    public class UserFieldContainer
    {
        public UserFieldDefinition FieldDefinition { get; set; }
        public object Value { get; set; }
    }
}
