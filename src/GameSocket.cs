using System.Buffers.Binary;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;

/// <summary>
/// The one TCP connection to the info or the game server (the client hops between them by calling
/// Connect again). A packet on the wire is an int32 little-endian code, an int32 little-endian
/// payload length, then the payload. A background thread splits the stream into whole packets and
/// queues them; the scene's dispatcher takes one per GetPacket without blocking. The queue is
/// static, so packets wait in it across scene loads. isActive stays true from Connect until End,
/// even after the peer has closed (m_bdisMessage is then set), so packets already queued, such as
/// the info server's closing 4001, are still handled.
/// </summary>
public static class GameSocket
{
    public static int __IDX = 0;            // 요청 순번 (15xx 요청의 첫 Long)
    public static float timer = 0f;         // 폴링 간격 (0.05초)
    public static int counter = 0;
    public static int[] m_iData = new int[2];
    public static ByteBuffer[] m_bytebuffer = new ByteBuffer[1] { new ByteBuffer() };
    public static volatile bool m_bdisMessage = false;  // 상대가 연결을 끊음
    public static volatile bool m_bfaileMsg = false;    // 접속/송신/수신 실패

    private static readonly object m_lock = new object();
    private static readonly Queue<KeyValuePair<int, byte[]>> m_queue = new Queue<KeyValuePair<int, byte[]>>();
    private static int m_nSession = 0;      // End마다 증가: 이전 연결의 수신 스레드를 무시
    private static TcpClient m_client = null;
    private static NetworkStream m_stream = null;

    public static bool isActive
    {
        get { return m_client != null; }
    }

    public static bool Connect(string ip, int port)
    {
        End();
        m_bdisMessage = false;
        m_bfaileMsg = false;

        TcpClient client = new TcpClient();
        try
        {
            client.NoDelay = true;
            client.Connect(ip, port);
        }
        catch (System.Exception e)
        {
            client.Close();
            m_bfaileMsg = true;
            Debug.Log("GameSocket.Connect " + ip + ":" + port + " failed: " + e.Message);
            return false;
        }

        int nSession;
        lock (m_lock)
        {
            nSession = m_nSession;
        }
        m_client = client;
        m_stream = client.GetStream();

        NetworkStream stream = m_stream;
        Thread reader = new Thread(() => ReadLoop(stream, nSession));
        reader.IsBackground = true;
        reader.Name = "GameSocket reader";
        reader.Start();
        return true;
    }

    public static void WritePacket(int code, byte[] data, int len)
    {
        NetworkStream stream = m_stream;
        if (stream == null)
        {
            Debug.Log("GameSocket.WritePacket " + code + ": not connected");
            return;
        }

        byte[] packet = new byte[8 + len];
        BinaryPrimitives.WriteInt32LittleEndian(new System.Span<byte>(packet, 0, 4), code);
        BinaryPrimitives.WriteInt32LittleEndian(new System.Span<byte>(packet, 4, 4), len);
        System.Array.Copy(data, 0, packet, 8, len);
        try
        {
            stream.Write(packet, 0, packet.Length);
        }
        catch (System.Exception e)
        {
            m_bfaileMsg = true;
            Debug.Log("GameSocket.WritePacket " + code + " failed: " + e.Message);
        }
    }

    /// <summary>
    /// Takes the oldest queued packet: data[0] = code, data[1] = payload length, buf[0] = the
    /// payload, to be read from its start. Returns false at once when none is queued.
    /// </summary>
    public static bool GetPacket(int[] data, ByteBuffer[] buf)
    {
        KeyValuePair<int, byte[]> packet;
        lock (m_lock)
        {
            if (m_queue.Count == 0)
            {
                return false;
            }
            packet = m_queue.Dequeue();
        }

        data[0] = packet.Key;
        data[1] = packet.Value.Length;
        if (buf[0] == null)
        {
            buf[0] = new ByteBuffer();
        }
        buf[0].wrap(packet.Value);
        return true;
    }

    /// <summary>
    /// Closes the connection, if any, and drops the packets not yet taken. Safe to call at any time
    /// and more than once. The flags are left as they are.
    /// </summary>
    public static void End()
    {
        TcpClient client = m_client;
        lock (m_lock)
        {
            m_nSession++;
            m_queue.Clear();
        }
        m_client = null;
        m_stream = null;
        if (client != null)
        {
            client.Close();
        }
    }

    private static void ReadLoop(NetworkStream stream, int nSession)
    {
        byte[] head = new byte[8];
        try
        {
            while (ReadAll(stream, head))
            {
                int nCode = BinaryPrimitives.ReadInt32LittleEndian(head);
                int nLen = BinaryPrimitives.ReadInt32LittleEndian(new System.ReadOnlySpan<byte>(head, 4, 4));
                if (nLen < 0)
                {
                    throw new System.IO.InvalidDataException("packet " + nCode + " with length " + nLen);
                }
                byte[] payload = new byte[nLen];
                if (!ReadAll(stream, payload))
                {
                    break;
                }
                lock (m_lock)
                {
                    if (nSession != m_nSession)
                    {
                        return;
                    }
                    m_queue.Enqueue(new KeyValuePair<int, byte[]>(nCode, payload));
                }
            }
            lock (m_lock)
            {
                if (nSession == m_nSession)
                {
                    m_bdisMessage = true;
                    Debug.Log("GameSocket: the server closed the connection");
                }
            }
        }
        catch (System.Exception e)
        {
            lock (m_lock)
            {
                if (nSession == m_nSession)
                {
                    m_bfaileMsg = true;
                    Debug.Log("GameSocket: receive failed: " + e.Message);
                }
            }
        }
    }

    // Fills buf from the stream; false if the peer closed first.
    private static bool ReadAll(NetworkStream stream, byte[] buf)
    {
        int nRead = 0;
        while (nRead < buf.Length)
        {
            int n = stream.Read(buf, nRead, buf.Length - nRead);
            if (n <= 0)
            {
                return false;
            }
            nRead += n;
        }
        return true;
    }
}
