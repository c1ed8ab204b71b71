using System.Collections.Generic;

namespace Encore.DataContainers.Entity
{
    /// <summary>
    /// The settings of an entity, at one or more levels.
    /// </summary>
    public class EntitySettings : List<EntitySetting>
    {
    }
}
