/*
 * One entry of a device's log list (SeltedexDevice.DeviceLogs).
 */
namespace Seltedex.ProtocolTool
{
    public class SysLog
    {
    }
}
