namespace Encore.DataContainers.Entity
{
    /// <summary>
    /// The definition of an entity setting; two definitions with the same id are equal.
    /// </summary>
    public record EntitySettingDefinition(EntitySettingDefinitionId Id);
}
