/// <summary>
/// One packet payload as a growable byte array. Writers append at _nAddPos, which is also the
/// number of bytes written; array() hands out the backing array, which may be longer. Readers take
/// bytes from a read cursor kept here, so nested records that read the same buffer carry on where
/// the previous field stopped. PKMAKER does the field encoding on top of put/get.
/// </summary>
public class ByteBuffer
{
    private byte[] m_buffer;
    public int _nAddPos;    // 쓰기 위치 (쓴 바이트 수)
    private int _nGetPos;   // 읽기 위치

    public ByteBuffer()
    {
        m_buffer = new byte[64];
        _nAddPos = 0;
        _nGetPos = 0;
    }

    public byte[] array()
    {
        return m_buffer;
    }

    public void put(byte byValue)
    {
        if (_nAddPos == m_buffer.Length)
        {
            System.Array.Resize(ref m_buffer, m_buffer.Length * 2);
        }
        m_buffer[_nAddPos++] = byValue;
    }

    /// <summary>
    /// Reads the next byte. Reading past the bytes written (or wrapped) is an error in the packet
    /// layout and throws.
    /// </summary>
    public byte get()
    {
        if (_nGetPos >= _nAddPos)
        {
            throw new System.IndexOutOfRangeException("ByteBuffer: read past the end (" + _nAddPos + " bytes)");
        }
        return m_buffer[_nGetPos++];
    }

    /// <summary>
    /// Makes this buffer hold a received payload, to be read from its first byte.
    /// </summary>
    public void wrap(byte[] data)
    {
        m_buffer = data;
        _nAddPos = data.Length;
        _nGetPos = 0;
    }
}
