/*
 * Runs a Facebook login in one of two ways. On mobile it builds a login URL with the game code and
 * version and hands it to JavaCallTest to open. On other platforms it fetches a key from the web
 * server, opens a browser page carrying that key, and then polls a check URL. Update's countdown
 * schedules a retry three seconds after each reply that is not ready, up to 20 checks. authKey,
 * cntCheck and time hold the state of one attempt, and onCancel stops both coroutines and clears
 * all three.
 */
using UnityEngine;
using System;
using System.Collections;

public class PANFacebookLogin : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so it refers to whichever instance woke last.
    /// </summary>
    public static PANFacebookLogin  Instance;
    /// <summary>
    /// Key returned by the server for the current PC login; it goes into both the browser URL and
    /// every check URL, and empty means no attempt is running.
    /// </summary>
    private string        authKey             = string.Empty;
    /// <summary>
    /// Number of check requests sent since checkStart, capped at 20 by loginCheck.
    /// </summary>
    private int           cntCheck;
    /// <summary>
    /// Seconds left until the next check; zero means no check is scheduled.
    /// </summary>
    private float         time;

    void Awake()
    {
        Instance                                = this;
    }
    
    // Use this for initialization
    void Start () 
    {
    }
    
    // Update is called once per frame
    void Update () 
    {
        // A non-zero time counts down by frame time; for example, 3.0 at 60 fps reaches zero after
        // about 180 frames.
        if( time != 0 )
        {
            time                                -= Time.deltaTime;
            if( time <= 0 )
            {
                // Zeroing time before loginCheck makes the countdown fire once; a negative value
                // would still pass the non-zero test and call loginCheck every frame.
                time                            = 0;
                loginCheck();
            }
        }
    }

    public void OnFacebookLogin()
    {
        // Mobile goes straight to a web view, while other platforms need the key-and-poll path
        // below.
        if( gPTBuffer.isPlatformMobile() )
        {
            string                              szUrl;
            szUrl                               = webServerSet.Instance.Get_Url( WEBURL.REQ_FACEBOOK_LOGIN ) + "&gcode=" + gPTBuffer.GetGameCode() + "&gversion=" + gPTBuffer.thisVer;
            JavaCallTest.Instance.JavaOpenWeb( szUrl );
        }
        else
        {
            PANLoading.Instance.EnableShow( LOADING_TYPE.CONNECTING );
            // Stopping first keeps repeated clicks from running two key fetches at once; stopping
            // by name works because the coroutine is also started by name.
            StopCoroutine("Callback_PCKey");
            StartCoroutine("Callback_PCKey");
        }
    }

    private IEnumerator Callback_PCKey()
    {
        string url              = webServerSet.Instance.Get_Url( WEBURL.REQ_FB_PCKEY );
        
        WWW www                 = new WWW(url);
        yield return www;
        if (www.error != null)
        {
            string              com;
            com                 = "Failed to get Facebook login key";
            PANMsgBox.Instance.MessageBox(string.Empty, com );
            onCancel();
        }
        else
        {
            Debug.Log ("OnFacebookLogin : www.OK");
            Debug.Log(www.text);
            
            string result       = www.text;
            Debug.Log(result);
            
            // For a reply such as "<html><body>\nKEY\r\n</body></html>", the split gives "<html>",
            // "\nKEY\r\n" and "</html>", so token[1] is the body text.
            string[] stringsplit = { "<body>", "</body>", "<BODY>", "</BODY>" };
            string[] token;
            
            token               = result.Split(stringsplit, StringSplitOptions.RemoveEmptyEntries);
            // Index 1 is the body only when some text comes before the opening tag, because empty
            // entries are removed.
            result              = token[1];
            
            string szMsg1       = string.Empty;
            string szMsg2       = string.Empty;
            
            szMsg1              = result.Replace("\n", string.Empty);
            szMsg2              = szMsg1.Replace("\r", string.Empty);
            
            // A body that was only line breaks leaves an empty key, which is reported as an error
            // instead of being sent.
            if( szMsg2.Length > 0 )
            {
                authKey         = szMsg2;
                // The browser page receives the same key that the checks below will ask about, so
                // polling starts right after it opens.
                Application.OpenURL( webServerSet.Instance.Get_Url( WEBURL.REQ_FB_PC_OPENURL ) + "&gcode=" + gPTBuffer.GetGameCode() + "&pckey=" + authKey );
                
                checkStart();
            }
            else
            {
                PANMsgBox.Instance.MessageBox(string.Empty, "Incorrect facebook login key : length - 0");
                onCancel();
            }
        }        
    }

    private void checkStart()
    {
        cntCheck            = 0;
        loginCheck();
    }
    
    private void loginCheck()
    {
        // After 20 sent checks the attempt ends with a timeout message; with the 3-second retry
        // this is roughly a minute of waiting.
        if( cntCheck >= 20 )
        {
            PANMsgBox.Instance.MessageBox(string.Empty, "Facebook login waiting timeout");
            onCancel();
            return;
        }
        
        if( authKey.Length == 0 )
        {
            PANMsgBox.Instance.MessageBox(string.Empty, "Facebook login key length : 0");
            onCancel();
            return;
        }
        
        // Counted before the request goes out, so the count includes the request now in flight.
        cntCheck++;
        
        StopCoroutine("Callback_LoginCheck");
        StartCoroutine("Callback_LoginCheck");
    }

    private IEnumerator Callback_LoginCheck()
    {
        // This URL starts its query with "?", while the other URLs append with "&" to the base
        // that Get_Url returns.
        string url              = webServerSet.Instance.Get_Url( WEBURL.REQ_FB_CHECKKEY ) + "?pckey=" + authKey + "&gcode=" + gPTBuffer.GetGameCode() + "&gversion=" + gPTBuffer.thisVer;
        
        WWW www                 = new WWW(url);
        yield return www;
        if (www.error != null)
        {
            PANMsgBox.Instance.MessageBox(string.Empty, "Faild to Facebook Login check");
            onCancel();
        }
        else    
        { 
            Debug.Log ("OnFacebookLogin : www.OK");
            Debug.Log(www.text);
            
            string result = www.text;
            Debug.Log(result);
            
            string[] stringsplit        = { "<body>", "</body>", "<BODY>", "</BODY>" };
            string[] token;
            
            token                       = result.Split(stringsplit, StringSplitOptions.RemoveEmptyEntries);
            
            result                      = token[1];
            
            string szMsg1               = string.Empty;
            string szMsg2               = string.Empty;
            
            szMsg1                      = result.Replace("\n", string.Empty);
            szMsg2                      = szMsg1.Replace("\r", string.Empty);

            token                       = szMsg2.Split('|');
            
            if( token.Length > 0 )
            {
                // For "Y|a|b|c|d|e" there are six tokens, and "a|b|c|d|e" is passed on; "Y" with
                // any other field count, or any other first token, is treated as not yet logged
                // in.
                if( token[0] == "Y" && token.Length == 6 )
                {
                    PANLogin.Instance.FacebookIdConnection( token[1] + "|" + token[2] + "|" + token[3] + "|" + token[4] + "|" + token[5] );
                    EnableWindow(false);
                }
                else
                {
                    // Arms Update's countdown, so loginCheck runs again in about three seconds and
                    // the count moves toward its limit.
                    time        = 3.0f;
                    // 아직 로그인 처리가 되지 않음
                }
            }
            else
            {
                PANMsgBox.Instance.MessageBox(string.Empty, "Facebook login check return value error");
                onCancel();
            }
        }
    }
    
    void OnFacebook()
    {
        string szUrl;
        // Builds the same URL as the mobile branch of OnFacebookLogin, but does not check the
        // platform.
        szUrl       = webServerSet.Instance.Get_Url( WEBURL.REQ_FACEBOOK_LOGIN ) + "&gcode=" + gPTBuffer.GetGameCode() + "&gversion=" + gPTBuffer.thisVer;
        
        JavaCallTest.Instance.JavaOpenWeb( szUrl );
    }

    void onCancel()
    {
        // Both coroutines are stopped so that a reply still in flight cannot continue the attempt.
        StopCoroutine("Callback_PCKey");
        StopCoroutine("Callback_LoginCheck");
        
        time        = 0;
        // Clearing the key and zeroing time stops Update's countdown, and any later loginCheck
        // would fail its key-length guard.
        authKey     = string.Empty;
        cntCheck    = 0;
        
        EnableWindow(false);
    }

    public void EnableWindow( bool onOff )
    {
    }

    private void SetBlendWallScreen( float blend )
    {
    }
}
