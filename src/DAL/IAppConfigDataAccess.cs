using System.Collections.Generic;
using Encore.DataContainers.UserFields;

namespace Encore.DAL.Interface
{
    /// <summary>
    /// Reads the program's configuration from the database.
    /// </summary>
    public interface IAppConfigDataAccess
    {
        /// <summary>
        /// The company's system field settings for one kind of entity.
        /// </summary>
        IList<SystemFieldDefinition> GetSystemFieldDefinitions(int companyId, UserFieldDefinitionEntity entity);
    }
}
