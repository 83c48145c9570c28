/*
 * Turns fixed-width wire messages into bytes and scrambles every byte after a 50-byte header by
 * rotating bits. StructureToByteArray flattens any of the nested Pack = 1 structs into a byte
 * array whose length and offsets come only from the SizeConst widths and the field order.
 * EncodeData rotates all bits after the SOLNOBEXHead bytes one place through BitArrayToShiftLeft,
 * and DecodeData undoes the rotation through BitArrayToShiftRight. Both shift routines take the
 * boundary from Marshal.SizeOf(SOLNOBEXHead), so that struct fixes where scrambling starts in both
 * directions. The request and reply layouts form two families, SOLNOBEX and DDSCS, and
 * SOLNOBEXSocketHead lists the one-byte message and state codes.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace com.solnobex.BI.Account
{
    /// <summary>
    /// Has no fields of its own. Every method is static and takes everything it needs as arguments,
    /// so nothing is shared between calls except a BitArray that a caller passes in. The nested
    /// structs only describe byte layouts: StructureToByteArray turns any of them into bytes, and
    /// the bit routines work on whole messages whose first bytes form a SOLNOBEXHead.
    /// </summary>
    public class AccountSockClientParserFunction
    {
        /// <summary>
        /// Accepts any of the nested structs, boxed as object. The layout attributes, not the field
        /// values, fix the length, so two instances of one struct give arrays of equal length. The
        /// data passes through a temporary unmanaged block because StructureToPtr writes only to
        /// unmanaged memory. That block is then copied into a managed array that the caller owns.
        /// </summary>
        public static byte[] StructureToByteArray(object structObj)
        {
            // Marshal.SizeOf gives the unmanaged size from the layout attributes, not the managed
            // size. For SOLNOBEXAccountRequest this is 8 + 7 + 7 + 3 + 6 + 3 + 6 + 3 = 43 bytes.
            int rawDatasize = Marshal.SizeOf(structObj);
            // The garbage collector does not track AllocHGlobal memory, so the finally block below
            // is the only thing that releases these rawDatasize bytes.
            IntPtr buffer = Marshal.AllocHGlobal(rawDatasize);
            try
            {
                // The third argument is false because the block was just allocated and holds no
                // earlier structure whose contents would need releasing before it is overwritten.
                // Fields are written in declaration order with no padding, so for SOLNOBEXHead,
                // USERID lands at offset 26 and LENGTH at 48.
                Marshal.StructureToPtr(structObj, buffer, false);
                // Copying into a managed array lets the result outlive the unmanaged block, which
                // is freed before the caller sees anything.
                byte[] rawDatas = new byte[rawDatasize];
                Marshal.Copy(buffer, rawDatas, 0, rawDatasize);
                return rawDatas;
            }
            finally
            {
                // This runs whether StructureToPtr succeeds or throws, so a struct that fails to
                // marshal does not leave the block allocated.
                Marshal.FreeHGlobal(buffer);
            }
        }

        /// <summary>
        /// CopyTo packs bits in the same order the BitArray(byte[]) constructor reads them, so
        /// converting bytes to a BitArray and back gives the original bytes. The BitArrays that
        /// EncodeData and DecodeData pass in are built from byte arrays, so Length is a multiple of
        /// 8 and the division is exact: 480 bits give a 60-byte array.
        /// </summary>
        public static byte[] BitArrayToByteArray(BitArray bits)
        {
            byte[] ret = new byte[bits.Length / 8];
            // This writes into the freshly created array, so the result never shares storage with
            // the BitArray or with the buffer it was built from.
            bits.CopyTo(ret, 0);
            return ret;
        }

        /// <summary>
        /// Scrambles an outgoing message by rotating the bits after its header with
        /// BitArrayToShiftLeft; the header stays readable. The BitArray constructor copies the
        /// bytes, so the array passed in is left unchanged on this path and a new array is
        /// returned. A one-byte or empty buffer is returned as the same instance, untouched. A null
        /// buffer throws from the BitArray constructor.
        /// </summary>
        public static byte[] EncodeData(byte[] buffer)
        {
            // The BitArray holds 8 bits per byte, so Count is 8 × buffer.Length; a 60-byte message
            // gives 480 bits.
            BitArray bits = new BitArray(buffer);
            // Count > 8 means the buffer has at least two bytes. The rotation also reads bit
            // SOLNOBEXHeadSize * 8, which is index 400. This path therefore needs at least 51
            // bytes, the header plus one payload byte, to complete without an index exception.
            if (bits.Count > 8)
            {
                // BitArrayToShiftLeft changes the local BitArray in place and returns it.
                // BitArrayToByteArray then packs it into a new array of the same length as buffer.
                // The first 50 bytes of that array equal the input, because bits 0 to 399 are
                // never moved.
                return BitArrayToByteArray(BitArrayToShiftLeft(bits));
            }
            else
            {
                // This branch hands back the caller's own array, so for empty and one-byte buffers
                // the result and the input are the same object, unlike longer buffers.
                return buffer;
            }
        }

        /// <summary>
        /// Mirrors EncodeData with the opposite rotation. For a buffer of 51 bytes or more,
        /// DecodeData(EncodeData(x)) returns a new array equal to x byte for byte, because
        /// BitArrayToShiftRight puts each payload bit back where BitArrayToShiftLeft took it from.
        /// </summary>
        public static byte[] DecodeData(byte[] buffer)
        {
            // The BitArray is built from a copy of buffer, so the received bytes stay scrambled in
            // the caller's array and only the returned array is restored.
            BitArray bits = new BitArray(buffer);
            // This is the same threshold EncodeData uses, so any buffer EncodeData returned
            // unchanged is also returned unchanged here, and the round trip holds for empty and
            // one-byte buffers too.
            if (bits.Count > 8)
            {
                // BitArrayToShiftRight moves the payload bits back one place toward the end, in
                // place, before they are packed into a new array of the same length.
                return BitArrayToByteArray(BitArrayToShiftRight(bits));
            }
            else
            {
                // As in EncodeData, this returns the argument itself rather than a copy.
                return buffer;
            }
        }

        /// <summary>
        /// Rotates the payload bits one place toward the start, in place, and returns the same
        /// BitArray it was given. Bit i is bit (i % 8) of byte (i / 8), counting from the least
        /// significant bit, so index SOLNOBEXHeadSize * 8 is the lowest bit of the first byte after
        /// the header. The header bits are never moved, so the receiver can still read the header
        /// fields before restoring the payload.
        /// </summary>
        public static BitArray BitArrayToShiftLeft(BitArray bits)
        {
            // SOLNOBEXHead is packed with Pack = 1, so its size is the sum of its SizeConst values:
            // 1 + 9 + 8 + 8 + 20 + 1 + 1 + 2 = 50 bytes. Payload bits therefore start at index
            // 400. Changing any header field width moves this boundary for both the encode and
            // decode directions.
            int SOLNOBEXHeadSize = Marshal.SizeOf(typeof(SOLNOBEXHead));
            // The loop overwrites index SOLNOBEXHeadSize * 8 on its first pass, at i = 401, so
            // that bit is saved first. It becomes the last bit of the message, which closes the
            // rotation so no bit is lost.
            bool first = bits[SOLNOBEXHeadSize * 8];
            // The loop covers indices 401 to Count - 1, so it shifts bits 400 through Count - 2
            // down by one, the last byte included. For a 60-byte message (480 bits), bits
            // 400..478 receive bits 401..479.
            for (int i = (1 + SOLNOBEXHeadSize * 8); i < bits.Count; i++)
            {
                // The loop must run upward: bit i is read here before the next pass, at i + 1,
                // overwrites it. Run downward, it would copy the last bit into the whole payload.
                bits[i - 1] = bits[i];
            }
            // Completes the rotation. With 480 bits, the old bit 400 lands at index 479, the top
            // bit of byte 59. No bit is lost or duplicated, so the number of set bits in the
            // payload does not change.
            bits[bits.Count - 1] = first;
            // The argument itself is returned, not a copy. EncodeData's BitArray is a private copy
            // of the caller's bytes, so this in-place change stays out of the caller's array.
            return bits;
        }

        /// <summary>
        /// Inverse of BitArrayToShiftLeft: it rotates the payload bits one place toward the end, in
        /// place, and returns the same BitArray. Header bits below index SOLNOBEXHeadSize * 8 are
        /// left alone. Applied after BitArrayToShiftLeft to the same bits, it restores them
        /// exactly; with 480 bits, the bit moved to index 479 returns to index 400.
        /// </summary>
        public static BitArray BitArrayToShiftRight(BitArray bits)
        {
            // This must equal the value BitArrayToShiftLeft uses for the same message. Both read
            // Marshal.SizeOf of the same type, so the two boundaries move together if SOLNOBEXHead
            // changes.
            int SOLNOBEXHeadSize = Marshal.SizeOf(typeof(SOLNOBEXHead));
            // The top bit is overwritten by the loop's first pass, so it is saved first. After
            // BitArrayToShiftLeft, it is the bit that was taken from the start of the payload.
            bool last = bits[bits.Count - 1];
            // The loop runs downward so that each bit is copied before it is overwritten. It
            // starts at Count - 2, so the highest destination is Count - 1, which undoes
            // BitArrayToShiftLeft bit for bit. For 480 bits, bits 401..479 receive the old bits
            // 400..478.
            for (int i = (bits.Count - 2); i >= (SOLNOBEXHeadSize * 8); i--)
            {
                // The last pass, at i = 400, copies the first payload bit to index 401, which
                // leaves index 400 free for the saved bit.
                bits[i + 1] = bits[i];
            }
            // The saved top bit goes back to the start of the payload. For 480 bits, the old bit
            // 479 becomes bit 400, the lowest bit of byte 50, which is the first byte after the
            // header.
            bits[SOLNOBEXHeadSize * 8] = last;
            // This is the same instance that was passed in; DecodeData packs it into a new array
            // straight away.
            return bits;
        }
        #region -- 帳戶彙總請求 (Client Request) --
        /// <summary>
        /// The eight fields follow one another with no gaps: FCODE 0-7, FIRM 8-14, ACTNO 15-21,
        /// GROUP 22-24, TRADER 25-30, WEBID 31-33, NMVSEQ 34-39 and CURRENCY 40-42.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct SOLNOBEXAccountRequest
        {
            /// <summary>
            /// FCODE opens every struct in this class except SOLNOBEXHead, always 8 bytes wide, so
            /// offsets 0 to 7 of any body hold it whatever the layout.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public byte[] FCODE; //查詢代號
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public byte[] FIRM; //期貨商代號
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public byte[] ACTNO; //帳號
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public byte[] GROUP; //營業員組別
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public byte[] TRADER; //營業員代號
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public byte[] WEBID;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public byte[] NMVSEQ;
            /// <summary>
            /// CURRENCY directly follows NMVSEQ in the request. In the reply it comes only after
            /// the two 7-byte counters, at offset 55.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public byte[] CURRENCY;
        }
        #endregion


        #region -- 帳戶彙總回應 (Server Response) --
        /// <summary>
        /// The account summary reply is 520 bytes. The first 58 bytes carry FCODE, MTYPE, the
        /// identifiers named as in the request and the BODYCNT and NOWCNT counters; currency and
        /// amount fields follow from offset 58. Most 13-byte amounts come just after a one-byte
        /// field named like the amount with a leading S, so inserting or removing one field of such
        /// a pair shifts every later offset by 1 or 13.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct SOLNOBEXAccountResponse
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public byte[] FCODE; //查詢代號
            /// <summary>
            /// MTYPE, at offset 8, pushes FIRM through NMVSEQ one byte later than in the request,
            /// so FIRM is 9-15 here against 8-14 there.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public byte[] MTYPE;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public byte[] FIRM; //期貨商代號
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public byte[] ACTNO; //帳號
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public byte[] GROUP; //營業員組別
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public byte[] TRADER; //營業員代號
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public byte[] WEBID;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public byte[] NMVSEQ;
            /// <summary>
            /// This field is named BODYCNT and sits in the slot where the other replies put
            /// TOTALCNT: 7 bytes at offset 41, followed by NOWCNT at 48.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public byte[] BODYCNT;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public byte[] NOWCNT;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public byte[] CURRENCY;

            /// <summary>
            /// BCURRENCY, at offsets 58 to 60, starts the part of the reply that has no counterpart
            /// in the request.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public byte[] BCURRENCY;
            /// <summary>
            /// SLCTDAB at offset 61 and LCTDAB at 62-74 form the first one-byte and 13-byte pair.
            /// Later pairs such as SDWAMT and DWAMT follow the same 1 + 13 = 14-byte shape.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public byte[] SLCTDAB;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public byte[] LCTDAB;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public byte[] ORIGNFEE;
            /// <summary>
            /// TAXAMT is 11 bytes, offsets 88 to 98, not 13 like the amounts around it, and it has
            /// no one-byte partner. Any reading in fixed 13-byte steps from ORIGNFEE would misplace
            /// every field after it.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 11)]
            public byte[] TAXAMT;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public byte[] CTAXAMT;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public byte[] SDWAMT;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public byte[] DWAMT;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public byte[] SOSPRTLOS;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public byte[] OSPRTLOS;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public byte[] SPRTLOS;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public byte[] PRTLOS;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public byte[] SBMKTVAL;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public byte[] BMKTVAL;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public byte[] SSMKTVAL;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public byte[] SMKTVAL;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public byte[] SOPREMIUM;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public byte[] OPREMIUM;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public byte[] STPREMIUM;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public byte[] TPREMIUM;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public byte[] SEQUITY;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public byte[] EQUITY;
            /// <summary>
            /// IAMT (224-236) and MAMT (237-249) are 13-byte amounts with no one-byte field before
            /// them, which breaks the pair pattern that runs just before them.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public byte[] IAMT;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public byte[] MAMT;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public byte[] SEXCESS;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public byte[] EXCESS;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public byte[] SORDEXCESS;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public byte[] ORDEXCESS;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public byte[] STRUSTPRICE;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public byte[] TRUSTPRICE;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public byte[] SEXCERCISEPRICE;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public byte[] EXCERCISEPRICE;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public byte[] SDRIGHTPRICE;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public byte[] DRIGHTPRICE;
            /// <summary>
            /// TIME is 6 bytes at offsets 320 to 325, between DRIGHTPRICE and FIAMT.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public byte[] TIME;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public byte[] FIAMT;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public byte[] FMAMT;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public byte[] FDIAMT;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public byte[] FDMAMT;
            /// <summary>
            /// SRISK, at offset 378, pairs with a 6-byte RISK at 379-384, not a 13-byte field.
            /// STOTALRISK and TOTALRISK, at 444 and 445-450, have the same 1 + 6 shape.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public byte[] SRISK;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public byte[] RISK;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public byte[] PURSURAMT;
            /// <summary>
            /// KEEPRATE is another 6-byte field, offsets 398 to 403, with no one-byte partner.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public byte[] KEEPRATE;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public byte[] FAGIAMT;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public byte[] FAGMAMT;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public byte[] SRIGHTPRICE;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public byte[] RIGHTPRICE;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public byte[] STOTALRISK;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public byte[] TOTALRISK;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public byte[] SPL;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public byte[] PL;
            /// <summary>
            /// The partner of STOTALEQUITY is named ETOTALQUITY, and that of STOTALPURSUREQUITY is
            /// ETOTALPURSUREQUITY. Dropping the leading S from either one-byte name does not give
            /// the 13-byte field's name. They sit at 465/466-478 and 479/480-492.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public byte[] STOTALEQUITY;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public byte[] ETOTALQUITY;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public byte[] STOTALPURSUREQUITY;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public byte[] ETOTALPURSUREQUITY;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public byte[] SNCTDAB;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public byte[] NCTDAB;
            /// <summary>
            /// STOCKVALUE, at offsets 507 to 519, has no one-byte partner and ends the reply at 520
            /// bytes.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public byte[] STOCKVALUE;
        }
        #endregion


        #region -- 複式單揭示請求 (Client Request) --
        /// <summary>
        /// Layout for the 複式單揭示 request. Its second trade date field, TRDDT2, comes last, after
        /// QTY. In SOLNOBEXNetCoverRequest the same field sits before ORDNO2, so the two layouts are
        /// not interchangeable even though they share most field names.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct SOLNOBEXCombineDetailRequest
        {
            /// <summary>
            /// This layout is 108 bytes. FCODE, Idate, Itime, Webid, Nmvseq, Bhno and Custno take
            /// the first 41, the same prefix as SOLNOBEXCombineRequest, SOLNOBEXNetRequest and
            /// SOLNOBEXNetCoverRequest.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public byte[] FCODE;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public byte[] Idate;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public byte[] Itime;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public byte[] Webid;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public byte[] Nmvseq;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public byte[] Bhno;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public byte[] Custno;
            /// <summary>
            /// TYPE is the single byte at offset 41. SOLNOBEXNetCoverRequest has nothing in this
            /// slot, so TRDDT1 starts at 42 here and at 41 there.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public byte[] TYPE;
            /// <summary>
            /// TRDDT1 is 10 bytes here, offsets 42 to 51, while the TRDDT1 fields of the position
            /// replies are 8 bytes wide, so the same name does not mean the same width.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
            public byte[] TRDDT1;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public byte[] ORDNO1;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
            public byte[] TRDNO1;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public byte[] OpenNo1;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public byte[] ORDNO2;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
            public byte[] TRDNO2;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public byte[] OpenNo2;
            /// <summary>
            /// QTY is 4 bytes, offsets 94 to 97, narrower than the 6-byte Qty of
            /// SOLNOBEXCombineRequest and the 3-byte QTY of SOLNOBEXNetCoverRequest.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public byte[] QTY;
            /// <summary>
            /// TRDDT2 fills offsets 98 to 107. The marshalled request is 108 bytes whatever this
            /// field holds.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
            public byte[] TRDDT2;//最後成交日  (非必輸)
        }
        #endregion


        #region -- 複式單揭示回應 (Server Response) --
        /// <summary>
        /// The reply holds only the identifying fields and the TOTALCNT and NOWCNT counters; it has
        /// no STATUS field. At 8 + 3 + 6 + 3 + 7 + 7 + 7 = 41 bytes, it is 100 bytes shorter than
        /// SOLNOBEXCombineResponse.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct SOLNOBEXCombineDetailResponse
        {
            /// <summary>
            /// Bhno and Custno sit at offsets 17-19 and 20-26, with the same names and widths as in
            /// the request, after FCODE, WEBID and NMVSEQ at 0 to 16.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public byte[] FCODE;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public byte[] WEBID;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public byte[] NMVSEQ;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public byte[] Bhno;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public byte[] Custno;
            /// <summary>
            /// TOTALCNT and NOWCNT are 7 bytes each, at offsets 27 and 34. SOLNOBEXCombineResponse
            /// and SOLNOBEXNetResponse hold the same two counters at the same offsets.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public byte[] TOTALCNT;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public byte[] NOWCNT;
        }
        #endregion


        #region -- 複式單串列請求 (Client Request) --
        /// <summary>
        /// This layout is byte-for-byte the same as SOLNOBEXNetRequest except for the width of the
        /// final Qty field: 6 bytes here and 5 bytes there. The header code sent with the message
        /// is what tells the two apart.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct SOLNOBEXCombineRequest
        {
            /// <summary>
            /// This layout is 116 bytes. After the 41-byte prefix and the 6-byte Exgid come two
            /// legs of the same shape, Commid, Month, CP, Strikeprice and BS, 31 bytes each, at
            /// offsets 47 and 78. Action is at 109 and Qty at 110 to 115.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public byte[] FCODE;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public byte[] Idate;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public byte[] Itime;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public byte[] Webid;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public byte[] Nmvseq;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public byte[] Bhno;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public byte[] Custno;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public byte[] Exgid;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
            public byte[] Commid1;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public byte[] Month1;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public byte[] CP1;
            /// <summary>
            /// Strikeprice1 is 13 bytes, offsets 64 to 76, and Strikeprice2 is at 95 to 107. The
            /// strike field of SOLNOBEXNetCoverRequest, Stkprc, is only 9 bytes.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public byte[] Strikeprice1;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public byte[] BS1;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
            public byte[] Commid2;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public byte[] Month2;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public byte[] CP2;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public byte[] Strikeprice2;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public byte[] BS2;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public byte[] Action;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public byte[] Qty;
        }
        #endregion


        #region -- 複式單串列回應 (Server Response) --
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct SOLNOBEXCombineResponse
        {
            /// <summary>
            /// This reply is 141 bytes. Its first 41 bytes match SOLNOBEXCombineDetailResponse
            /// field for field, so the counters are at the same offsets in both, and STATUS fills
            /// offsets 41 to 140.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public byte[] FCODE;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public byte[] WEBID;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public byte[] NMVSEQ;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public byte[] Bhno;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public byte[] Custno;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public byte[] TOTALCNT;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public byte[] NOWCNT;
            /// <summary>
            /// STATUS is always marshalled as a full 100-byte block, so the reply length stays
            /// fixed at 141 whatever the block contains.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 100)]
            public byte[] STATUS;
        }
        #endregion


        #region -- 表頭標誌 CID字串結構 (Client Request - 共用) --
        /// <summary>
        /// EncodeData leaves these bytes as they are, so any of these fields can be read straight
        /// from the received bytes at the offsets noted below, before DecodeData runs.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct SOLNOBEXHead
        {
            /// <summary>
            /// A single byte. The SOLNOBEXSocketHead constants below are byte values and fit this
            /// width.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public byte[] HEAD;
            /// <summary>
            /// MESSAGETIME takes offsets 1 to 9, directly after the one-byte HEAD.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 9)]
            public byte[] MESSAGETIME;
            /// <summary>
            /// OLDSEQ and NEWSEQ are 8 bytes each, at offsets 10-17 and 18-25.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public byte[] OLDSEQ;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public byte[] NEWSEQ;
            /// <summary>
            /// USERID, at offsets 26 to 45, is the widest header field. Changing its width moves
            /// the 400-bit boundary that both shift routines use.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public byte[] USERID;
            /// <summary>
            /// SOURCECODE is at offset 46 and ORDER_SRC at 47, one byte each.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public byte[] SOURCECODE;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public byte[] ORDER_SRC;
            /// <summary>
            /// LENGTH is at offsets 48 and 49 and ends the header, so the first scrambled byte of a
            /// message is offset 50.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public byte[] LENGTH;
        }
        #endregion


        #region -- 淨部位對沖揭示請求 (Client Request) --
        /// <summary>
        /// Net cover request. Unlike SOLNOBEXCombineDetailRequest, it has no TYPE field, TRDDT2 sits
        /// between OpenNo1 and ORDNO2, and QTY is 3 bytes wide.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct SOLNOBEXNetCoverRequest
        {
            /// <summary>
            /// This request is 136 bytes. After the 41-byte prefix come TRDDT1, ORDNO1, TRDNO1 and
            /// OpenNo1 at 41 to 71, TRDDT2 at 72-81, ORDNO2, TRDNO2 and OpenNo2 at 82 to 102, and
            /// Exh through QTY at 103 to 135.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public byte[] FCODE;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public byte[] Idate;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public byte[] Itime;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public byte[] Webid;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public byte[] Nmvseq;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public byte[] Bhno;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public byte[] Custno;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
            public byte[] TRDDT1;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public byte[] ORDNO1;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
            public byte[] TRDNO1;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public byte[] OpenNo1;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
            public byte[] TRDDT2;//最後成交日   (非必輸)
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public byte[] ORDNO2;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
            public byte[] TRDNO2;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public byte[] OpenNo2;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public byte[] Exh;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public byte[] Comtype;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public byte[] Comno;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public byte[] Comym;
            /// <summary>
            /// Stkprc is 9 bytes, offsets 123 to 131, while the strike fields of the combine and
            /// position layouts are 13 bytes.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 9)]
            public byte[] Stkprc;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public byte[] Callput;
            /// <summary>
            /// QTY is the last field, at offsets 133 to 135, after the one-byte Callput at 132.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public byte[] QTY;
        }
        #endregion


        #region -- 淨部位對沖揭示回應 (Server Response) --
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct SOLNOBEXNetCoverResponse
        {
            /// <summary>
            /// Unlike SOLNOBEXCombineDetailResponse, this reply has no Custno, so TOTALCNT starts
            /// at offset 20 instead of 27 and the reply is 34 bytes instead of 41. The two layouts
            /// share offsets only up to Bhno.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public byte[] FCODE;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public byte[] WEBID;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public byte[] NMVSEQ;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public byte[] Bhno;
            /// <summary>
            /// TOTALCNT is at offsets 20-26 and NOWCNT at 27-33, directly after Bhno.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public byte[] TOTALCNT;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public byte[] NOWCNT;
        }
        #endregion


        #region -- 淨部位對沖請求 (Client Request) --
        /// <summary>
        /// Its layout matches SOLNOBEXCombineRequest except that Qty is 5 bytes wide instead of 6.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct SOLNOBEXNetRequest
        {
            /// <summary>
            /// This request is 115 bytes, one fewer than SOLNOBEXCombineRequest. Every offset up to
            /// Action at 109 is the same in both, and Qty covers 110 to 114.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public byte[] FCODE;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public byte[] Idate;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public byte[] Itime;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public byte[] Webid;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public byte[] Nmvseq;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public byte[] Bhno;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public byte[] Custno;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public byte[] Exgid;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
            public byte[] Commid1;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public byte[] Month1;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public byte[] CP1;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public byte[] Strikeprice1;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public byte[] BS1;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
            public byte[] Commid2;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public byte[] Month2;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public byte[] CP2;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public byte[] Strikeprice2;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public byte[] BS2;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public byte[] Action;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
            public byte[] Qty;
        }
        #endregion

        #region -- 淨部位對沖回應 (Server Response) --
        /// <summary>
        /// Same layout as SOLNOBEXCombineResponse, ending in a 100-byte STATUS block.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct SOLNOBEXNetResponse
        {
            /// <summary>
            /// The reply is 141 bytes: 41 bytes of identifiers and counters, then STATUS at offsets
            /// 41 to 140.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public byte[] FCODE;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public byte[] WEBID;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public byte[] NMVSEQ;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public byte[] Bhno;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public byte[] Custno;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public byte[] TOTALCNT;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public byte[] NOWCNT;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 100)]
            public byte[] STATUS;
        }

        #endregion

        #region -- 單一帳號期權損益試算接收回來的請求 (Client request) --
        /// <summary>
        /// Request layout for the PositionAll2 query. Unlike SOLNOBEXPositionAllRequest, it ends at
        /// NMVSEQ and has no QTYPE byte, so the two request sizes differ by one byte: 32 bytes here
        /// against 33.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct SOLNOBEXPositionAll2Request
        {
            /// <summary>
            /// The offsets are FCODE 0-7, MTYPE 8, FIRM 9-15, ACTNO 16-22, WEBID 23-25 and NMVSEQ
            /// 26-31.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public byte[] FCODE;    //查詢代號 OP00085：期貨商帳號各部位期權全部合約試算損益RS(部位選項、海期選項)
            //AS_REG  01：一般查詢
            //02：重新整理、畫面顯示2改用此機制為增進效能之用
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public byte[] MTYPE;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public byte[] FIRM;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public byte[] ACTNO;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public byte[] WEBID;   //OPEN前WEBID='OFF'
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public byte[] NMVSEQ;  //OPEN前NMVSEQ='00000X'
        }
        #endregion


        #region -- 單一帳號期權損益試算揭示回傳資料 (Server Response) --
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct SOLNOBEXPositionAll2Response
        {
            /// <summary>
            /// This reply is 142 bytes. The counters are at 18 and 25, FIRM and ACTNO at 32 to 45,
            /// and COMNO, COMYM, STKPRC and CALLPUT at 46 to 72. Nine 5-byte fields follow at 73 to
            /// 117, then PRICE at 118, COMTYP at 131 and the two ERX fields at 132 to 141.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public byte[] FCODE;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public byte[] MTYPE;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public byte[] WEBID;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public byte[] NMVSEQ;
            /// <summary>
            /// The reply places TOTALCNT and NOWCNT ahead of FIRM and ACTNO, so those two
            /// identifiers are at 32 to 45 here but at 9 to 22 in the request.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public byte[] TOTALCNT;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public byte[] NOWCNT;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public byte[] FIRM;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public byte[] ACTNO;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public byte[] COMNO;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public byte[] COMYM;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public byte[] STKPRC;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public byte[] CALLPUT;      // 連動到(選擇權 / 商品權)小誌
            /// <summary>
            /// RE_BPOS through NOW_SPOS are nine consecutive 5-byte fields, 45 bytes from offset
            /// 73. TR_POS sits between DE_SPOS and NOW_BPOS and breaks the alternation of BPOS and
            /// SPOS names, so the fields cannot be taken two at a time by position.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
            public byte[] RE_BPOS;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
            public byte[] RE_SPOS;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
            public byte[] TR_BPOS;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
            public byte[] TR_SPOS;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
            public byte[] DE_BPOS;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
            public byte[] DE_SPOS;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
            public byte[] TR_POS;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
            public byte[] NOW_BPOS;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
            public byte[] NOW_SPOS;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public byte[] PRICE;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public byte[] COMTYP;       //連動到(數量正負)欄位, COMTYPE負(0)要變成正(1)
            /// <summary>
            /// ERX_BPOS (132-136) and ERX_SPOS (137-141) end the reply.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
            public byte[] ERX_BPOS;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
            public byte[] ERX_SPOS;
        }
        #endregion


        #region -- 單一帳號期權損益試算請求 (Client Request) --
        /// <summary>
        /// Same fields as SOLNOBEXPositionAll2Request plus a trailing one-byte QTYPE.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct SOLNOBEXPositionAllRequest
        {
            /// <summary>
            /// The request is 33 bytes, and QTYPE is its last byte, at offset 32.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public byte[] FCODE;
            //OP00No1：期貨商帳號期權部位即時試算平倉後合約損益試算
            //OP00No2：股票類(配股配息、增減資)試算
            //名稱不同,邏輯不同,CALL端程式不同,PID傳送來源不同,以上為OP00085BO的WAKEUP程式ID
            //AS_REG  01：一般查詢
            //02：重新整理、畫面顯示2改用此機制為增進效能之用 PosSelPL,RefrashMTM,OpenMargServltIni
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public byte[] MTYPE;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public byte[] FIRM;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public byte[] ACTNO;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public byte[] WEBID;   //OPEN前WEBID為空白
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public byte[] NMVSEQ;  //OPEN前NMVSEQ為空白
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public byte[] QTYPE;   //1:選擇權及商品權
        }
        #endregion


        #region -- 單一帳號期權損益試算揭示回傳資料 (Server Response) --
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct SOLNOBEXPositionAllResponse
        {
            /// <summary>
            /// This reply is 370 bytes. A 33-byte prefix ends with QTYPE at 32. FIRM, ACTNO and EXH
            /// take 33 to 52, two 144-byte legs start at 53 and 197, four one-byte fields take 341
            /// to 344, and five 5-byte quantities take 345 to 369.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public byte[] FCODE;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public byte[] MTYPE;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public byte[] WEBID;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public byte[] NMVSEQ;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public byte[] TOTALCNT;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public byte[] NOWCNT;
            /// <summary>
            /// QTYPE at offset 32 puts FIRM at 33, one byte later than in
            /// SOLNOBEXPositionAll2Response, which has no QTYPE.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public byte[] QTYPE;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public byte[] FIRM;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public byte[] ACTNO;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public byte[] EXH;
            /// <summary>
            /// Leg 1 begins here at offset 53. The offsets within a leg are ORDERNO 0, MATCHSEQ 6,
            /// DIVIDESEQ 16, TRDDT 19, PS 27, COMTYPE 28, COMNO 29, COMYM 36, STKPRC 42, CALLPUT
            /// 55, OTQTY 56, TRDPRE 61, REALPRE 74, SPRTLOS 87, PRTLOS 88, IAMT 101, MAMT 114,
            /// CURRENCY 127, STRDPRC 130 and TRDPRC 131, for 144 bytes in all.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public byte[] ORDERNO1;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
            public byte[] MATCHSEQ1;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public byte[] DIVIDESEQ1;
            /// <summary>
            /// TRDDT1 is 8 bytes here, two fewer than the 10-byte TRDDT1 of the combine detail and
            /// net cover requests.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public byte[] TRDDT1;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public byte[] PS1;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public byte[] COMTYPE1;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public byte[] COMNO1;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public byte[] COMYM1;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public byte[] STKPRC1;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public byte[] CALLPUT1;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
            public byte[] OTQTY1;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public byte[] TRDPRE1;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public byte[] REALPRE1;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public byte[] SPRTLOS1;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public byte[] PRTLOS1;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public byte[] IAMT1;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public byte[] MAMT1;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public byte[] CURRENCY1;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public byte[] STRDPRC1;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public byte[] TRDPRC1;
            /// <summary>
            /// Leg 2 repeats the 144-byte leg shape from offset 197, so each field here lies 144
            /// bytes after its leg-1 namesake: ORDERNO2 is at 197 and TRDPRC2 at 328 to 340.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public byte[] ORDERNO2;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
            public byte[] MATCHSEQ2;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public byte[] DIVIDESEQ2;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public byte[] TRDDT2;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public byte[] PS2;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public byte[] COMTYPE2;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public byte[] COMNO2;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public byte[] COMYM2;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public byte[] STKPRC2;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public byte[] CALLPUT2;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
            public byte[] OTQTY2;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public byte[] TRDPRE2;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public byte[] REALPRE2;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public byte[] SPRTLOS2;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public byte[] PRTLOS2;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public byte[] IAMT2;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public byte[] MAMT2;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public byte[] CURRENCY2;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public byte[] STRDPRC2;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public byte[] TRDPRC2;
            /// <summary>
            /// DTRADE, COMBINATION, SOURCE1 and SOURCE2 are single bytes at offsets 341 to 344,
            /// after both legs.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public byte[] DTRADE;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public byte[] COMBINATION;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public byte[] SOURCE1;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public byte[] SOURCE2;
            /// <summary>
            /// OFFSETQTY, MIXQTY, DTRADEQTY, EUREXQTY1 and EUREXQTY2 take 5 bytes each, at offsets
            /// 345 to 369. SOLNOBEXPositionResponse has other fields after SOURCE2 instead.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
            public byte[] OFFSETQTY;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
            public byte[] MIXQTY;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
            public byte[] DTRADEQTY;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
            public byte[] EUREXQTY1;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
            public byte[] EUREXQTY2;

        }
        #endregion

        #region -- 單一帳號期權損益試算揭示請求 (Client Request) --
        /// <summary>
        /// Position request. Unlike SOLNOBEXPositionAllRequest, it also carries GROUP and TRADER
        /// between ACTNO and WEBID.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct SOLNOBEXPositionRequest
        {
            /// <summary>
            /// The request is 42 bytes: FCODE 0-7, MTYPE 8, FIRM 9-15, ACTNO 16-22, GROUP 23-25,
            /// TRADER 26-31, WEBID 32-34, NMVSEQ 35-40 and QTYPE 41. Its field list is the same as
            /// DDSCSPositionAllRequest's, so both marshal to the same bytes for the same values.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public byte[] FCODE;
            //OP00085：期貨商帳號各部位期權全部合約試算損益RS(部位選項、海期選項)OP00CL1....
            //AS_REG  01：一般查詢
            //02：重新整理、畫面顯示2改用此機制為增進效能之用
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public byte[] MTYPE;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public byte[] FIRM;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public byte[] ACTNO;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public byte[] GROUP;   //OPEN前GROUP=””
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public byte[] TRADER;  //OPEN前TRADER=””
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public byte[] WEBID;   //OPEN前WEBID='OFF'
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public byte[] NMVSEQ;  //OPEN前NMVSEQ='00000X'
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public byte[] QTYPE;   //正常帳戶(1):選擇權及商品權)
            //追加統一報價更改
            //01-VATE報價
            //02-期交所實徵
        }
        #endregion


        #region -- 單一帳號期權損益試算揭示回傳資料 (Server Response) --
        /// <summary>
        /// Position reply. It has the same two-leg block as SOLNOBEXPositionAllResponse, but GROUP
        /// and TRADER are inserted before EXH, and the trailing fields differ, ending with the two
        /// 8-byte ORDERKIND fields. The two replies therefore cannot be parsed with each other's
        /// layout.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct SOLNOBEXPositionResponse
        {
            /// <summary>
            /// This reply is 467 bytes. FCODE through ACTNO lie at the same offsets 0 to 46 as in
            /// SOLNOBEXPositionAllResponse. GROUP and TRADER take 47 to 55 and EXH 56 to 61, so the
            /// two legs start at 62 and 206, nine bytes later than there.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public byte[] FCODE;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public byte[] MTYPE;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public byte[] WEBID;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public byte[] NMVSEQ;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public byte[] TOTALCNT;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public byte[] NOWCNT;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public byte[] QTYPE;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public byte[] FIRM;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public byte[] ACTNO;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public byte[] GROUP;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public byte[] TRADER;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public byte[] EXH;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public byte[] ORDERNO1;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
            public byte[] MATCHSEQ1;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public byte[] DIVIDESEQ1;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public byte[] TRDDT1;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public byte[] PS1;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public byte[] COMTYPE1;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public byte[] COMNO1;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public byte[] COMYM1;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public byte[] STKPRC1;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public byte[] CALLPUT1;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
            public byte[] OTQTY1;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public byte[] TRDPRE1;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public byte[] REALPRE1;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public byte[] SPRTLOS1;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public byte[] PRTLOS1;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public byte[] IAMT1;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public byte[] MAMT1;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public byte[] CURRENCY1;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public byte[] STRDPRC1;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public byte[] TRDPRC1;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public byte[] ORDERNO2;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
            public byte[] MATCHSEQ2;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public byte[] DIVIDESEQ2;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public byte[] TRDDT2;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public byte[] PS2;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public byte[] COMTYPE2;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public byte[] COMNO2;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public byte[] COMYM2;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public byte[] STKPRC2;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public byte[] CALLPUT2;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
            public byte[] OTQTY2;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public byte[] TRDPRE2;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public byte[] REALPRE2;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public byte[] SPRTLOS2;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public byte[] PRTLOS2;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public byte[] IAMT2;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public byte[] MAMT2;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public byte[] CURRENCY2;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public byte[] STRDPRC2;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public byte[] TRDPRC2;
            /// <summary>
            /// DTRADE through SOURCE2 occupy offsets 350 to 353, the last stretch this reply shares
            /// with SOLNOBEXPositionAllResponse in field order.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public byte[] DTRADE;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public byte[] COMBINATION;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public byte[] SOURCE1;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public byte[] SOURCE2;
            /// <summary>
            /// MATCHSTOCK1 (16 bytes, 354-369) and SETCASH1 (9 bytes, 370-378) have no leg-2
            /// counterparts, while MATCHTIME1 and MATCHTIME2 both follow, at 379 and 387.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public byte[] MATCHSTOCK1;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 9)]
            public byte[] SETCASH1;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public byte[] MATCHTIME1;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public byte[] MATCHTIME2;
            /// <summary>
            /// REF1 and REF2 are 13 bytes each, at 395 and 408. EUREX_FLAG1 and EUREX_FLAG2 follow
            /// as single bytes at 421 and 422.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public byte[] REF1;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public byte[] REF2;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public byte[] EUREX_FLAG1;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public byte[] EUREX_FLAG2;
            /// <summary>
            /// TWPRTLOSS1, with a doubled S, is the one-byte field at 423, and TWPRTLOS1 is the
            /// 13-byte field at 424 to 436. The same pattern repeats for the second pair at 437 and
            /// 438 to 450. The names differ by one letter, so mixing them up reads the wrong width.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public byte[] TWPRTLOSS1;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public byte[] TWPRTLOS1;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public byte[] TWPRTLOSS2;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public byte[] TWPRTLOS2;
            /// <summary>
            /// ORDERKIND1 (451-458) and ORDERKIND2 (459-466) end the reply at 467 bytes.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public byte[] ORDERKIND1;   //GTC GTD多空部位區分【新版權利金控管】
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public byte[] ORDERKIND2;   //GTC GTD多空部位區分【新版權利金控管】
        }
        #endregion

        #region 複式揭示新版(參考網路單OP00CL2BO)
        #region -- 複式單揭示請求 (Client Request) --
        /// <summary>
        /// The DDSCS structs mirror the SOLNOBEX structs of the same role, with 3-byte GROUP and
        /// 6-byte TRADER fields inserted after Custno, or after ACTNO in the position layouts.
        /// Every later offset is 9 bytes further along than in the SOLNOBEX counterpart.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct DDSCSCombineDetailRequest
        {
            /// <summary>
            /// This request is 117 bytes. GROUP is at 41 to 43 and TRADER at 44 to 49, which moves
            /// TYPE to 50 and puts TRDDT2 at 107 to 116.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public byte[] FCODE;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public byte[] Idate;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public byte[] Itime;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public byte[] Webid;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public byte[] Nmvseq;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public byte[] Bhno;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public byte[] Custno;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public byte[] GROUP;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public byte[] TRADER;
            /// <summary>
            /// TYPE is at offset 50 here; it is at 41 in SOLNOBEXCombineDetailRequest.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public byte[] TYPE;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
            public byte[] TRDDT1;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public byte[] ORDNO1;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
            public byte[] TRDNO1;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public byte[] OpenNo1;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public byte[] ORDNO2;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
            public byte[] TRDNO2;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public byte[] OpenNo2;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public byte[] QTY;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
            public byte[] TRDDT2;//最後成交日  (非必輸)
        }
        #endregion


        #region -- 複式單揭示回應 (Server Response) --
        /// <summary>
        /// Reply for the DDSCS combine detail query. At 41 + 9 = 50 bytes, it is 9 bytes longer
        /// than SOLNOBEXCombineDetailResponse.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct DDSCSCombineDetailResponse
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public byte[] FCODE;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public byte[] WEBID;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public byte[] NMVSEQ;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public byte[] Bhno;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public byte[] Custno;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public byte[] GROUP;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public byte[] TRADER;
            /// <summary>
            /// TOTALCNT and NOWCNT are at offsets 36 and 43 here, against 27 and 34 in
            /// SOLNOBEXCombineDetailResponse.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public byte[] TOTALCNT;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public byte[] NOWCNT;
        }
        #endregion


        #region -- 複式單串列請求 (Client Request) --
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct DDSCSCombineRequest
        {
            /// <summary>
            /// This request is 125 bytes. GROUP and TRADER take 41 to 49, Exgid 50 to 55, the two
            /// 31-byte legs start at 56 and 87, Action is at 118 and Qty at 119 to 124.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public byte[] FCODE;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public byte[] Idate;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public byte[] Itime;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public byte[] Webid;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public byte[] Nmvseq;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public byte[] Bhno;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public byte[] Custno;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public byte[] GROUP;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public byte[] TRADER;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public byte[] Exgid;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
            public byte[] Commid1;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public byte[] Month1;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public byte[] CP1;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public byte[] Strikeprice1;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public byte[] BS1;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
            public byte[] Commid2;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public byte[] Month2;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public byte[] CP2;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public byte[] Strikeprice2;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public byte[] BS2;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public byte[] Action;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public byte[] Qty;
        }
        #endregion


        #region -- 複式單串列回應 (Server Response) --
        /// <summary>
        /// Ends in a 100-byte STATUS block, like the SOLNOBEX combine and net replies.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct DDSCSCombineResponse
        {
            /// <summary>
            /// This reply is 150 bytes. The counters are at 36 and 43, and STATUS occupies offsets
            /// 50 to 149.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public byte[] FCODE;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public byte[] WEBID;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public byte[] NMVSEQ;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public byte[] Bhno;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public byte[] Custno;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public byte[] GROUP;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public byte[] TRADER;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public byte[] TOTALCNT;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public byte[] NOWCNT;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 100)]
            public byte[] STATUS;
        }
        #endregion
        #endregion

        #region 淨對沖新版結構(參考網路單OP00CL2BO)
        #region -- 淨部位對沖請求 (Client Request) --
        /// <summary>
        /// Qty is 5 bytes wide, matching SOLNOBEXNetRequest rather than the combine requests.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct DDSCSNetRequest
        {
            /// <summary>
            /// The request is 124 bytes. It matches DDSCSCombineRequest at every offset up to
            /// Action at 118, and Qty covers 119 to 123.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public byte[] FCODE;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public byte[] Idate;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public byte[] Itime;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public byte[] Webid;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public byte[] Nmvseq;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public byte[] Bhno;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public byte[] Custno;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public byte[] GROUP;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public byte[] TRADER;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public byte[] Exgid;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
            public byte[] Commid1;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public byte[] Month1;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public byte[] CP1;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public byte[] Strikeprice1;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public byte[] BS1;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
            public byte[] Commid2;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public byte[] Month2;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public byte[] CP2;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public byte[] Strikeprice2;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public byte[] BS2;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public byte[] Action;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
            public byte[] Qty;
        }
        #endregion
        #region -- 淨部位對沖回應 (Server Response) --
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct DDSCSNetResponse
        {
            /// <summary>
            /// This layout is field for field the same as DDSCSCombineResponse, 150 bytes with
            /// STATUS at 50 to 149, so the reply bytes alone do not show which of the two they are.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public byte[] FCODE;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public byte[] WEBID;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public byte[] NMVSEQ;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public byte[] Bhno;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public byte[] Custno;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public byte[] GROUP;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public byte[] TRADER;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public byte[] TOTALCNT;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public byte[] NOWCNT;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 100)]
            public byte[] STATUS;
        }

        #endregion
        #endregion
        #region 試算損益新版
        #region -- 單一帳號期權損益試算接收回來的請求 (Client request) --
        /// <summary>
        /// Unlike SOLNOBEXPositionAll2Request, this request carries GROUP and TRADER before WEBID
        /// and NMVSEQ.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct DDSCSPositionAll2Request
        {
            /// <summary>
            /// The request is 41 bytes, with the same fields as SOLNOBEXPositionRequest minus its
            /// final QTYPE. GROUP is at 23 to 25 and NMVSEQ at 35 to 40.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public byte[] FCODE;    //查詢代號 OP00085：期貨商帳號各部位期權全部合約試算損益RS(部位選項、海期選項)
            //AS_REG  01：一般查詢
            //02：重新整理、畫面顯示2改用此機制為增進效能之用
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public byte[] MTYPE;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public byte[] FIRM;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public byte[] ACTNO;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public byte[] GROUP;   //OPEN前GROUP=””
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public byte[] TRADER;  //OPEN前TRADER=””
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public byte[] WEBID;   //OPEN前WEBID='OFF'
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public byte[] NMVSEQ;  //OPEN前NMVSEQ='00000X'
        }
        #endregion


        #region -- 單一帳號期權損益試算揭示回傳資料 (Server Response) --
        /// <summary>
        /// GROUP and TRADER follow ACTNO. Apart from these two fields, the layout matches
        /// SOLNOBEXPositionAll2Response.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct DDSCSPositionAll2Response
        {
            /// <summary>
            /// This reply is 151 bytes. GROUP and TRADER take offsets 46 to 54, so COMNO starts at
            /// 55, PRICE at 127, and ERX_SPOS ends the reply at 146 to 150.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public byte[] FCODE;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public byte[] MTYPE;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public byte[] WEBID;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public byte[] NMVSEQ;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public byte[] TOTALCNT;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public byte[] NOWCNT;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public byte[] FIRM;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public byte[] ACTNO;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public byte[] GROUP;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public byte[] TRADER;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public byte[] COMNO;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public byte[] COMYM;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public byte[] STKPRC;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public byte[] CALLPUT;                  // 連動到(選擇權 / 商品權)代號減...
            /// <summary>
            /// The nine 5-byte position fields run from offset 82 to 126, nine bytes later than in
            /// SOLNOBEXPositionAll2Response.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
            public byte[] RE_BPOS;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
            public byte[] RE_SPOS;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
            public byte[] TR_BPOS;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
            public byte[] TR_SPOS;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
            public byte[] DE_BPOS;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
            public byte[] DE_SPOS;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
            public byte[] TR_POS;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
            public byte[] NOW_BPOS;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
            public byte[] NOW_SPOS;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public byte[] PRICE;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public byte[] COMTYP;               //連動到(數量正負)COMTYPE負要變正,欄位不公開
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
            public byte[] ERX_BPOS;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
            public byte[] ERX_SPOS;
        }
        #endregion
        #region -- 單一帳號期權損益試算請求 (Client Request) --
        /// <summary>
        /// The request is 42 bytes. QTYPE is its last byte, at offset 41, after NMVSEQ at 35 to 40.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct DDSCSPositionAllRequest
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public byte[] FCODE;
            //OP00No1：期貨商帳號期權部位即時試算平倉後合約損益試算
            //OP00No2：股票類(配股配息、增減資)試算
            //名稱不同,邏輯不同,CALL端程式不同,PID傳送來源不同,以上為OP00085BO的WAKEUP程式ID
            //AS_REG  01：一般查詢
            //02：重新整理、畫面顯示2改用此機制為增進效能之用 PosSelPL,RefrashMTM,OpenMargServltIni
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public byte[] MTYPE;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public byte[] FIRM;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public byte[] ACTNO;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public byte[] GROUP;   //OPEN前GROUP=””
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public byte[] TRADER;  //OPEN前TRADER=””
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public byte[] WEBID;   //OPEN前WEBID='OFF'
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public byte[] NMVSEQ;  //OPEN前NMVSEQ='00000X'
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public byte[] QTYPE;   //1:正常帳戶選擇權及商品權資料
        }
        #endregion
        #region -- 單一帳號期權損益試算揭示回傳資料 (Server Response) --
        /// <summary>
        /// Same as SOLNOBEXPositionAllResponse with GROUP and TRADER inserted before EXH. The
        /// two-leg block and the trailing quantities keep the same widths.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct DDSCSPositionAllResponse
        {
            /// <summary>
            /// This reply is 379 bytes. Up to SOURCE2 at offset 353 it matches
            /// SOLNOBEXPositionResponse byte for byte, including the legs at 62 and 206. From 354
            /// on it carries the five 5-byte quantities of SOLNOBEXPositionAllResponse instead,
            /// ending at 378.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public byte[] FCODE;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public byte[] MTYPE;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public byte[] WEBID;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public byte[] NMVSEQ;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public byte[] TOTALCNT;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public byte[] NOWCNT;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public byte[] QTYPE;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public byte[] FIRM;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public byte[] ACTNO;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public byte[] GROUP;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public byte[] TRADER;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public byte[] EXH;
            /// <summary>
            /// ORDERNO1 starts leg 1 at offset 62, and ORDERNO2 starts leg 2 at 206. Each leg keeps
            /// the 144-byte inner layout of SOLNOBEXPositionAllResponse.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public byte[] ORDERNO1;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
            public byte[] MATCHSEQ1;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public byte[] DIVIDESEQ1;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public byte[] TRDDT1;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public byte[] PS1;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public byte[] COMTYPE1;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public byte[] COMNO1;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public byte[] COMYM1;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public byte[] STKPRC1;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public byte[] CALLPUT1;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
            public byte[] OTQTY1;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public byte[] TRDPRE1;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public byte[] REALPRE1;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public byte[] SPRTLOS1;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public byte[] PRTLOS1;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public byte[] IAMT1;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public byte[] MAMT1;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public byte[] CURRENCY1;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public byte[] STRDPRC1;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public byte[] TRDPRC1;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public byte[] ORDERNO2;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
            public byte[] MATCHSEQ2;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public byte[] DIVIDESEQ2;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public byte[] TRDDT2;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public byte[] PS2;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public byte[] COMTYPE2;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public byte[] COMNO2;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public byte[] COMYM2;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public byte[] STKPRC2;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public byte[] CALLPUT2;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
            public byte[] OTQTY2;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public byte[] TRDPRE2;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public byte[] REALPRE2;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public byte[] SPRTLOS2;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public byte[] PRTLOS2;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public byte[] IAMT2;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public byte[] MAMT2;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public byte[] CURRENCY2;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public byte[] STRDPRC2;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public byte[] TRDPRC2;
            /// <summary>
            /// DTRADE, COMBINATION, SOURCE1 and SOURCE2 are single bytes at offsets 350 to 353.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public byte[] DTRADE;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public byte[] COMBINATION;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public byte[] SOURCE1;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public byte[] SOURCE2;
            /// <summary>
            /// OFFSETQTY begins the trailing quantities at offset 354, and MIXQTY and DTRADEQTY
            /// follow at 359 and 364.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
            public byte[] OFFSETQTY;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
            public byte[] MIXQTY;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
            public byte[] DTRADEQTY;
            /// <summary>
            /// EUREXQTY1 (369-373) and EUREXQTY2 (374-378) end the reply at 379 bytes.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
            public byte[] EUREXQTY1;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
            public byte[] EUREXQTY2;

        }
        #endregion
        #endregion

        #region --  API通訊之Client端固定字串  --
        /// <summary>
        /// One-byte codes for the header HEAD field and connection states. The letter codes are the
        /// ASCII values noted beside them, for example 0x50 is 'P'. Two constants must not share a
        /// value, or the receiver could not tell the messages apart. SNet through SPositionAll2
        /// (0x70 to 0x74) are the lowercase codes for the DDSCS layouts, and the codes from 0x60 to
        /// 0x64 and 0x40 are for the SOLNOBEX layouts.
        /// </summary>
        public static class SOLNOBEXSocketHead
        {
            /// <summary>
            /// （1）连线中(CONNECTING)
            /// </summary>
            public const byte Connecting = 1;

            /// <summary>
            /// （2）已连线(CONNECTED)
            /// </summary>
            public const byte Connected = 2;


            /// <summary>
            /// 	交易结束(END)
            /// </summary>
            public const byte End = 10;

            /// <summary>
            /// 	连线确认(ALIVE)
            /// </summary>
            public const byte Alive = 19;

            /// <summary>
            /// 	一般交易(Z)
            /// </summary>
            public const byte GeneralTrade = 32;

            /// <summary>
            /// 	法人交易(!)
            /// </summary>
            public const byte CATrade = 33;

            /// <summary>
            /// 	其他(Other)
            /// </summary>
            public const byte Other = 34;
            #region Dauther

            /// <summary>
            /// 	（P）揭示部位(position)
            /// </summary>
            public const byte position = 0x50; //'P'

            /// <summary>
            /// 	（Z）揭示帳戶(account)
            /// </summary>
            public const byte account = 0x5A; //'Z' 
            #endregion Dauther

            /// <summary>
            /// 	（`）淨部位對沖請求(Net)
            /// </summary>
            public const byte Net = 0x60; //'`' 

            /// <summary>
            /// 	（a）複式單一揭示(Combine)
            /// </summary>
            public const byte Combine = 0x61; //'a' 

            /// <summary>
            /// 	（b）複式揭示(CombineDetail)
            /// </summary>
            public const byte CombineDetail = 0x62; //'b' 

            /// <summary>
            /// 	（c）試算損益揭示(PositionAll)
            /// </summary>
            public const byte PositionAll = 0x63; //'c' 

            /// <summary>
            /// 	[unknown]試算損益揭示(PositionAll2)
            /// </summary>
            public const byte PositionAll2 = 0x40; //'@' 

            /// <summary>
            /// 	（d）揭示淨部位對沖揭示(NETCOVER)
            /// </summary>
            public const byte NETCOVER = 0x64; //'d'

            /// <summary>
            /// 	（p）新版淨部位對沖請求(SNet)
            /// </summary>
            public const byte SNet = 0x70; //'p'

            /// <summary>
            /// 	（q）新版揭示複式請求(Combine)
            /// </summary>
            public const byte SCombine = 0x71; //'q'

            /// <summary>
            /// 	（r）新版複式查詢請求(CombineDetail)
            /// </summary>
            public const byte SCombineDetail = 0x72; //'r'

            /// <summary>
            /// 	（s）新版槪試算損益揭示(PositionAll)
            /// </summary>
            public const byte SPositionAll = 0x73; //'s'

            /// <summary>
            /// 	（t）新版試算揭示(PositionAll2)
            /// </summary>
            public const byte SPositionAll2 = 0x74; //'t'
        }
        #endregion Client Socket fixed header character

    }
}
