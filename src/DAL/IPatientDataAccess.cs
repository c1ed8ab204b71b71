using System;

namespace Encore.DAL.Interface
{
    /// <summary>
    /// Reads patients from the database.
    /// </summary>
    public interface IPatientDataAccess
    {
        /// <summary>
        /// Where the patient's bi-level trial stands: whether it was used, when it ends and
        /// whether it started (null when it never did).
        /// </summary>
        void GetPatientBiLevelTrialStatuses(int patientId, out bool isBiLevelTrialUsed,
            out DateTime biLevelTrialEndTime, out bool? isBiLevelTrialStarted);
    }
}
