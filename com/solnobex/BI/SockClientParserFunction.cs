using com.solnobex.BI.Account;

namespace com.solnobex.BI
{
    /// <summary>
    /// The trade and market sockets' name for the frame functions of the account layer: the
    /// header and the bit rotation of EncodeData/DecodeData are the same on every socket.
    /// </summary>
    public class SockClientParserFunction : AccountSockClientParserFunction
    {
        /// <summary>
        /// NEWSEQ of a frame's header (bytes 18 to 25) as text, for the log.
        /// </summary>
        public static string getSOLNOBEXRawDataNewSeq(byte[] buffer)
        {
            return System.Text.Encoding.ASCII.GetString(buffer, 18, 8);
        }
    }
}
