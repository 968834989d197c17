/*
 * One page marker that shows its check sprite while its page is current.
 */
using UnityEngine;

public class NewsPagePosItem : MonoBehaviour
{
	public UISprite usCheck;

	public void EnableCheck(bool onOff)
	{
		Debug.Log("NewsPagePosItem:EnableCheck, onOff="+onOff);
		usCheck.enabled = onOff;
	}
}
