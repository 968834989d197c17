/*
 * Registers an account by sending id, password, email, partner ID and game code to the register
 * URL from webServerSet. Req_Join starts JoinCallback only while JoinStart and JoinEnd are both
 * false, so this instance sends one request until something clears those public flags. While
 * timeout is nonzero, Update adds to pasttime and shows a connection error once it passes 30
 * seconds, and the coroutine zeroes both values when the reply arrives. Callers wait for JoinEnd,
 * then read JoinOK and JoinResult.
 */
using UnityEngine;
using System.Collections;
using SHARED;

public class webJoin : MonoBehaviour {
    public static webJoin Instance;
    public bool JoinStart = false;
    public bool JoinEnd = false;
    public int JoinOK = 0;
    public int JoinResult = -1;
    public float timeout = 0;
    public float pasttime = 0;

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
    }

    void Update()
    {
        // timeout works only as an on/off switch here; its value is never compared, and the cutoff
        // is a fixed 30 seconds.
        if(timeout != 0 && pasttime > 30)
        {
            PANMsgBox.Instance.Set_NetMsg(MSG_TYPE.LOGIN);
            PANMsgBox.Instance.MessageBox(string.Empty, LTEXTMSG.get(LTEXTMSGIDX.ALL_ERR_CANTJOIN_SVR), false);
            timeout = 0;
            pasttime = 0;
        }
        else if (timeout != 0 && pasttime < 30)
        {
            pasttime += Time.smoothDeltaTime;
        }

    }

    public void Req_Join(string id, string pass, string email)
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            // With no network, this object and method name go to the retry panel and nothing is
            // sent.
            PANEL_Retry.Instance.Retry(gameObject, "Req_Join", true);
            return;
        }
        if (!JoinStart && !JoinEnd)
        {
            timeout = gPTBuffer.connectionTimeout;
            StartCoroutine(JoinCallback(id, pass, email, gPTBuffer.partnerID));
        }
    }

    public IEnumerator JoinCallback(string id, string pass, string email, string pID)
    {
        JoinStart = true;
        string url = string.Format(webServerSet.Instance.Get_Url(WEBURL.REQ_REGISTER) + "?accName={0}&accpass={1}&accemail={2}&provideid={3}&gcode={4}", WWW.EscapeURL(id), WWW.EscapeURL(pass), WWW.EscapeURL(email), WWW.EscapeURL(pID), gPTBuffer.GetGameCode());
        
        Debug.Log(webServerSet.Instance.Get_Url(WEBURL.REQ_REGISTER));
        WWW www = new WWW(url);
        yield return www;
        
        timeout = 0;
        pasttime = 0;

        if (www.error != null)
        {
            Debug.Log(www.error);
            JoinOK = 0;
        }
        else
        {
            
            Debug.Log(www.text);
            string result = www.text;
            Debug.Log(result);

            string[] stringsplit1 = new string[] { "<body>", "</body>", "<BODY>", "</BODY>" };
            string[] token = result.Split(stringsplit1, System.StringSplitOptions.RemoveEmptyEntries);

            // More than two pieces means some text sat between the body tags, with text before and
            // after them.
            if (token.Length > 2)
            {
                string szMsg = token[1].Trim();
                // Accepts only an ASCII digit 0x30..0x39 ('0'..'9') as the first character, so a
                // leading minus sign or a letter gives JoinOK 0.
                int nCode = (int)szMsg[0];
                if (nCode >= 0x30 && nCode <= 0x39)
                {
                    JoinResult = int.Parse(szMsg);
                    Debug.Log(szMsg);
                    JoinOK = 1;
                }
                else
                {
                    JoinOK = 0;
                }
            }
            else
            {
                JoinOK = 0;
                Debug.Log("web error");
            }
        }

        JoinEnd = true;
    }
}
