/*
 * Slot that links one friend, message or block record to a scene object, with display flags. Reset
 * empties the slot, sets active to -1 and leaves tempFindIndex untouched.
 */
using UnityEngine;

public class LinkFriendsInfo
{
	public int 					active;
	public stINFO_FRIENDINFO	friendInfo;
	public stINFO_MESSAGE		messageInfo;
	public stINFO_BLOCKFRIEND 	blockInfo;
	public GameObject 			linkObject;
	public bool					bEnable;
	public bool					bShow;
	public bool					bReadyUpdate;
	
	public int					tempFindIndex;
	
	public LinkFriendsInfo()
	{
		Reset();
	}
	
	public void Reset()
	{
		active = -1;
		friendInfo = null;
		messageInfo = null;
		blockInfo = null;
		linkObject = null;
		bEnable = false;
		bShow = false;
		bReadyUpdate = false;
	}
}
