using System.Collections.Generic;

namespace Encore.DataContainers.UserFields
{
    /// <summary>
    /// The definition of a user field: its label, kind of value and the limits on it. Lengths
    /// limit text fields; minimum, maximum, default and the list of values are of the field's own
    /// type (string, double or DateTime).
    /// </summary>
    public class UserFieldDefinition
    {
        public string Label { get; set; } = string.Empty;
        public UserFieldDefinitionDataType DataType { get; set; }
        public bool IsRequired { get; set; }
        public int? MinimumLength { get; set; }
        public int? MaximumLength { get; set; }
        public object MinimumValue { get; set; }
        public object MaximumValue { get; set; }
        public object DefaultValue { get; set; }
        public List<object> ListOfValues { get; set; } = new List<object>();
    }
}
