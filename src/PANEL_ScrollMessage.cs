/*
 * Shows a one-line scrolling notice through an attached Animation. The panel keeps its x and z
 * position and starts at y 460. A call replaces a playing notice unless the text is identical.
 */
using UnityEngine;

public class PANEL_ScrollMessage : MonoBehaviour
{
	public static PANEL_ScrollMessage Instance;

	public UILabel ulMessage;

	bool isVisiable;
	
	float[] savePos;

	string szOldMsg;

	void Awake()
	{
		Instance = this;
		
		// Saves the editor-set position so Start can keep its x and z while moving y to 460.
		savePos = LogicHelper.ConvertToFloatArray(this.transform.localPosition);
	}

	void Start()
	{
		this.transform.localPosition = new Vector3(savePos[0], 460, savePos[2]);
	}

	public void ShowMessage(string msg, bool bHeight = false)
	{
		// Repeating the text that is already scrolling is ignored; different text stops the clip
		// and restarts with the new message.
		if (this.transform.animation.isPlaying == true)
		{
			if (szOldMsg == msg)
				return;
			
			this.transform.animation.Stop();
		}

		szOldMsg = msg;
		
		ulMessage.text = msg;
		
		if (Application.loadedLevelName.Equals(gPTBuffer.GameSceneName) == true)
		{
			// In the game scene, BANTING and MONWULL use their own clip; every other case uses the
			// main clip.
			switch(gPTBuffer.GAMECODE)
			{
			case GameCode.BANTING:
			case GameCode.MONWULL:
			this.transform.animation.Play("ScrollMsgBanting");
				break;
				
			default:
			this.transform.animation.Play("ScrollMessageMain");
				break;
			}
		}
		else
		{
			this.transform.animation.Play("ScrollMessageMain");
		}
	}
}
