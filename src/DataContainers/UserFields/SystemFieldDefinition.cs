namespace Encore.DataContainers.UserFields
{
    /// <summary>
    /// A company's setting for one system field.
    /// </summary>
    public class SystemFieldDefinition
    {
        public SystemFieldDefinitionID DefinitionID { get; set; }
        public bool IsRequired { get; set; }
    }
}
