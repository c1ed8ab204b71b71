namespace Encore.DataContainers.Entity
{
    /// <summary>
    /// The entity setting definitions that code looks up by name.
    /// </summary>
    public static class EntitySettingDefinitions
    {
        public static readonly EntitySettingDefinition NotificationFlagLeakUnits =
            new EntitySettingDefinition(EntitySettingDefinitionId.NotificationFlagLeakUnits);
    }
}
