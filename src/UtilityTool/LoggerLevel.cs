/*
 * Severity levels spaced by 100, from Debug = 100 up to Fatal = 500.
 */
namespace UtilityTool
{
    public enum LoggerLevel
    {
        Debug = 100,
        Info = 200,
        Warn = 300,
        Error = 400,
        Fatal = 500
    }
}
