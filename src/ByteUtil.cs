using System;
using XLua;

[Hotfix]
[LuaCallCSharp]
public class ByteUtil
{
    public const int UINT_LENGTH = 4;//int 整型长度

    /// <summary>
    /// 整型数值转成4位字节长度字节数组
    /// byte[0]=低8位  byte[1]=次8位  byte[2]=高8位 byte[3]=百8位
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    public static byte[] UintToBytes(uint value)
    {
        // Little-endian layout: 0x12345678 gives {0x78, 0x56, 0x34, 0x12}.
        byte[] temp = new byte[4];
        temp[0] = Convert.ToByte(value & 0x000000ff);
        temp[1] = Convert.ToByte((value & 0x0000ff00u) >> 8);
        temp[2] = Convert.ToByte((value & 0x00ff0000u) >> 16);
        temp[3] = Convert.ToByte((value & 0xff000000u) >> 24);

        return temp;
    }

    /// <summary>
    /// 字节转成整型数值
    /// </summary>
    /// <param name="bytes"></param>
    /// <returns></returns>
    public static uint BytesToUint(byte[] bytes)
    {
        // Reads bytes[0..3] in little-endian order, the inverse of UintToBytes. It needs at least
        // 4 bytes, and any bytes after the fourth are ignored.
        return (uint)((bytes[3] << 24 | bytes[2] << 16) | bytes[1] << 8 | bytes[0]);
    }
}
