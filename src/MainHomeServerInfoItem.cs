/*
 * Shows one server or channel entry as a text label and a load bar. SetUsersPerServer turns a
 * percentage into a bar width and colour, and DisableItem fades the entry.
 */
using UnityEngine;

public class MainHomeServerInfoItem : MonoBehaviour
{
	public UILabel ulServerInfo;
	public UISprite usBar;
	public UISprite sprBack;
	public bool bEnabled = true;
	public stINFO_CHANNELLIST info;
	
	//===  Methods  === 
	public void SetInfoMessage(string msg){
		ulServerInfo.text = msg;
	}

	/// <summary>
	/// The percentage is clamped to 0–100 and sorted into bands. Full or above 98 is red and 100.
	/// Above 35 is orange and 100. Above 20 is green and 100, above 10 green and 50, above 0 green
	/// and 33. For example, 15 becomes 50, so 0.5 × 283 gives width 141. At 0 the bar is hidden.
	/// </summary>
	public void SetUsersPerServer(int per, bool isfull){
		if(per>100){ per=100; }
		if(per<0){ per =0; }

		if(isfull || (per>98)){
			per = 100;
			usBar.color = new Color(170/255f,0f,0f,1);
		}else if( per > 35){
			per = 100;
			usBar.color = new Color(254/255f,120/255f,0f,1);		
		}else if(per>20){
			per = 100;
			usBar.color = new Color(0f,204/255f,0f,1);
		}else if(per>10){
			per = 50;
			usBar.color = new Color(0f,204/255f,0f,1);
		}else if(per>0){
			per = 33;
			usBar.color = new Color(0f,204/255f,0f,1);
		}
		
		float fx = (float)per/100.0f;
		fx = fx * 283.0f;
		
		if(per == 0){
			usBar.enabled = false;
		}else{
			usBar.width = (int)fx;
		} 

	}

	private void OverMouse(){
		sprBack.spriteName = "pad_list_over";
	}
	
	private void OutMouse(){
		sprBack.spriteName = "pad_list";
	}

	public void DisableItem(){
		bEnabled = false;
		// Only alpha changes, to 0.2, so the label and bar keep their colours but appear dimmed.
		ulServerInfo.color = new Color(ulServerInfo.color.r, ulServerInfo.color.g, ulServerInfo.color.b, 0.2f);
		usBar.color = new Color(usBar.color.r, usBar.color.g, usBar.color.b, 0.2f);
	}
}
