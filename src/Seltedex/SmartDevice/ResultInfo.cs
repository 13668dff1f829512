using System.Windows.Forms;

namespace Seltedex.SmartDevice
{
    /// <summary>
    /// Outcome of an operation; a new instance reports failure with an empty message until a caller
    /// sets it.
    /// </summary>
    public class ResultInfo
    {
        /// <summary>
        /// Execute result
        /// </summary>
        /// <remarks>
        /// True is Successfull , False is Fail
        /// </remarks>
        public bool Success { get; set; }
        /// <summary>
        /// Message
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        /// 初始化方法，Success=False;Message=string.Empty;
        /// </summary>
        public ResultInfo()
        {
            Success = false;
            Message = string.Empty;
        }

        public ResultInfo(bool su , string msg)
        {
            Success = su;
            Message = msg;
        }
        /// <summary>
        /// 覆盖ToString功能,默认返回Message
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Returns Message as is, so an instance formats as its message text.
            return Message;
        }
    }
}
