using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Xunit;

// The wire format of shared/DESIGN.md, checked byte by byte through the real GameSocket over
// loopback TCP. Both tests use the static GameSocket, so they run one at a time in this collection.
[Collection("GameSocket")]
public class NetworkTests
{
    [Fact]
    public void S_BETTING_goes_out_as_one_frame()
    {
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        try
        {
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            Assert.True(GameSocket.Connect("127.0.0.1", port));
            Assert.True(GameSocket.isActive);
            using TcpClient peer = listener.AcceptTcpClient();
            peer.ReceiveTimeout = 5000;
            Stream net = peer.GetStream();

            GameSocket.__IDX = 0x11223344;
            S_BETTING pkt = new S_BETTING();
            pkt.nBTNIDX = 19;
            pkt.stBETMONEY.nHI = 0x05060708;
            pkt.stBETMONEY.nLO = -2;
            pkt.send();
            Assert.Equal(0x11223345, GameSocket.__IDX);

            byte[] expected = {
                0x08, 0x06, 0x00, 0x00,     // code 1544, int32 LE
                0x0D, 0x00, 0x00, 0x00,     // payload length 13
                0x44, 0x33, 0x22, 0x11,     // Long nIDX (the __IDX taken)
                0x13,                       // Byte nBTNIDX 19
                0x08, 0x07, 0x06, 0x05,     // stBETMONEY: Long nHI
                0xFE, 0xFF, 0xFF, 0xFF,     // Long nLO -2
            };
            byte[] got = new byte[expected.Length];
            int n = 0;
            while (n < got.Length)
            {
                int r = net.Read(got, n, got.Length - n);
                Assert.True(r > 0, "connection closed after " + n + " bytes");
                n += r;
            }
            for (int i = 0; i < expected.Length; i++)
            {
                Assert.True(expected[i] == got[i], "byte " + i + ": expected " + expected[i] + ", got " + got[i]);
            }

            GameSocket.End();
            Assert.False(GameSocket.isActive);
            Assert.Equal(0, net.Read(got, 0, 1));   // nothing after the frame, then closed
        }
        finally
        {
            GameSocket.End();
            listener.Stop();
        }
    }

    [Fact]
    public void R_CURRENTTURN_comes_in_through_GetPacket()
    {
        byte[] payload = {
            0x07,                                       // Byte nSTEP 7
            0x03, 0x03, 0x00, 0x62, 0xC3, 0xA9,         // stUSER: Byte nSERIAL 3, String "bé" (3 bytes UTF-8)
            0x98, 0x3A, 0x00, 0x00,                     // Long nTIME 15000
            0x02, 0x00, 0x00, 0x00,                     // Long count of lBTNS: 2
            0x12, 0x01, 0x04, 0x00, 0x43, 0x61, 0x6C, 0x6C, // btn: nINDEX 18, nSTATE 1, szMSG "Call"
            0x00, 0x00, 0x00, 0x00, 0xF4, 0x01, 0x00, 0x00, //      stMONEY 0 / 500
            0x15, 0x02, 0x00, 0x00,                     // btn: nINDEX 21, nSTATE 2, szMSG ""
            0x01, 0x00, 0x00, 0x00, 0x02, 0x00, 0x00, 0x00, //      stMONEY 1 / 2
            0x01, 0x00, 0x00, 0x00,                     // stRAISE: Long count of lBTN: 1
            0x0A, 0x03, 0x01, 0x00, 0x78,               //   btn: nINDEX 10, nSTATE 3, szMSG "x"
            0x03, 0x00, 0x00, 0x00, 0x04, 0x00, 0x00, 0x00, //      stMONEY 3 / 4
            0x05, 0x00, 0x00, 0x00, 0x06, 0x00, 0x00, 0x00, //   stBUYIN_MONEY 5 / 6
            0x07, 0x00, 0x00, 0x00, 0x08, 0x00, 0x00, 0x00, //   stRAISE_MONEY 7 / 8
            0x09, 0x00, 0x00, 0x00,                     //   Long nGAGE_CELL_COUNT 9
            0x0A, 0x00, 0x00, 0x00, 0x0B, 0x00, 0x00, 0x00, //   stGAGE_CELL_MONEY 10 / 11
            0x01, 0x00, 0x00, 0x00, 0xFF, 0xE0, 0xF5, 0x05, // stCALL_MONEY 1 / 99999999
        };
        byte[] header = {
            0x06, 0x06, 0x00, 0x00,     // code 1542, int32 LE
            0x60, 0x00, 0x00, 0x00,     // payload length 96
        };
        Assert.Equal(96, payload.Length);

        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        try
        {
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            Assert.True(GameSocket.Connect("127.0.0.1", port));
            using TcpClient peer = listener.AcceptTcpClient();
            peer.NoDelay = true;
            Stream net = peer.GetStream();
            // Sent in two pieces, split inside the payload, so the reader must put them together.
            net.Write(header, 0, header.Length);
            net.Write(payload, 0, 20);
            net.Flush();
            Thread.Sleep(50);
            net.Write(payload, 20, payload.Length - 20);
            net.Flush();

            int[] data = new int[2];
            ByteBuffer[] buf = new ByteBuffer[1];     // buf[0] null: GetPacket makes it
            bool got = false;
            for (int i = 0; i < 500 && !got; i++)
            {
                got = GameSocket.GetPacket(data, buf);
                if (!got) Thread.Sleep(10);
            }
            Assert.True(got, "no packet within 5 s");
            Assert.Equal(1542, data[0]);
            Assert.Equal(96, data[1]);
            Assert.False(GameSocket.GetPacket(data, buf));

            R_CURRENTTURN r = new R_CURRENTTURN(buf);
            Assert.Equal(7, r.nSTEP);
            Assert.Equal(3, r.stUSER.nSERIAL);
            Assert.Equal("bé", r.stUSER.szID);
            Assert.Equal(15000, r.nTIME);
            Assert.Equal(2, r.lBTNS.Count);
            Assert.Equal(18, r.lBTNS[0].nINDEX);
            Assert.Equal(1, r.lBTNS[0].nSTATE);
            Assert.Equal("Call", r.lBTNS[0].szMSG);
            Assert.Equal(0, r.lBTNS[0].stMONEY.nHI);
            Assert.Equal(500, r.lBTNS[0].stMONEY.nLO);
            Assert.Equal(21, r.lBTNS[1].nINDEX);
            Assert.Equal(2, r.lBTNS[1].nSTATE);
            Assert.Equal("", r.lBTNS[1].szMSG);
            Assert.Equal(1, r.lBTNS[1].stMONEY.nHI);
            Assert.Equal(2, r.lBTNS[1].stMONEY.nLO);
            Assert.Single(r.stRAISE.lBTN);
            Assert.Equal(10, r.stRAISE.lBTN[0].nINDEX);
            Assert.Equal(3, r.stRAISE.lBTN[0].nSTATE);
            Assert.Equal("x", r.stRAISE.lBTN[0].szMSG);
            Assert.Equal(3, r.stRAISE.lBTN[0].stMONEY.nHI);
            Assert.Equal(4, r.stRAISE.lBTN[0].stMONEY.nLO);
            Assert.Equal(5, r.stRAISE.stBUYIN_MONEY.nHI);
            Assert.Equal(6, r.stRAISE.stBUYIN_MONEY.nLO);
            Assert.Equal(7, r.stRAISE.stRAISE_MONEY.nHI);
            Assert.Equal(8, r.stRAISE.stRAISE_MONEY.nLO);
            Assert.Equal(9, r.stRAISE.nGAGE_CELL_COUNT);
            Assert.Equal(10, r.stRAISE.stGAGE_CELL_MONEY.nHI);
            Assert.Equal(11, r.stRAISE.stGAGE_CELL_MONEY.nLO);
            Assert.Equal(1, r.stCALL_MONEY.nHI);
            Assert.Equal(99999999, r.stCALL_MONEY.nLO);
            Assert.Throws<System.IndexOutOfRangeException>(() => PKMAKER.get_Byte(buf)); // all 96 bytes used
        }
        finally
        {
            GameSocket.End();
            listener.Stop();
        }
    }
}
