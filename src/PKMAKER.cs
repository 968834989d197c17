using System.Text;

/// <summary>
/// Field encoding of the packets. Byte = 1 byte; Long = int32 little-endian; String = uint16
/// little-endian byte count, then that many bytes of UTF-8 (null is sent as the empty string).
/// make_* append to an outgoing ByteBuffer; get_* read from bBuffer[0] at its read cursor.
/// </summary>
public static class PKMAKER
{
    public static void make_Byte(ByteBuffer bBuffer, int nValue)
    {
        bBuffer.put((byte)nValue);
    }

    public static void make_Long(ByteBuffer bBuffer, int nValue)
    {
        bBuffer.put((byte)nValue);
        bBuffer.put((byte)(nValue >> 8));
        bBuffer.put((byte)(nValue >> 16));
        bBuffer.put((byte)(nValue >> 24));
    }

    public static void make_String(ByteBuffer bBuffer, string szValue)
    {
        byte[] bytes = Encoding.UTF8.GetBytes(szValue == null ? string.Empty : szValue);
        bBuffer.put((byte)bytes.Length);
        bBuffer.put((byte)(bytes.Length >> 8));
        for (int i = 0; i < bytes.Length; i++)
        {
            bBuffer.put(bytes[i]);
        }
    }

    public static int get_Byte(ByteBuffer[] bBuffer)
    {
        return bBuffer[0].get();
    }

    public static int get_Long(ByteBuffer[] bBuffer)
    {
        ByteBuffer b = bBuffer[0];
        int n0 = b.get();
        int n1 = b.get();
        int n2 = b.get();
        int n3 = b.get();
        return n0 | (n1 << 8) | (n2 << 16) | (n3 << 24);
    }

    public static string get_String(ByteBuffer[] bBuffer)
    {
        ByteBuffer b = bBuffer[0];
        int n0 = b.get();
        int n1 = b.get();
        int nLen = n0 | (n1 << 8);
        byte[] bytes = new byte[nLen];
        for (int i = 0; i < nLen; i++)
        {
            bytes[i] = b.get();
        }
        return Encoding.UTF8.GetString(bytes);
    }
}
