using System;

namespace Dot1xUsbSettingTool
{
    /// <summary>
    /// Thrown when input cannot be used; ErrorCode tells the caller which failure it was.
    /// </summary>
    public class CmdifException : Exception
    {
        public int ErrorCode { get; }

        public CmdifException(int errorCode)
            : base("CmdifException: error code " + errorCode)
        {
            ErrorCode = errorCode;
        }
    }
}
