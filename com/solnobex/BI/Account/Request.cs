/*
 * Builds the outgoing request frames for the account, position and two-leg requests. Each public
 * Combine method fills one fixed-width request structure from its arguments. Text is right-padded
 * with spaces and numbers are left-padded with zeros. The structure is turned into bytes by
 * AccountSockClientParserFunction.StructureToByteArray, and those bytes are passed with a one-byte
 * head code to getDDSCRAW. getDDSCRAW prepends a header stamped with the local time and the
 * payload length, then appends a 0x0A terminator. The class has no fields and keeps nothing
 * between calls, so the methods can be called in any order.
 */
using System;
using System.Linq;
using System.Text;

namespace com.solnobex.BI.Account
{
    /// <summary>
    /// Every member is static, and every call returns a newly allocated frame. Callers never share
    /// a buffer.
    /// </summary>
    public class Request
    {
        /// <summary>
        /// Builds the QRYSKEEP query. Each string argument is right-padded with spaces to its field
        /// width: MTYPE 1, FIRM 7, ACTNO 7, GROUP 3, TRADER 6 and QTYPE 1. PadRight never shortens
        /// a string, so a longer value stays longer than its field. A null argument throws
        /// NullReferenceException before any bytes are produced.
        /// </summary>
        public static byte[] CombinePositionRequest(string MTYPE, string FIRM, string ACTNO, string GROUP, string TRADER, string QTYPE)
        {
            // WEBID and NMVSEQ are sent as 3 and 6 spaces in every call. Encoding.ASCII replaces
            // any non-ASCII character with '?', so each character becomes exactly one byte and the
            // padded widths hold in bytes too.
            byte[] datas = AccountSockClientParserFunction.StructureToByteArray(new AccountSockClientParserFunction.SOLNOBEXPositionRequest()
                {
                    FCODE=System.Text.Encoding.ASCII.GetBytes("QRYSKEEP".PadRight(8, ' ')),
                    MTYPE = System.Text.Encoding.ASCII.GetBytes(MTYPE.PadRight(1, ' ')),
                    FIRM=System.Text.Encoding.ASCII.GetBytes(FIRM.PadRight(7,' ')),
                    ACTNO=System.Text.Encoding.ASCII.GetBytes(ACTNO.PadRight(7,' ')),
                    GROUP=System.Text.Encoding.ASCII.GetBytes(GROUP.PadRight(3,' ')),
                    TRADER=System.Text.Encoding.ASCII.GetBytes(TRADER.PadRight(6,' ')),
                    WEBID=System.Text.Encoding.ASCII.GetBytes("".PadRight(3,' ')),
                    NMVSEQ=System.Text.Encoding.ASCII.GetBytes("".PadRight(6,' ')),
                    QTYPE=System.Text.Encoding.ASCII.GetBytes(QTYPE.PadRight(1,' '))
                });

            // The head code is written as the first byte of the frame. It must name the same
            // layout as the structure built above.
            return getDDSCRAW(AccountSockClientParserFunction.SOLNOBEXSocketHead.position, datas);
        }

        /// <summary>
        /// Builds the QRYSFINA query. The FIRM, ACTNO, GROUP and TRADER widths match
        /// CombinePositionRequest, but there is no MTYPE or QTYPE. Instead the payload ends with a
        /// 3-character CURRENCY, so a two-letter code "AB" is sent as "AB ".
        /// </summary>
        public static byte[] CombineAccountRequest(string FIRM, string ACTNO, string GROUP, string TRADER, string CURRENCY)
        {
            byte[] datas = AccountSockClientParserFunction.StructureToByteArray(new AccountSockClientParserFunction.SOLNOBEXAccountRequest()
            {
                FCODE = System.Text.Encoding.ASCII.GetBytes("QRYSFINA".PadRight(8, ' ')),
                FIRM=System.Text.Encoding.ASCII.GetBytes(FIRM.PadRight(7, ' ')),
                ACTNO=System.Text.Encoding.ASCII.GetBytes(ACTNO.PadRight(7, ' ')),
                GROUP=System.Text.Encoding.ASCII.GetBytes(GROUP.PadRight(3, ' ')),
                TRADER=System.Text.Encoding.ASCII.GetBytes(TRADER.PadRight(6, ' ')),
                WEBID=System.Text.Encoding.ASCII.GetBytes("".PadRight(3, ' ')),
                NMVSEQ=System.Text.Encoding.ASCII.GetBytes("".PadRight(6, ' ')),
                CURRENCY=System.Text.Encoding.ASCII.GetBytes(CURRENCY.PadRight(3, ' '))
            });

            // Sent under the account head code, which pairs with the SOLNOBEXAccountRequest
            // layout.
            return getDDSCRAW(AccountSockClientParserFunction.SOLNOBEXSocketHead.account, datas);
        }

        /// <summary>
        /// Builds the QRYKEEPA query. It identifies the account by FIRM and ACTNO only, because
        /// this structure has no GROUP or TRADER fields. MTYPE and QTYPE are one character each.
        /// </summary>
        public static byte[] CombinePositionAllRequest(string MTYPE, string FIRM, string ACTNO,string QTYPE)
        {
            byte[] datas = AccountSockClientParserFunction.StructureToByteArray(new AccountSockClientParserFunction.SOLNOBEXPositionAllRequest()
            {
                FCODE = System.Text.Encoding.ASCII.GetBytes("QRYKEEPA".PadRight(8, ' ')),
                MTYPE = System.Text.Encoding.ASCII.GetBytes(MTYPE.PadRight(1, ' ')),
                FIRM = System.Text.Encoding.ASCII.GetBytes(FIRM.PadRight(7, ' ')),
                ACTNO = System.Text.Encoding.ASCII.GetBytes(ACTNO.PadRight(7, ' ')),
                WEBID = System.Text.Encoding.ASCII.GetBytes("".PadRight(3, ' ')),
                NMVSEQ = System.Text.Encoding.ASCII.GetBytes("".PadRight(6, ' ')),
                QTYPE = System.Text.Encoding.ASCII.GetBytes(QTYPE.PadRight(1, ' '))
            });

            return getDDSCRAW(AccountSockClientParserFunction.SOLNOBEXSocketHead.PositionAll, datas);
        }

        /// <summary>
        /// Builds the QRYKEEPB query. It uses the same SOLNOBEXPositionAllRequest structure as
        /// CombinePositionAllRequest, but sends the PositionAll2 head code.
        /// </summary>
        public static byte[] CombinePositionAll2Request(string MTYPE, string FIRM, string ACTNO, string QTYPE)
        {
            byte[] datas = AccountSockClientParserFunction.StructureToByteArray(new AccountSockClientParserFunction.SOLNOBEXPositionAllRequest()
            {
                FCODE = System.Text.Encoding.ASCII.GetBytes("QRYKEEPB".PadRight(8, ' ')),
                MTYPE = System.Text.Encoding.ASCII.GetBytes(MTYPE.PadRight(1, ' ')),
                FIRM = System.Text.Encoding.ASCII.GetBytes(FIRM.PadRight(7, ' ')),
                ACTNO = System.Text.Encoding.ASCII.GetBytes(ACTNO.PadRight(7, ' ')),
                WEBID = System.Text.Encoding.ASCII.GetBytes("".PadRight(3, ' ')),
                NMVSEQ = System.Text.Encoding.ASCII.GetBytes("".PadRight(6, ' '))
            });

            return getDDSCRAW(AccountSockClientParserFunction.SOLNOBEXSocketHead.PositionAll2, datas);
        }

        /// <summary>
        /// Builds the NETCOVFU request. It describes two legs, each given by commodity, month,
        /// call/put flag, strike price and buy/sell flag, followed by an action and a quantity.
        /// Idate, Itime, Webid and Nmvseq are sent blank; they are not filled from the clock.
        /// </summary>
        public static byte[] CombineNetRequest(string Bhno, string Custno, string Exgid, string Commid1, string Month1, string CP1, decimal Strikeprice1, string BS1, string Commid2, string Month2, string CP2, decimal Strikeprice2, string BS2, string Action, int Qty) {
            // Each strike price becomes 13 digits with six implied decimals. For example, 18000.5
            // formats as "0018000.500000", removing the dot gives "0018000500000", and PadLeft(13)
            // changes nothing for non-negative values below 10,000,000. Digits beyond the sixth
            // decimal are rounded away by the format. Qty is zero-padded to 5, so 12 becomes
            // "00012", and a longer number is kept whole.
            byte[] datas = AccountSockClientParserFunction.StructureToByteArray(new AccountSockClientParserFunction.SOLNOBEXNetRequest()
            {
                FCODE = System.Text.Encoding.ASCII.GetBytes("NETCOVFU".PadRight(8, ' ')),
                Idate = System.Text.Encoding.ASCII.GetBytes("".PadRight(8, ' ')),
                Itime = System.Text.Encoding.ASCII.GetBytes("".PadRight(6, ' ')),
                Webid = System.Text.Encoding.ASCII.GetBytes("".PadRight(3, ' ')),
                Nmvseq = System.Text.Encoding.ASCII.GetBytes("".PadRight(6, ' ')),
                Bhno = System.Text.Encoding.ASCII.GetBytes(Bhno.PadRight(3, ' ')),
                Custno = System.Text.Encoding.ASCII.GetBytes(Custno.PadRight(7, ' ')),
                Exgid = System.Text.Encoding.ASCII.GetBytes(Exgid.PadRight(6, ' ')),
                Commid1 = System.Text.Encoding.ASCII.GetBytes(Commid1.PadRight(10, ' ')),
                Month1 = System.Text.Encoding.ASCII.GetBytes(Month1.PadRight(6, ' ')),
                CP1 = System.Text.Encoding.ASCII.GetBytes(CP1.PadRight(1, ' ')),
                Strikeprice1 = System.Text.Encoding.ASCII.GetBytes((Strikeprice1.ToString("0000000.000000").Replace(".","").PadLeft(13,'0'))),
                BS1 = System.Text.Encoding.ASCII.GetBytes(BS1.PadRight(1, ' ')),
                Commid2 = System.Text.Encoding.ASCII.GetBytes(Commid2.PadRight(10, ' ')),
                Month2 = System.Text.Encoding.ASCII.GetBytes(Month2.PadRight(6, ' ')),
                CP2 = System.Text.Encoding.ASCII.GetBytes(CP2.PadRight(1, ' ')),
                Strikeprice2 = System.Text.Encoding.ASCII.GetBytes((Strikeprice2.ToString("0000000.000000").Replace(".", "").PadLeft(13, '0'))),
                BS2 = System.Text.Encoding.ASCII.GetBytes(BS2.PadRight(1, ' ')),
                Action = System.Text.Encoding.ASCII.GetBytes(Action.PadRight(1, ' ')),
                Qty = System.Text.Encoding.ASCII.GetBytes(Qty.ToString().PadLeft(5, '0'))
            });
            // Head byte 96 must match the SOLNOBEXNetRequest layout built above.
            return getDDSCRAW(AccountSockClientParserFunction.SOLNOBEXSocketHead.Net, datas);
        }

        /// <summary>
        /// Builds the NETSEPA1 request with the Combine structure and head code. Its field widths
        /// and strike-price encoding match CombineNetRequest. The difference is that Qty is padded
        /// to 6 digits, so 12 becomes "000012".
        /// </summary>
        public static byte[] CombineCombineRequest(string Bhno, string Custno, string Exgid, string Commid1, string Month1, string CP1, decimal Strikeprice1, string BS1, string Commid2, string Month2, string CP2, decimal Strikeprice2, string BS2, string Action, int Qty)
        {
            byte[] datas = AccountSockClientParserFunction.StructureToByteArray(new AccountSockClientParserFunction.SOLNOBEXCombineRequest()
            {
                FCODE = System.Text.Encoding.ASCII.GetBytes("NETSEPA1".PadRight(8, ' ')),
                Idate = System.Text.Encoding.ASCII.GetBytes("".PadRight(8, ' ')),
                Itime = System.Text.Encoding.ASCII.GetBytes("".PadRight(6, ' ')),
                Webid = System.Text.Encoding.ASCII.GetBytes("".PadRight(3, ' ')),
                Nmvseq = System.Text.Encoding.ASCII.GetBytes("".PadRight(6, ' ')),
                Bhno = System.Text.Encoding.ASCII.GetBytes(Bhno.PadRight(3, ' ')),
                Custno = System.Text.Encoding.ASCII.GetBytes(Custno.PadRight(7, ' ')),
                Exgid = System.Text.Encoding.ASCII.GetBytes(Exgid.PadRight(6, ' ')),
                Commid1 = System.Text.Encoding.ASCII.GetBytes(Commid1.PadRight(10, ' ')),
                Month1 = System.Text.Encoding.ASCII.GetBytes(Month1.PadRight(6, ' ')),
                CP1 = System.Text.Encoding.ASCII.GetBytes(CP1.PadRight(1, ' ')),
                Strikeprice1 = System.Text.Encoding.ASCII.GetBytes((Strikeprice1.ToString("0000000.000000").Replace(".", "").PadLeft(13, '0'))),
                BS1 = System.Text.Encoding.ASCII.GetBytes(BS1.PadRight(1, ' ')),
                Commid2 = System.Text.Encoding.ASCII.GetBytes(Commid2.PadRight(10, ' ')),
                Month2 = System.Text.Encoding.ASCII.GetBytes(Month2.PadRight(6, ' ')),
                CP2 = System.Text.Encoding.ASCII.GetBytes(CP2.PadRight(1, ' ')),
                Strikeprice2 = System.Text.Encoding.ASCII.GetBytes((Strikeprice2.ToString("0000000.000000").Replace(".", "").PadLeft(13, '0'))),
                BS2 = System.Text.Encoding.ASCII.GetBytes(BS2.PadRight(1, ' ')),
                Action = System.Text.Encoding.ASCII.GetBytes(Action.PadRight(1, ' ')),
                Qty = System.Text.Encoding.ASCII.GetBytes(Qty.ToString().PadLeft(6, '0'))
            });
            return getDDSCRAW(AccountSockClientParserFunction.SOLNOBEXSocketHead.Combine, datas);
        }

        /// <summary>
        /// Builds the NETOPTAS request. It names two records, each given as TRDDT (10), ORDNO (8),
        /// TRDNO (10) and OpenNo (3). It also carries a one-character TYPE and a quantity
        /// zero-padded to 4 digits, so 25 becomes "0025".
        /// </summary>
        public static byte[] CombineDetailRequest(string Bhno,string Custno,string TYPE,string TRDDT1,string ORDNO1,string TRDNO1,string OpenNo1,string TRDDT2,string ORDNO2,string TRDNO2,string OpenNo2,int Qty)
        {
            // TRDDT2 is assigned last here, but assignment order in an initializer has no effect
            // on the bytes. Where each field lands comes from the structure's declared layout.
            byte[] datas = AccountSockClientParserFunction.StructureToByteArray(new AccountSockClientParserFunction.SOLNOBEXCombineDetailRequest()
            {
                FCODE = System.Text.Encoding.ASCII.GetBytes("NETOPTAS".PadRight(8, ' ')),
                Idate = System.Text.Encoding.ASCII.GetBytes("".PadRight(8, ' ')),
                Itime = System.Text.Encoding.ASCII.GetBytes("".PadRight(6, ' ')),
                Webid = System.Text.Encoding.ASCII.GetBytes("".PadRight(3, ' ')),
                Nmvseq = System.Text.Encoding.ASCII.GetBytes("".PadRight(6, ' ')),
                Bhno = System.Text.Encoding.ASCII.GetBytes(Bhno.PadRight(3, ' ')),
                Custno = System.Text.Encoding.ASCII.GetBytes(Custno.PadRight(7, ' ')),
                TYPE = System.Text.Encoding.ASCII.GetBytes(TYPE.PadRight(1, ' ')),
                TRDDT1 = System.Text.Encoding.ASCII.GetBytes(TRDDT1.PadRight(10, ' ')),
                ORDNO1 = System.Text.Encoding.ASCII.GetBytes(ORDNO1.PadRight(8, ' ')),
                TRDNO1 = System.Text.Encoding.ASCII.GetBytes(TRDNO1.PadRight(10, ' ')),
                OpenNo1 = System.Text.Encoding.ASCII.GetBytes(OpenNo1.PadRight(3, ' ')),
                ORDNO2 = System.Text.Encoding.ASCII.GetBytes(ORDNO2.PadRight(8, ' ')),
                TRDNO2 = System.Text.Encoding.ASCII.GetBytes(TRDNO2.PadRight(10, ' ')),
                OpenNo2 = System.Text.Encoding.ASCII.GetBytes(OpenNo2.PadRight(3, ' ')),
                QTY = System.Text.Encoding.ASCII.GetBytes(Qty.ToString().PadLeft(4, '0')),
                TRDDT2 = System.Text.Encoding.ASCII.GetBytes(TRDDT2.PadRight(10, ' ')),
            });
            return getDDSCRAW(AccountSockClientParserFunction.SOLNOBEXSocketHead.CombineDetail, datas);
        }

        /// <summary>
        /// Builds the NETCOVER request. It carries the same two TRDDT/ORDNO/TRDNO/OpenNo groups as
        /// CombineDetailRequest. It adds Exh (6), Comtype (1), Comno (7), Comym (6), Stkprc and
        /// Callput (1), and a quantity zero-padded to 3 digits, so 7 becomes "007".
        /// </summary>
        public static byte[] CombineNetCoverRequest(string Bhno, string Custno,string TYPE,string TRDDT1,string ORDNO1,string TRDNO1,string OpenNo1,string TRDDT2,string ORDNO2,string TRDNO2,string OpenNo2,int Qty,string Exh,string Comtype,string Comno,string Comym,decimal Stkprc,string Callput)
        {
            // Stkprc uses a shorter format than the two-leg requests. "00000.0000" gives 5 integer
            // and 4 decimal digits, so 123.45 becomes "00123.4500" and then "001234500" (9
            // characters). There is no PadLeft, so a value of 100000 or more produces 10 or more
            // characters.
            byte[] datas = AccountSockClientParserFunction.StructureToByteArray(new AccountSockClientParserFunction.SOLNOBEXNetCoverRequest()
            {
                FCODE = System.Text.Encoding.ASCII.GetBytes("NETCOVER".PadRight(8, ' ')),
                Idate = System.Text.Encoding.ASCII.GetBytes("".PadRight(8, ' ')),
                Itime = System.Text.Encoding.ASCII.GetBytes("".PadRight(6, ' ')),
                Webid = System.Text.Encoding.ASCII.GetBytes("".PadRight(3, ' ')),
                Nmvseq = System.Text.Encoding.ASCII.GetBytes("".PadRight(6, ' ')),
                Bhno = System.Text.Encoding.ASCII.GetBytes(Bhno.PadRight(3, ' ')),
                Custno = System.Text.Encoding.ASCII.GetBytes(Custno.PadRight(7, ' ')),
                TRDDT1 = System.Text.Encoding.ASCII.GetBytes(TRDDT1.PadRight(10, ' ')),
                ORDNO1 = System.Text.Encoding.ASCII.GetBytes(ORDNO1.PadRight(8, ' ')),
                TRDNO1 = System.Text.Encoding.ASCII.GetBytes(TRDNO1.PadRight(10, ' ')),
                OpenNo1 = System.Text.Encoding.ASCII.GetBytes(OpenNo1.PadRight(3, ' ')),
                TRDDT2 = System.Text.Encoding.ASCII.GetBytes(TRDDT2.PadRight(10, ' ')),
                ORDNO2 = System.Text.Encoding.ASCII.GetBytes(ORDNO2.PadRight(8, ' ')),
                TRDNO2 = System.Text.Encoding.ASCII.GetBytes(TRDNO2.PadRight(10, ' ')),
                OpenNo2 = System.Text.Encoding.ASCII.GetBytes(OpenNo2.PadRight(3, ' ')),
                Exh = System.Text.Encoding.ASCII.GetBytes(Exh.PadRight(6, ' ')),
                Comtype = System.Text.Encoding.ASCII.GetBytes(Comtype.PadRight(1, ' ')),
                Comno = System.Text.Encoding.ASCII.GetBytes(Comno.PadRight(7, ' ')),
                Comym = System.Text.Encoding.ASCII.GetBytes(Comym.PadRight(6, ' ')),
                Stkprc = System.Text.Encoding.ASCII.GetBytes(Stkprc.ToString("00000.0000").Replace(".","")),
                Callput = System.Text.Encoding.ASCII.GetBytes(Callput.PadRight(1, ' ')),
                QTY = System.Text.Encoding.ASCII.GetBytes(Qty.ToString().PadLeft(3, '0'))
            });
            return getDDSCRAW(AccountSockClientParserFunction.SOLNOBEXSocketHead.NETCOVER, datas);
        }

        /// <summary>
        /// Position query with code QRSKEEPA and head byte 115, built on the SOLNOBEX structure that
        /// carries GROUP and TRADER.
        /// </summary>
        public static byte[] CombineSPositionAllRequest(string MTYPE, string FIRM, string ACTNO, string GROUP, string TRADER, string QTYPE)
        {
            // The payload has the same fields and widths as CombinePositionRequest: MTYPE, FIRM,
            // ACTNO, GROUP, TRADER, blank WEBID and NMVSEQ, and QTYPE.
            byte[] datas = AccountSockClientParserFunction.StructureToByteArray(new AccountSockClientParserFunction.DDSCSPositionAllRequest()
            {
                FCODE = System.Text.Encoding.ASCII.GetBytes("QRSKEEPA".PadRight(8, ' ')),
                MTYPE = System.Text.Encoding.ASCII.GetBytes(MTYPE.PadRight(1, ' ')),
                FIRM = System.Text.Encoding.ASCII.GetBytes(FIRM.PadRight(7, ' ')),
                ACTNO = System.Text.Encoding.ASCII.GetBytes(ACTNO.PadRight(7, ' ')),
                GROUP = System.Text.Encoding.ASCII.GetBytes(GROUP.PadRight(3, ' ')),
                TRADER = System.Text.Encoding.ASCII.GetBytes(TRADER.PadRight(6, ' ')),
                WEBID = System.Text.Encoding.ASCII.GetBytes("".PadRight(3, ' ')),
                NMVSEQ = System.Text.Encoding.ASCII.GetBytes("".PadRight(6, ' ')),
                QTYPE = System.Text.Encoding.ASCII.GetBytes(QTYPE.PadRight(1, ' '))
            });

            return getDDSCRAW(AccountSockClientParserFunction.SOLNOBEXSocketHead.SPositionAll, datas);
        }

        /// <summary>
        /// Builds the QRSKEEPB query. It uses the same DDSCSPositionAllRequest structure and
        /// arguments as CombineSPositionAllRequest, but sends the SPositionAll2 head code.
        /// </summary>
        public static byte[] CombineSPositionAll2Request(string MTYPE, string FIRM, string ACTNO, string GROUP, string TRADER, string QTYPE)
        {
            byte[] datas = AccountSockClientParserFunction.StructureToByteArray(new AccountSockClientParserFunction.DDSCSPositionAllRequest()
            {
                FCODE = System.Text.Encoding.ASCII.GetBytes("QRSKEEPB".PadRight(8, ' ')),
                MTYPE = System.Text.Encoding.ASCII.GetBytes(MTYPE.PadRight(1, ' ')),
                FIRM = System.Text.Encoding.ASCII.GetBytes(FIRM.PadRight(7, ' ')),
                ACTNO = System.Text.Encoding.ASCII.GetBytes(ACTNO.PadRight(7, ' ')),
                GROUP = System.Text.Encoding.ASCII.GetBytes(GROUP.PadRight(3, ' ')),
                TRADER = System.Text.Encoding.ASCII.GetBytes(TRADER.PadRight(6, ' ')),
                WEBID = System.Text.Encoding.ASCII.GetBytes("".PadRight(3, ' ')),
                NMVSEQ = System.Text.Encoding.ASCII.GetBytes("".PadRight(6, ' '))
            });

            return getDDSCRAW(AccountSockClientParserFunction.SOLNOBEXSocketHead.SPositionAll2, datas);
        }

        /// <summary>
        /// Builds the NTSCOVFU request under the SNet head code. It matches CombineNetRequest
        /// except that GROUP (3) and TRADER (6) sit after Custno. Strike prices and the 5-digit Qty
        /// are encoded the same way.
        /// </summary>
        public static byte[] CombineSNetRequest(string Bhno, string Custno, string GROUP, string TRADER, string Exgid, string Commid1, string Month1, string CP1, decimal Strikeprice1, string BS1, string Commid2, string Month2, string CP2, decimal Strikeprice2, string BS2, string Action, int Qty)
        {
            byte[] datas = AccountSockClientParserFunction.StructureToByteArray(new AccountSockClientParserFunction.DDSCSNetRequest()
            {
                FCODE = System.Text.Encoding.ASCII.GetBytes("NTSCOVFU".PadRight(8, ' ')),
                Idate = System.Text.Encoding.ASCII.GetBytes("".PadRight(8, ' ')),
                Itime = System.Text.Encoding.ASCII.GetBytes("".PadRight(6, ' ')),
                Webid = System.Text.Encoding.ASCII.GetBytes("".PadRight(3, ' ')),
                Nmvseq = System.Text.Encoding.ASCII.GetBytes("".PadRight(6, ' ')),
                Bhno = System.Text.Encoding.ASCII.GetBytes(Bhno.PadRight(3, ' ')),
                Custno = System.Text.Encoding.ASCII.GetBytes(Custno.PadRight(7, ' ')),
                GROUP = System.Text.Encoding.ASCII.GetBytes(GROUP.PadRight(3, ' ')),
                TRADER = System.Text.Encoding.ASCII.GetBytes(TRADER.PadRight(6, ' ')),
                Exgid = System.Text.Encoding.ASCII.GetBytes(Exgid.PadRight(6, ' ')),
                Commid1 = System.Text.Encoding.ASCII.GetBytes(Commid1.PadRight(10, ' ')),
                Month1 = System.Text.Encoding.ASCII.GetBytes(Month1.PadRight(6, ' ')),
                CP1 = System.Text.Encoding.ASCII.GetBytes(CP1.PadRight(1, ' ')),
                Strikeprice1 = System.Text.Encoding.ASCII.GetBytes((Strikeprice1.ToString("0000000.000000").Replace(".", "").PadLeft(13, '0'))),
                BS1 = System.Text.Encoding.ASCII.GetBytes(BS1.PadRight(1, ' ')),
                Commid2 = System.Text.Encoding.ASCII.GetBytes(Commid2.PadRight(10, ' ')),
                Month2 = System.Text.Encoding.ASCII.GetBytes(Month2.PadRight(6, ' ')),
                CP2 = System.Text.Encoding.ASCII.GetBytes(CP2.PadRight(1, ' ')),
                Strikeprice2 = System.Text.Encoding.ASCII.GetBytes((Strikeprice2.ToString("0000000.000000").Replace(".", "").PadLeft(13, '0'))),
                BS2 = System.Text.Encoding.ASCII.GetBytes(BS2.PadRight(1, ' ')),
                Action = System.Text.Encoding.ASCII.GetBytes(Action.PadRight(1, ' ')),
                Qty = System.Text.Encoding.ASCII.GetBytes(Qty.ToString().PadLeft(5, '0'))
            });
            return getDDSCRAW(AccountSockClientParserFunction.SOLNOBEXSocketHead.SNet, datas);
        }

        /// <summary>
        /// Builds the NTSSEPA1 request. It is the GROUP/TRADER counterpart of CombineCombineRequest
        /// and keeps the 6-digit Qty.
        /// </summary>
        public static byte[] CombineSCombineRequest(string Bhno, string Custno, string GROUP, string TRADER, string Exgid, string Commid1, string Month1, string CP1, decimal Strikeprice1, string BS1, string Commid2, string Month2, string CP2, decimal Strikeprice2, string BS2, string Action, int Qty)
        {
            byte[] datas = AccountSockClientParserFunction.StructureToByteArray(new AccountSockClientParserFunction.DDSCSCombineRequest()
            {
                FCODE = System.Text.Encoding.ASCII.GetBytes("NTSSEPA1".PadRight(8, ' ')),
                Idate = System.Text.Encoding.ASCII.GetBytes("".PadRight(8, ' ')),
                Itime = System.Text.Encoding.ASCII.GetBytes("".PadRight(6, ' ')),
                Webid = System.Text.Encoding.ASCII.GetBytes("".PadRight(3, ' ')),
                Nmvseq = System.Text.Encoding.ASCII.GetBytes("".PadRight(6, ' ')),
                Bhno = System.Text.Encoding.ASCII.GetBytes(Bhno.PadRight(3, ' ')),
                Custno = System.Text.Encoding.ASCII.GetBytes(Custno.PadRight(7, ' ')),
                GROUP = System.Text.Encoding.ASCII.GetBytes(GROUP.PadRight(3, ' ')),
                TRADER = System.Text.Encoding.ASCII.GetBytes(TRADER.PadRight(6, ' ')),
                Exgid = System.Text.Encoding.ASCII.GetBytes(Exgid.PadRight(6, ' ')),
                Commid1 = System.Text.Encoding.ASCII.GetBytes(Commid1.PadRight(10, ' ')),
                Month1 = System.Text.Encoding.ASCII.GetBytes(Month1.PadRight(6, ' ')),
                CP1 = System.Text.Encoding.ASCII.GetBytes(CP1.PadRight(1, ' ')),
                Strikeprice1 = System.Text.Encoding.ASCII.GetBytes((Strikeprice1.ToString("0000000.000000").Replace(".", "").PadLeft(13, '0'))),
                BS1 = System.Text.Encoding.ASCII.GetBytes(BS1.PadRight(1, ' ')),
                Commid2 = System.Text.Encoding.ASCII.GetBytes(Commid2.PadRight(10, ' ')),
                Month2 = System.Text.Encoding.ASCII.GetBytes(Month2.PadRight(6, ' ')),
                CP2 = System.Text.Encoding.ASCII.GetBytes(CP2.PadRight(1, ' ')),
                Strikeprice2 = System.Text.Encoding.ASCII.GetBytes((Strikeprice2.ToString("0000000.000000").Replace(".", "").PadLeft(13, '0'))),
                BS2 = System.Text.Encoding.ASCII.GetBytes(BS2.PadRight(1, ' ')),
                Action = System.Text.Encoding.ASCII.GetBytes(Action.PadRight(1, ' ')),
                Qty = System.Text.Encoding.ASCII.GetBytes(Qty.ToString().PadLeft(6, '0'))
            });
            return getDDSCRAW(AccountSockClientParserFunction.SOLNOBEXSocketHead.SCombine, datas);
        }

        /// <summary>
        /// Builds the NTSOPTAS request. It is the GROUP/TRADER counterpart of CombineDetailRequest,
        /// with the same record fields and the same 4-digit QTY.
        /// </summary>
        public static byte[] CombineSDetailRequest(string Bhno, string Custno, string GROUP, string TRADER, string TYPE, string TRDDT1, string ORDNO1, string TRDNO1, string OpenNo1, string TRDDT2, string ORDNO2, string TRDNO2, string OpenNo2, int Qty)
        {
            byte[] datas = AccountSockClientParserFunction.StructureToByteArray(new AccountSockClientParserFunction.DDSCSCombineDetailRequest()
            {
                FCODE = System.Text.Encoding.ASCII.GetBytes("NTSOPTAS".PadRight(8, ' ')),
                Idate = System.Text.Encoding.ASCII.GetBytes("".PadRight(8, ' ')),
                Itime = System.Text.Encoding.ASCII.GetBytes("".PadRight(6, ' ')),
                Webid = System.Text.Encoding.ASCII.GetBytes("".PadRight(3, ' ')),
                Nmvseq = System.Text.Encoding.ASCII.GetBytes("".PadRight(6, ' ')),
                Bhno = System.Text.Encoding.ASCII.GetBytes(Bhno.PadRight(3, ' ')),
                Custno = System.Text.Encoding.ASCII.GetBytes(Custno.PadRight(7, ' ')),
                GROUP = System.Text.Encoding.ASCII.GetBytes(GROUP.PadRight(3, ' ')),
                TRADER = System.Text.Encoding.ASCII.GetBytes(TRADER.PadRight(6, ' ')),
                TYPE = System.Text.Encoding.ASCII.GetBytes(TYPE.PadRight(1, ' ')),
                TRDDT1 = System.Text.Encoding.ASCII.GetBytes(TRDDT1.PadRight(10, ' ')),
                ORDNO1 = System.Text.Encoding.ASCII.GetBytes(ORDNO1.PadRight(8, ' ')),
                TRDNO1 = System.Text.Encoding.ASCII.GetBytes(TRDNO1.PadRight(10, ' ')),
                OpenNo1 = System.Text.Encoding.ASCII.GetBytes(OpenNo1.PadRight(3, ' ')),
                ORDNO2 = System.Text.Encoding.ASCII.GetBytes(ORDNO2.PadRight(8, ' ')),
                TRDNO2 = System.Text.Encoding.ASCII.GetBytes(TRDNO2.PadRight(10, ' ')),
                OpenNo2 = System.Text.Encoding.ASCII.GetBytes(OpenNo2.PadRight(3, ' ')),
                QTY = System.Text.Encoding.ASCII.GetBytes(Qty.ToString().PadLeft(4, '0')),
                TRDDT2 = System.Text.Encoding.ASCII.GetBytes(TRDDT2.PadRight(10, ' ')),
            });
            return getDDSCRAW(AccountSockClientParserFunction.SOLNOBEXSocketHead.SCombineDetail, datas);
        }

        /// <summary>
        /// Frames a payload as header bytes, then the payload unchanged, then a single 0x0A byte.
        /// The head code becomes the first byte of the frame, and the length field counts only the
        /// payload. Every Combine method ends here, so a change to the header affects all requests
        /// at once.
        /// </summary>
        public static byte[] getDDSCRAW(byte SOLNOBEXHead, byte[] Data)
        {
            byte[] bff = null;
            // The header values assigned below total 1+9+8+8+20+1+1+2 = 50 bytes.
            AccountSockClientParserFunction.SOLNOBEXHead solnobex_head = new AccountSockClientParserFunction.SOLNOBEXHead();
            solnobex_head.HEAD = new byte[] { SOLNOBEXHead };
            // The local time to the millisecond, always 9 ASCII digits. For example, 14:03:07.250
            // gives "140307250".
            solnobex_head.MESSAGETIME = System.Text.Encoding.ASCII.GetBytes(System.DateTime.Now.ToString("HHmmssfff"));
            // The sequence fields, USERID, SOURCECODE and ORDER_SRC are sent as spaces in every
            // frame.
            solnobex_head.OLDSEQ = System.Text.Encoding.ASCII.GetBytes("".PadRight(8, ' '));
            solnobex_head.NEWSEQ = System.Text.Encoding.ASCII.GetBytes("".PadRight(8, ' '));
            solnobex_head.USERID = System.Text.Encoding.ASCII.GetBytes("".PadRight(20, ' '));
            solnobex_head.SOURCECODE = System.Text.Encoding.ASCII.GetBytes("".PadRight(1, ' '));
            solnobex_head.ORDER_SRC = System.Text.Encoding.ASCII.GetBytes("".PadRight(1, ' '));
            // Convert.ToInt16 throws OverflowException for a payload longer than 32767 bytes. A
            // length that is built always fits the two-byte field.
            solnobex_head.LENGTH = BitConverter.GetBytes(Convert.ToInt16(Data.Length));
            // BitConverter returns host byte order. Reversing on little-endian machines puts the
            // high byte first, so a 96-byte payload is sent as 0x00 0x60 on any machine.
            if (BitConverter.IsLittleEndian)
                Array.Reverse(solnobex_head.LENGTH);
            byte[] header = AccountSockClientParserFunction.StructureToByteArray(solnobex_head);
            // The extra byte holds the terminator, which LENGTH does not count.
            bff = new byte[header.Length + Data.Length + 1];
            System.Array.Copy(header, 0, bff, 0, header.Length);
            System.Array.Copy(Data, 0, bff, header.Length, Data.Length);
            // The trailing 0x0A marks the end of the frame.
            bff[bff.Length - 1] = 0x0A;
            return bff;
        }
    }
}
