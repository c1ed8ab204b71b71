using System.Collections.Generic;

namespace Encore.DataContainers
{
    /// <summary>
    /// A person's contact methods.
    /// </summary>
    public class ContactMethodsData : List<ContactMethodData>
    {
        /// <summary>
        /// The first contact method of the given type, or null when there is none.
        /// </summary>
        public ContactMethodData Get(ContactMethodTypes type)
        {
            return Find(contactMethod => contactMethod.Type == type);
        }
    }
}
