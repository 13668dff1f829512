/*
 * Enumerations for connection state, lane direction, parameter read and write outcome, worker
 * thread state and security rank.
 */
namespace Seltedex.SmartDevice
{
    public enum DeviceStatus
    {
        断开 = 0,
        连接中,
        连接,
        重连,
        停止
    }

    /// <summary>
    /// Each value is a distinct power of two, so directions can be combined bitwise; for example,
    /// 直行 | 左转 gives 3.
    /// </summary>
    public enum RoadType
    {
        直行 = 1,
        左转 = 2,
        右转 = 4,
        调头 = 8,
        非机动车道 = 16,
    }

    public enum ParameterStatus
    {
        Init = 0,       //未参与读写
        Default = 1,    //设备未配置
        Checked = 2,    //读写成功
        UnCheck = 3,    //写入未生效或者读写失败(自动协商模式除外)
    }

    public enum ThreadStatus
    {
        Init = 0,
        Running,
        Stop,
        Exit,
    }
    public enum SECURERANK
    {
        研发级 = 1,
        工程级 = 3,
        用户级 = 5
    }
}
