using System;
using System.Runtime.InteropServices;

namespace com.solnobex.BI.Account
{
    public class ParserStruct<T>
    {
        /// <summary>
        /// 字节数组转为结构体
        /// </summary>
        /// <param name="bytearray">待转换的字节数组</param>
        /// <param name="obj">转换之后的结构体</param>
        public static void ByteArrayToStructure(byte[] bytearray, ref T obj)
        {
            // Size comes from the instance passed in, so obj must already be a non-null value of
            // the fixed-layout type; a null reference throws here.
            int rawsize = Marshal.SizeOf(obj);
            IntPtr buffer = Marshal.AllocHGlobal(rawsize);
            try
            {
                // Copy needs at least rawsize bytes in bytearray, or it throws an ArgumentException;
                // the block is freed either way.
                Marshal.Copy(bytearray, 0, buffer, rawsize);
                obj = (T)Marshal.PtrToStructure(buffer, typeof(T));
            }
            finally
            {
                Marshal.FreeHGlobal(buffer);
            }
        }

        /// <summary>
        /// 字节数组转为结构体
        /// </summary>
        /// <param name="bytearray">待转换的字节数组</param>
        /// <param name="index">起始位置</param>
        /// <param name="obj">转换之后的结构体</param>
        public static void ByteArrayToStructure(byte[] bytearray, int index, ref T obj)
        {
            int rawsize = Marshal.SizeOf(obj);
            IntPtr buffer = Marshal.AllocHGlobal(rawsize);
            try
            {
                // The bytes from index to index + rawsize must lie inside bytearray.
                Marshal.Copy(bytearray, index, buffer, rawsize);
                obj = (T)Marshal.PtrToStructure(buffer, typeof(T));
            }
            finally
            {
                Marshal.FreeHGlobal(buffer);
            }
        }
    }

}
