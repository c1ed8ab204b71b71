using System;
using System.Globalization;

namespace Encore.DataContainers.Entity
{
    /// <summary>
    /// The value of one setting at one level, and whether it was added or changed since it was
    /// stored.
    /// </summary>
    public class EntitySetting
    {
        public EntitySettingDefinition Definition { get; set; }
        public int Level { get; set; }
        public object Value { get; set; }
        public bool IsNew { get; set; }
        public bool WasModified { get; set; }

        /// <summary>
        /// The value as a T; a setting with no value gives the default of T.
        /// </summary>
        public T GetValue<T>()
        {
            return Value == null ? default(T) : (T)Convert.ChangeType(Value, typeof(T), CultureInfo.InvariantCulture);
        }
    }
}
