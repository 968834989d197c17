using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using UnityEngine;
using Xunit;

// The rules the jobs rest on (field checks, money text and HI/LO money, tile counts, the string
// splitter, the login reply parser), run through the game code itself. The scripts are made on
// inactive objects, so the engine calls none of their messages; the login test runs the real
// coroutine over HTTP with Engine.Frame. Static engine state is shared, hence the collection.
[Collection("GameSocket")]
public class RulesTests : IDisposable
{
    readonly List<GameObject> made = new List<GameObject>();

    T Dormant<T>() where T : Component
    {
        GameObject go = new GameObject(typeof(T).Name);
        go.SetActive(false);
        made.Add(go);
        return go.AddComponent<T>();
    }

    public void Dispose()
    {
        foreach (GameObject go in made) UnityEngine.Object.DestroyImmediate(go);
    }

    // Both checkers: ID and password need 6+ characters, all ASCII letters or digits; a phone
    // number is one or more digits.
    [Theory]
    [InlineData(INFOCHECK.ID, "Abz09Z", true)]     // exactly 6, all three ranges at their ends
    [InlineData(INFOCHECK.ID, "Abc12", false)]     // one too short
    [InlineData(INFOCHECK.ID, "abc_123", false)]   // a symbol
    [InlineData(INFOCHECK.PWD, "pass1", false)]    // the password has the same length rule
    [InlineData(INFOCHECK.PHONE, "0812345", true)]
    [InlineData(INFOCHECK.PHONE, "0812-345", false)]
    [InlineData(INFOCHECK.PHONE, "", false)]
    public void Field_check(INFOCHECK kind, string value, bool ok)
    {
        Assert.Equal(ok, gPTBuffer.InfoCheck(kind, value));
        Assert.Equal(ok, Dormant<PANRegister>().InfoCheck(kind, value));
    }

    // Sign-up e-mail: letters, digits, _ - . @; exactly one @ and at least one dot. (gPTBuffer's own
    // e-mail rule, used by no caller, is stricter: no _ or -.)
    [Theory]
    [InlineData("me@mail.com", true, true)]
    [InlineData("first_last@mail.co.id", false, true)]
    [InlineData("me.mail.com", false, false)]      // no @
    [InlineData("a@b@mail.com", false, false)]     // two @
    [InlineData("me@mail", false, false)]          // no dot
    [InlineData("me@ma il.com", false, false)]     // a symbol outside the set
    public void Email_check(string value, bool okShared, bool okSignUp)
    {
        Assert.Equal(okShared, gPTBuffer.InfoCheck(INFOCHECK.EMAIL, value));
        Assert.Equal(okSignUp, Dormant<PANRegister>().InfoCheck(INFOCHECK.EMAIL, value));
    }

    [Theory]
    [InlineData("123456789", true)]
    [InlineData("123456789012", true)]
    [InlineData("12345678", false)]
    [InlineData("1234567890123", false)]
    [InlineData("12345678a", false)]
    public void Id_card_number_is_9_to_12_digits(string value, bool ok)
    {
        Assert.Equal(ok, Dormant<PANRegister>().InfoCheck(INFOCHECK.CMND, value));
    }

    [Theory]
    [InlineData(1234567L, false, "1,234,567")]
    [InlineData(123456L, false, "123,456")]        // no comma before a full first group
    [InlineData(1234567L, true, "12,345")]         // the short form drops the last two digits
    [InlineData(99L, true, "99")]                  // under 100 the short form keeps the value
    [InlineData(0L, true, "0")]
    [InlineData(-5L, false, "")]                   // negative amounts are not drawn
    public void GetMoneyString_groups_by_three(long money, bool shortForm, string text)
    {
        Assert.Equal(text, gPTBuffer.GetMoneyString(money, shortForm));
    }

    // A whole-gold loss under 10,000 gold, centred (a seat's result), is minus the gold.
    [Fact]
    public void SetGoldSilver_centres_a_whole_gold_loss_as_minus_the_gold()
    {
        UILabel gold = Dormant<UILabel>();
        gPTBuffer.SetGoldSilver(-500, gold, Dormant<UISprite>(), Dormant<UILabel>(), Dormant<UISprite>(), GOLD_SORT.CENTER);
        Assert.Equal("[fe9a2f]-5", gold.text);
    }

    [Theory]
    [InlineData(-1234567L, true, "-1,234,567")]    // the minus wins over the plus
    [InlineData(1000L, true, "+1,000")]
    [InlineData(999L, false, "999")]
    [InlineData(0L, false, "0")]
    public void Int_2_char_signs_and_groups(long number, bool plus, string text)
    {
        Assert.Equal(text, gPTBuffer.int_2_char(number, false, plus));
    }

    // Money is HI * 10^8 + LO, either part possibly negative.
    [Theory]
    [InlineData(12, 34567890, 1234567890L)]
    [InlineData(-12, -34567890, -1234567890L)]
    [InlineData(0, -5, -5L)]
    public void HiLo_reads_as_hi_times_10e8_plus_lo(int hi, int lo, long money)
    {
        Assert.Equal(money, Dormant<GameMain_02>().HiLoMoneyConverter(new stINT64 { nHI = hi, nLO = lo }));
    }

    [Theory]
    [InlineData(1234567890L, 12, 34567890)]
    [InlineData(100000000L, 1, 0)]
    [InlineData(99999999L, 0, 99999999)]
    [InlineData(-34567890L, 0, -34567890)]
    [InlineData(-1234567890L, -12, -34567890)]
    public void HiLo_split_of_an_amount(long money, int hi, int lo)
    {
        stINT64 split = Dormant<GameMain_02>().HiLoMoneyConverter(money);
        Assert.Equal((hi, lo), (split.nHI, split.nLO));
    }

    // Tiles 0..27 are the double-six set in order (0|0, 0|1 .. 0|6, 1|1 .. 6|6); a tile counts its pips.
    [Fact]
    public void GetCardCount_is_the_pip_sum_of_the_tile()
    {
        CardManager_02 cards = Dormant<CardManager_02>();
        int tile = 0;
        for (int a = 0; a <= 6; a++)
            for (int b = a; b <= 6; b++, tile++)
                Assert.True(a + b == cards.GetCardCount(tile), "tile " + tile + " (" + a + "|" + b + ")");
        Assert.Equal(0, cards.GetCardCount(28));   // the 'no card' value
        Assert.Equal(0, cards.GetCardCount(-1));
    }

    // Cards 1-2 and 3-4 are the two pairs; each pair shows its pip sum mod 10. -1: not dealt.
    [Theory]
    [InlineData(27, 26, 24, 25, 3, 0)]   // 12+11=23 -> 3, 10+10=20 -> 0
    [InlineData(12, 13, 7, -1, 1, 2)]    // 7+4=11 -> 1, 2+nothing -> 2
    public void SetMyCount_shows_each_pair_mod_10(int c1, int c2, int c3, int c4, int left, int right)
    {
        CardManager_02 saveCards = CardManager_02.Instance;
        GameMain_02 saveMain = GameMain_02.Instance;
        try
        {
            CardManager_02 cards = CardManager_02.Instance = Dormant<CardManager_02>();
            GameMain_02 main = GameMain_02.Instance = Dormant<GameMain_02>();
            Player_02 me = Dormant<Player_02>();
            me.arrCardNum = new int[] { 1, 2, 3, c4 < 0 ? -1 : 4 };
            me.m_sprLeftCount = Dormant<UISprite>(); me.m_sprLeftCountBG = Dormant<UISprite>();
            me.m_sprRightCount = Dormant<UISprite>(); me.m_sprRightCountBG = Dormant<UISprite>();
            main.players = new[] { me };
            main.nMyPos = 0;
            cards.Mycard = new Card_02[4];
            int[] values = { c1, c2, c3, c4 };
            for (int i = 0; i < 4; i++)
                if (values[i] >= 0) { cards.Mycard[i] = Dormant<Card_02>(); cards.Mycard[i].nCardValue = values[i]; }

            cards.SetMyCount();

            Assert.Equal("NUM_SET_" + left, me.m_sprLeftCount.spriteName);
            Assert.Equal("NUM_SET_" + right, me.m_sprRightCount.spriteName);
        }
        finally { CardManager_02.Instance = saveCards; GameMain_02.Instance = saveMain; }
    }

    [Theory]
    [InlineData("#a:12#a:34", "12|34")]
    [InlineData("#a:12#b:xx#a:3:4", "12|3:4")]      // other markers' fields are skipped; ':' is data
    [InlineData("#a:#a:34", "34|")]                 // an empty field takes no slot: the last stays null
    [InlineData("#b:12", null)]                     // none of this marker
    [InlineData("#a:", null)]                       // too short to hold data
    public void GetItemsFormStringData_splits_on_the_marker(string data, string items)
    {
        string[] got = LogicHelper.GetItemsFormStringData('a', data);
        Assert.Equal(items, got == null ? null : string.Join("|", got));
    }

    // webLogin over HTTP: a body holds sessionid=<id><br><ip>|<port>|<channel>, or an error code;
    // a reply without <body> is a page error (code 0), whatever it says.
    [Theory]
    [InlineData(true, "sessionid=abc123<br>127.0.0.1|9100|2", 1, -1, "abc123|127.0.0.1|9100|2")]
    [InlineData(true, "-120", 0, -120, "False|||")]
    [InlineData(true, "sessionid=abc123", 0, 3, "|||")]      // no channel part
    [InlineData(false, "sessionid=abc123<br>127.0.0.1|9100|2", 0, 0, "|||")]
    public void WebLogin_parses_the_reply(bool inBody, string text, int loginOK, int errCode, string session)
    {
        List<string> saveUrls = new List<string>(webServerSet.urlList);
        webServerSet saveSet = webServerSet.Instance;
        webLogin saveLogin = webLogin.Instance;
        int asked = 0;
        string userid = null;
        try
        {
            string url;
            if (inBody)
            {
                Server.WebServer web = new Server.WebServer(0);
                web.Route(WEBURL.REQ_LOGIN, query => { asked++; userid = query["userid"]; return text; });
                url = "http://127.0.0.1:" + web.Port + "/" + WEBURL.REQ_LOGIN;
            }
            else
                url = PlainReply(text, () => asked++);
            webServerSet.urlList.Clear();
            for (int i = 0; i <= (int)WEBURL.REQ_LOGIN; i++) webServerSet.urlList.Add(i == (int)WEBURL.REQ_LOGIN ? url : "");
            webServerSet.Instance = Dormant<webServerSet>();
            GameObject go = new GameObject("login");
            made.Add(go);
            webLogin login = go.AddComponent<webLogin>();

            login.Login("tester1", "secret1");
            for (int i = 0; i < 500 && !login.loginEnd; i++) { Engine.Frame(); Thread.Sleep(10); }

            Assert.True(login.loginEnd, "the login coroutine did not end");
            Assert.Equal(1, asked);
            if (inBody) Assert.Equal("tester1", userid);
            Assert.Equal((loginOK, errCode), (login.loginOK, login.errCode));
            Assert.Equal(session, login.sessionID + "|" + login.chnIP + "|" + login.chnPORT + "|" + login.channel);
        }
        finally
        {
            webServerSet.urlList.Clear();
            webServerSet.urlList.AddRange(saveUrls);
            webServerSet.Instance = saveSet;
            webLogin.Instance = saveLogin;
        }
    }

    // One HTTP answer of exactly this text (no page around it), on a port of its own.
    static string PlainReply(string text, Action hit)
    {
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        new Thread(() =>
        {
            using (TcpClient client = listener.AcceptTcpClient())
            using (NetworkStream stream = client.GetStream())
            {
                int b, run = 0;
                while (run < 4 && (b = stream.ReadByte()) >= 0) run = (b == '\r' || b == '\n') ? run + 1 : 0;
                hit();
                byte[] body = Encoding.UTF8.GetBytes(text);
                byte[] head = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Type: text/plain\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n");
                stream.Write(head, 0, head.Length);
                stream.Write(body, 0, body.Length);
            }
            listener.Stop();
        }) { IsBackground = true }.Start();
        return "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/login";
    }
}
