/*
 * Returns a received buffer's bytes from offset 50 up to, but not including, its last byte.
 */
using System;

namespace com.solnobex.BI.Account
{
    /// <summary>
    /// 回補資料
    /// </summary>
    public class Response
    {
        public static byte[] parseReplyData(byte[] buffer)
        {
            byte[] datacontext = new byte[buffer.Length - 51];
            Array.Copy(buffer, 50, datacontext, 0, datacontext.Length);
            return datacontext;
        }
    }
}
