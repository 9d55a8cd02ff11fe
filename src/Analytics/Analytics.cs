/*
 * Declares status, log level and gender enums; EventRecordStatus runs from Failed = 0 to
 * LoggingDelayed = 5.
 */
namespace Analytics
{
    public enum EventRecordStatus
    {
        Failed = 0,
        Recorded,
        UniqueCountExceeded,
        ParamsCountExceeded,
        LogCountExceeded,
        LoggingDelayed,
    }

    public enum LogLevel
    {
        None = 0,
        CriticalOnly,
        Debug,
        All,
    }

    public enum UserGender
    {
        None,
        Male,
        Female
    }
}
