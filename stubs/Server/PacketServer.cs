// Stand-in servers' shared part: a TCP listener on 127.0.0.1 that speaks the client's packet framing
// (int32 LE code, int32 LE payload length, payload) and hands each request to its server.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Threading;

namespace Server
{
	/// <summary>One client's connection.</summary>
	public class Session
	{
		internal TcpClient client;
		internal NetworkStream stream;
		readonly object writeLock = new object();
		/// <summary>The account this connection acts for, once it has logged in.</summary>
		public Account Account;

		/// <summary>Sends one packet; the payload is written by fill (null for none).</summary>
		public void Send(int code, Action<ByteBuffer> fill = null)
		{
			ByteBuffer b = new ByteBuffer();
			fill?.Invoke(b);
			byte[] frame = new byte[8 + b._nAddPos];
			BitConverter.TryWriteBytes(new Span<byte>(frame, 0, 4), code);
			BitConverter.TryWriteBytes(new Span<byte>(frame, 4, 4), b._nAddPos);
			Array.Copy(b.array(), 0, frame, 8, b._nAddPos);
			lock (writeLock)
			{
				try { stream.Write(frame, 0, frame.Length); }
				catch (Exception e) when (e is IOException || e is ObjectDisposedException) { }
			}
		}

		public void Close() { client.Close(); }
	}

	public abstract class PacketServer
	{
		readonly TcpListener listener;
		protected readonly object state = new object();
		public int Port { get; private set; }

		protected PacketServer(int port)
		{
			listener = Servers.Listen(port);
			Port = ((System.Net.IPEndPoint)listener.LocalEndpoint).Port;
			new Thread(Accept) { IsBackground = true }.Start();
		}

		/// <summary>A client has connected.</summary>
		protected abstract void OnConnect(Session s);
		/// <summary>A request: its code and its payload (read with PKMAKER from buf[0]); called under the state lock.</summary>
		protected abstract void OnPacket(Session s, int code, ByteBuffer[] buf);
		/// <summary>The client has gone; called under the state lock.</summary>
		protected virtual void OnClose(Session s) { }

		void Accept()
		{
			while (true)
			{
				TcpClient client = listener.AcceptTcpClient();
				client.NoDelay = true;
				Session s = new Session { client = client, stream = client.GetStream() };
				new Thread(() => Serve(s)) { IsBackground = true }.Start();
			}
		}

		void Serve(Session s)
		{
			try
			{
				lock (state) OnConnect(s);
				byte[] head = new byte[8];
				while (Read(s.stream, head))
				{
					byte[] payload = new byte[BitConverter.ToInt32(head, 4)];
					if (!Read(s.stream, payload)) break;
					ByteBuffer b = new ByteBuffer();
					b.wrap(payload);
					lock (state) OnPacket(s, BitConverter.ToInt32(head, 0), new[] { b });
				}
			}
			catch (Exception e) { if (!(e is IOException || e is ObjectDisposedException)) UnityEngine.Debug.Log("stand-in server: " + e); }
			finally
			{
				lock (state) OnClose(s);
				s.client.Close();
			}
		}

		static bool Read(Stream stream, byte[] buf)
		{
			for (int read = 0; read < buf.Length;)
			{
				int n = stream.Read(buf, read, buf.Length - read);
				if (n <= 0) return false;
				read += n;
			}
			return true;
		}
	}
}
