using System;
using System.Text;
using com.solnobex.BI.Account;
using Xunit;

public class AccountFrameTests
{
    static string Ascii(byte[] b, int start, int length)
    {
        return Encoding.ASCII.GetString(b, start, length);
    }

    [Fact]
    public void PositionRequestIsAFramedFixedWidthBody()
    {
        byte[] frame = Request.CombinePositionRequest("I", "F0001", "1234567", "G1", "DEMO01", "3");

        int body = 8 + 1 + 7 + 7 + 3 + 6 + 3 + 6 + 1;
        Assert.Equal(50 + body + 1, frame.Length);
        Assert.Equal((byte)'P', frame[0]);
        Assert.Equal(AccountSockClientParserFunction.SOLNOBEXSocketHead.position, frame[0]);
        Assert.Equal(0, frame[48]);
        Assert.Equal(body, frame[49]);
        Assert.Equal("QRYSKEEPIF0001  1234567G1 DEMO01         3", Ascii(frame, 50, body));
        Assert.Equal(0x0A, frame[frame.Length - 1]);
    }

    [Fact]
    public void EncodingKeepsTheHeaderAndRoundTripsTheWholeFrame()
    {
        byte[] frame = Request.CombinePositionRequest("I", "F0001", "1234567", "G1", "DEMO01", "3");
        byte[] encoded = AccountSockClientParserFunction.EncodeData(frame);

        Assert.Equal(Ascii(frame, 0, 50), Ascii(encoded, 0, 50));
        Assert.NotEqual(Ascii(frame, 50, 42), Ascii(encoded, 50, 42));
        Assert.Equal(frame, AccountSockClientParserFunction.DecodeData(encoded));
        // A body whose last byte has its top bit set keeps it too.
        frame[frame.Length - 2] = 0xFF;
        Assert.Equal(frame, AccountSockClientParserFunction.DecodeData(AccountSockClientParserFunction.EncodeData(frame)));
    }

    [Fact]
    public void ShortBuffersAreReturnedOrRefused()
    {
        byte[] one = { 7 };
        Assert.Same(one, AccountSockClientParserFunction.EncodeData(one));
        Assert.Same(one, AccountSockClientParserFunction.DecodeData(one));
        Assert.Throws<ArgumentOutOfRangeException>(() => AccountSockClientParserFunction.EncodeData(new byte[50]));
        Assert.Throws<ArgumentOutOfRangeException>(() => AccountSockClientParserFunction.DecodeData(new byte[50]));
    }

    [Fact]
    public void ReplyParsersRefuseABufferShorterThanTheirLayout()
    {
        Assert.Equal(new byte[] { 1, 2 }, Response.parseReplyData(Frame(new byte[] { 1, 2 })));
        Assert.ThrowsAny<Exception>(() => Response.parseReplyData(new byte[50]));

        var response = new AccountSockClientParserFunction.SOLNOBEXPositionResponse();
        Assert.ThrowsAny<ArgumentException>(() =>
            ParserStruct<AccountSockClientParserFunction.SOLNOBEXPositionResponse>.ByteArrayToStructure(new byte[10], ref response));
        Assert.ThrowsAny<ArgumentException>(() =>
            ParserStruct<AccountSockClientParserFunction.SOLNOBEXPositionResponse>.ByteArrayToStructure(new byte[600], 200, ref response));
    }

    static byte[] Frame(byte[] body)
    {
        return Request.getDDSCRAW(AccountSockClientParserFunction.SOLNOBEXSocketHead.account, body);
    }
}
