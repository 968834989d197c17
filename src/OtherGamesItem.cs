/*
 * Shows one app entry of the other-games list. UpdateInfo keeps the APP_STATE and fills the text,
 * icon and play button, and OnPlay asks JavaCallTest to open that app on mobile.
 */
using UnityEngine;

public class OtherGamesItem : MonoBehaviour 
{	
	public UITexture utAppIcon;
	public UILabel ulAppInfo;
	public UILabel ulAppPlay;
	public UISprite ussBtnPlayGnd;

	public UIButton m_btnPlay;
	
	APP_STATE appInfo;
	bool bAttachAppIcon;
	// Use this for initialization
	void Start () 
	{
		SetUIText();			
	}

	void SetUIText()
	{
	}	
	
	public void UpdateInfo(APP_STATE info)
	{		
		if (info == null)
		{
			ulAppInfo.text = string.Empty;
			return;
		}
		
		appInfo = info;

		AttachAppIcon();		
	}

	public int GetAppGameCode()
	{
		if (appInfo == null) return -1;
		return appInfo.nGameCode;
	}
			
	public void AttachAppIcon()
	{
		// The flag is set only once an icon texture is attached, so calls made before the icon
		// downloads still refresh the text and button, while later calls do nothing.
		if (bAttachAppIcon) return;
		
		if (appInfo != null)
		{
			if (gPTBuffer.curLanguage == LANGUAGE.ENGLISH)
			{
				ulAppInfo.text = appInfo.infoEnglish;
			}
			else
			{
				ulAppInfo.text = appInfo.infoVietnam;
			}
			
			if (appInfo.iconTexture != null)
			{
				utAppIcon.material = new Material(Shader.Find("Unlit/Transparent Colored"));
				utAppIcon.material.mainTexture = appInfo.iconTexture;
				bAttachAppIcon = true;
			}		
			
			// An open app that is the running game shows the current label with the button
			// disabled. Any other open game gets an enabled play button, and a closed app shows
			// the not-yet-in-service text with the button disabled.
			if (appInfo.bOpen)
			{
				if (gPTBuffer.GAMECODE == appInfo.nGameCode)
				{
					ulAppPlay.text = LTEXTUI.get(LTEXTUIIDX.OTHER_T_CURRENT);
					m_btnPlay.isEnabled = false;
				}
				else
				{
					ulAppPlay.text = LTEXTUI.get(LTEXTUIIDX.OTHER_T_PLAY);
					m_btnPlay.isEnabled = true;
				}
			}
			else
			{
				ulAppPlay.text = LTEXTMSG.get(LTEXTMSGIDX.ALL_NOT_YET_SERVICE);
				m_btnPlay.isEnabled = false;
			}
		}
	}	

	void OnPlay()
	{
		if (!gPTBuffer.isPlatformMobile())
		{//Only_For_Smartphone			
			PANMsgBox.Instance.MessageBox(string.Empty , LTEXTMSG.get(LTEXTMSGIDX.ALL_ERR_ONLY_SMARTPHONE), false);		
			return;
		}		
		
		// These checks match the button rules in AttachAppIcon, so a click on the current or a
		// closed game does nothing.
		if (appInfo == null) return;
		
		if (!appInfo.bOpen) return;
		if (gPTBuffer.GAMECODE == appInfo.nGameCode) return;
				
		JavaCallTest.Instance.OpenOtherAppFromGameCode(appInfo.szGameCode, appInfo.execIOS, appInfo.szIOSUrl, appInfo.execAndroid, appInfo.szAndroidUrl);
	}
		
}
