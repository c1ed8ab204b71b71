// Stand-in for the product database's data access: an in-memory IAppConfigDataAccess and
// IPatientDataAccess that answer from the data their caller put in. Register it with DIContext
// under "AppConfigDataAccess" and "PatientDataAccess".
using System;
using System.Collections.Generic;
using System.Linq;
using Encore.DAL.Interface;
using Encore.DataContainers.UserFields;

namespace Encore.Stubs.DataAccess
{
    public class InMemoryDataAccess : IAppConfigDataAccess, IPatientDataAccess
    {
        /// <summary>
        /// The system field settings, by company and entity.
        /// </summary>
        public Dictionary<(int CompanyId, UserFieldDefinitionEntity Entity), List<SystemFieldDefinition>> SystemFieldDefinitions { get; } =
            new Dictionary<(int, UserFieldDefinitionEntity), List<SystemFieldDefinition>>();

        /// <summary>
        /// Where each patient's bi-level trial stands, by patient id; a patient not here never
        /// started one.
        /// </summary>
        public Dictionary<int, (bool Used, DateTime EndTime, bool? Started)> BiLevelTrialStatuses { get; } =
            new Dictionary<int, (bool, DateTime, bool?)>();

        public IList<SystemFieldDefinition> GetSystemFieldDefinitions(int companyId, UserFieldDefinitionEntity entity)
        {
            List<SystemFieldDefinition> definitions;
            return SystemFieldDefinitions.TryGetValue((companyId, entity), out definitions)
                ? definitions.ToList()
                : new List<SystemFieldDefinition>();
        }

        public void GetPatientBiLevelTrialStatuses(int patientId, out bool isBiLevelTrialUsed,
            out DateTime biLevelTrialEndTime, out bool? isBiLevelTrialStarted)
        {
            (bool Used, DateTime EndTime, bool? Started) status;
            BiLevelTrialStatuses.TryGetValue(patientId, out status);
            isBiLevelTrialUsed = status.Used;
            biLevelTrialEndTime = status.EndTime;
            isBiLevelTrialStarted = status.Started;
        }
    }
}
