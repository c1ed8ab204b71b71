namespace Encore.DataContainers.Entity
{
    /// <summary>
    /// Where audit records are written.
    /// </summary>
    public enum AuditSinkTypes
    {
        Database = 1,
        File = 2,
        EventLog = 3,
    }
}
