/*
 * Defines three NGUI widgets for lobby lists and chat pads. RecommendFBFriendItem and
 * RecommendFriendItem each hold a LinkRecommendInfo and copy its name into a label; the second
 * also copies the data text, keeps a check mark in step with the info's isSelected flag, and
 * adjusts its layout by list type. CHATPADITEM is one chat pad: ChatPad fills and clears it
 * through PadOnOff, SetPhoto and SetLevel. Its own Update times a 60-second lock, and its tween
 * callbacks keep it bobbing while it is lit.
 */
using UnityEngine;
using P31RestKit.MiniJSON;




/// <summary>
/// Row that shows only the name from its LinkRecommendInfo.
/// </summary>
public class RecommendFBFriendItem : MonoBehaviour
{

		
		public UITexture utPhoto;
    public UILabel ulID;										// relative ID

    public UILabel ulData;
		public LinkRecommendInfo INFO;
		public bool bIsParentFriendList = true;


    void Start() {
	}


    public LinkRecommendInfo GetInfo()
    {
        return INFO;
    }//GetInfo()

		
    public void SetItemData(LinkRecommendInfo info)
    {
        INFO = info;

        //szFB_ID(name),szData,isSelected
			ulID.text = INFO.szName;

			// The null check on ulData only logs and returns, and it runs after the name has
			// already been written.
			if (ulData == null) {
					Debug.Log ("RecommendFriendItem:SetItemData, #ERROR fbID == null, name="+INFO.szName);
					return;
			}

    }//SetItemData(..)

}

		


/// <summary>
/// Selectable list row; bSelected mirrors INFO.isSelected so the row and its data agree.
/// </summary>
public class RecommendFriendItem : MonoBehaviour
{
    public UISprite usCheckMark;
    public UITexture utPhoto;
    public UILabel ulID;										// relative ID
    public UILabel ulData;
	public LinkRecommendInfo INFO;

    private bool bSelected;


    void Start()
    {                       // default
    }//Start()


    public LinkRecommendInfo GetInfo()
    {
        return INFO;
    }//GetInfo()


    public void SetItemData(LinkRecommendInfo info)
    {
        INFO = info;

        //szFB_ID(name),szData,isSelected
        ulID.text = INFO.szName;				// facebook(id,item,pl_id), rcmnd_friender(id,item,pl_id), sns_manual(id,item,pl_id)
        ulData.text = INFO.szData;

        // Restores the check mark and bSelected from the stored info, so a refilled row shows the
        // saved selection.
        SetFocusCheckMark(INFO.isSelected);

		switch( INFO.itemType ) {
			case RecommendListType.SMS:
				// SMS and EMAIL rows move the name label to x = -250 and keep its y and z.
				ulID.transform.localPosition = new Vector3(-250f, ulID.transform.localPosition.y, ulID.transform.localPosition.z );
				break;
			case RecommendListType.FACEBOOK:
				if (ulData == null) {
					Debug.Log ("RecommendFriendItem:SetItemData, #ERROR fbID == null, name="+INFO.szName);
					return;
				}
				else {
					// Facebook rows hide the data label, leaving only the name visible.
					ulData.enabled = false;
				}

				break;
			case RecommendListType.EMAIL:
				ulID.transform.localPosition = new Vector3(-250f, ulID.transform.localPosition.y, ulID.transform.localPosition.z );
				break;
		}
	}//SetItemData(..)

    public bool isSelected()
    {
        return bSelected;
    }//isSelected()

    private void SetFocusCheckMark(bool onOff)
    {
        usCheckMark.enabled = onOff;
        bSelected = onOff;
    }//SetFocusCheckMark


    /// <summary>
    /// Flips the selection in both the info object and the check mark; when INFO is null, only the
    /// row's own state changes.
    /// </summary>
    private void OnSelectedItem()
    {
        if (INFO != null)
            INFO.isSelected = !bSelected;

        SetFocusCheckMark(!bSelected);
    }//OnSelectedItem()

}//RecommendFriendItem


/// <summary>
/// One hexagon chat pad; the pad with nPAD 0 shows the local player, and every other pad starts
/// hidden until ChatPad lights it.
/// </summary>
public class CHATPADITEM : MonoBehaviour
{
    //Public
    public int nPAD;
    public GameObject objPADON;
    public UISprite PadBG;
    public UILabel ulLevel;
    public UISprite sprLv;
    public UISprite usLevelMark;
    public UILabel lbUserID;
    public UITexture utPhoto;
    public UISprite sprLine;

    public bool bOn;
    public bool bFirstAni;
    public TweenPosition tweenPos;
    public Vector3 vStartPos;

    /// <summary>
    /// Seconds elapsed while bLock is set; ChatPad reads 60 - fChatTime as the lock time left.
    /// </summary>
    public float fChatTime;
    public bool bLock;

    void Start()
    {
        // Caches the resting position; the first upward tween starts from this height.
        vStartPos = this.transform.localPosition;
        // isGameCovua selects a sprite level mark instead of the numeric label, and SetLevel
        // follows the same switch.
        if (gPTBuffer.isGameCovua())
        {
            usLevelMark.enabled = true;
            ulLevel.enabled = false;
        }
        else
        {
            usLevelMark.enabled = false;
            ulLevel.enabled = true;
        }


        if (nPAD != 0)
        {
            PadOnOff(false);
            return;
        }

        lbUserID.text = gPTBuffer.INFO_CONNECT.stMYINFO.szNICK;
        SetPhoto(gPTBuffer.INFO_CONNECT.stMYINFO.szPHOTO, gPTBuffer.INFO_CONNECT.stMYINFO.nSEX);

        // The local player's level comes from nGRADE in that mode and from nCARDLV otherwise.
        if (gPTBuffer.isGameCovua())
            SetLevel(gPTBuffer.INFO_CONNECT.stMYINFO.nGRADE);
        else
            SetLevel(gPTBuffer.INFO_CONNECT.stMYINFO.nCARDLV);


        bOn = true;
        AniPadUp();


    }//Start()

    void Update()
    {
        if (bLock)
        {
            fChatTime = fChatTime + Time.deltaTime;
            // After more than 60 seconds the lock drops and the timer resets; unlocked pads do not
            // accumulate time.
            if (fChatTime > 60)
            {
                bLock = false;
                fChatTime = 0f;
            }
        }


    }//Update()

    void OnOverMouse()
    {
        sprLine.gameObject.SetActive(true);
    }
    void OnOutMouse()
    {
        sprLine.gameObject.SetActive(false);
    }
    /// <summary>
    /// true shows the pad and restarts the bobbing with bFirstAni set; false clears the label,
    /// photo, lock and timer and hides the object.
    /// </summary>
    public void PadOnOff(bool bOnOff)
    {
        if (bOnOff)
        {
            this.transform.gameObject.SetActive(true);

            PadBG.spriteName = "PAD_HEXAGON";
            objPADON.SetActive(true);
            bOn = true;
            bFirstAni = true;
            fChatTime = 0f;
            AniPadUp();

        }
        else
        {
            PadBG.spriteName = "PAD_USER";
            objPADON.SetActive(false);
            bOn = false;
            bLock = false;
            fChatTime = 0f;
            lbUserID.text = string.Empty;
            AvtDownloader.Instance.SetBreakUITexture(utPhoto);
            this.transform.gameObject.SetActive(false);
        }


    }
    public void PadOff()
    {
        PadBG.spriteName = "PAD_USER";
        objPADON.SetActive(false);
        bOn = false;
        bLock = false;
        fChatTime = 0f;
        lbUserID.text = string.Empty;
        AvtDownloader.Instance.SetBreakUITexture(utPhoto);
        this.transform.gameObject.SetActive(false);

    }

    public void SetLevel(int level)
    {
        if (gPTBuffer.isGameCovua())
        {
            // Level 0 maps straight to LV0; any other level goes through Convert24LvTo11Lv before
            // the sprite is named.
            if (level == 0)
                usLevelMark.spriteName = "LV" + level.ToString();
            else
                usLevelMark.spriteName = "LV" + gPTBuffer.Convert24LvTo11Lv(level).ToString();
        }
        else
        {
            ulLevel.text = "Lv. " + level.ToString();
            switch (ulLevel.text.Length)
            {
                case 1: break;
                case 2: break;
                case 3: break;
            }
        }
    }
    public void SetPhoto(string szPhoto, int nSEX)
    {

        // Requests a 75 by 75 avatar into utPhoto; the second flag is true only when a photo name
        // is given.
        AvtDownloader.Instance.reqAvatar(false, szPhoto.Length > 0 ? true : false, false,
                                          szPhoto, null, utPhoto,
                                          75, 75, false, false,
                                          nSEX // 성별표시 여부
            );

    }


    void OnPhotoClick()
    {
        // The label holds the user's ID, so that text is what the info request sends.
        GameLobbySocketProcess.Instance.PP_UserInfoReq(lbUserID.text);
    }




    /// <summary>
    /// AniPadUp and AniPadDown call each other through callWhenFinished while bOn is set; e.g. from
    /// rest at y 100 the pad moves to 110, then 90, then 110, and so on. A tween that starts after
    /// bOn is cleared sets no callback, which ends the chain.
    /// </summary>
    void AniPadUp()
    {
        tweenPos.delay = 0;
        if (bFirstAni)
        {
            tweenPos.from = new Vector3(this.transform.localPosition.x, this.vStartPos.y);
            tweenPos.to = new Vector3(this.transform.localPosition.x, this.vStartPos.y + 10);
        }
        else
        {
            tweenPos.from = new Vector3(this.transform.localPosition.x, this.transform.localPosition.y);
            tweenPos.to = new Vector3(this.transform.localPosition.x, this.transform.localPosition.y + 20);
        }


        tweenPos.eventReceiver = this.gameObject;
        if (bOn)
        {
            tweenPos.callWhenFinished = "AniPadDown";
        }
        else
        {
            tweenPos.callWhenFinished = string.Empty;
        }

        tweenPos.ResetToBeginning();
        tweenPos.enabled = true;


    }
    void AniPadDown()
    {

        // Later upward moves rise 20 from the current height instead of restarting from vStartPos.
        bFirstAni = false;

        tweenPos.from = new Vector3(this.transform.localPosition.x, this.transform.localPosition.y);
        tweenPos.delay = 0;
        tweenPos.duration = 1.2f;
        tweenPos.to = new Vector3(this.transform.localPosition.x, this.transform.localPosition.y - 20);
        tweenPos.eventReceiver = this.gameObject;
        if (bOn)
        {
            tweenPos.callWhenFinished = "AniPadUp";

        }
        else
        {
            tweenPos.callWhenFinished = string.Empty;
        }

        tweenPos.ResetToBeginning();
        tweenPos.enabled = true;

    }
    public void AniStop()
    {
    }
    public void ReStartAni()
    {
    }

}//CHATPADITEM()
