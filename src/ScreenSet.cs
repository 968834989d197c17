/*
 * Picks the start-up resolution per platform, disables screen sleep and resets
 * webServerSet.runCount, then loads the SCLogin scene once more than half a second has passed.
 */
using UnityEngine;

public class ScreenSet : MonoBehaviour {
	
	public static int nUserScreenSetX = 1280;
	public static int nUserScreenSetY = 720;
	public static int nStartScreenSetX = 1280;
	public static int nStartScreenSetY = 720;
	
	void Start () 
	{
		if(gPTBuffer.isPlatformAndroid()){
			// A config value of 0 lowers Android to 480x320; otherwise the 1280x720 defaults stay.
			if(Config.getInt(CONFIGIDX.OPTION_HIGHRES) == 0){
				nUserScreenSetX = 480;
				nUserScreenSetY = 320;
			}
			
			Screen.SetResolution(nUserScreenSetX, nUserScreenSetY, true);
		}
		else if(gPTBuffer.isPlatformIOS())
		{
			nUserScreenSetX = Screen.width;
			nUserScreenSetY = Screen.height;
		}
		else if(gPTBuffer.isPlatformWeb())
		{
			nUserScreenSetX = Screen.width;
			nUserScreenSetY = Screen.height;
			nStartScreenSetX = Screen.width;
			nStartScreenSetY = Screen.height;
		}
		else
		{
			Screen.SetResolution(nUserScreenSetX, nUserScreenSetY, false);
		}
		
		// -1 is Unity's never-sleep timeout.
		Screen.sleepTimeout = (int)-1;
		webServerSet.runCount = 0;
	}
	
	float fScreenSetDelay = 0f;
	
	
	// Update is called once per frame
	void Update () 
	{
		
		fScreenSetDelay += Time.deltaTime;
		if(fScreenSetDelay > 0.5f){
			Application.LoadLevel("SCLogin");
			return;
		}
	}
}
