/*
 * Drives one card sprite in the player's four-card hand: dragging it highlights whichever other
 * hand card lies under the pointer, and dropping it there swaps the two cards' slots, tweens,
 * stored rest poses and their entries in CardManager_02.Instance.Mycard. OnDrag starts the
 * per-frame follow-and-raycast work in Update, and OffDrage ends it and either swaps or tweens
 * back. The remaining methods reset, reveal, tint, hide and tilt the card, and EndPos stops
 * coroutines that CardManager_02 runs for the card.
 */
using UnityEngine;
using System;
using P31RestKit;

public class Card_02 : MonoBehaviour
{
	
	/// <summary>
	/// The last hand card found under the pointer while dragging; it is the swap target on release.
	/// </summary>
	private Card_02 _oldCard;
	
	private CARD_CLICK _clickState;
	
	/// <summary>
	/// Gates Update; only OnDrag sets it true, so Update does nothing unless a drag is in progress.
	/// </summary>
	private bool _bIsUpdate;
	
	/// <summary>
	/// True while the latest raycast hit a card tagged Card0 to Card3.
	/// </summary>
	private bool _bIsOver;
	
	private float _fScreenX;
	private float _fScreenY;
	
	/// <summary>
	/// Resting local position of this card's slot; a swap exchanges it with the other card's so
	/// later returns go to the new slot.
	/// </summary>
	public Vector3 _vOriPos;
	public Vector3 _vOriRotate;
	
	public TweenPosition _twPos;
	public TweenRotation _twRotate;
	
	public UISprite sprMySpr;
	
	public UISprite sprDummySlide;
	
	public BoxCollider boxCollider;
	
	public int nCardValue;
	
	public CardPosType_02 postype;
	
	/// <summary>
	/// Only SlideDummyActionOn reads this, to pick the dummy's vertical offset.
	/// </summary>
	public int nCardOrder = 1;
	
	/// <summary>
	/// These handles belong to coroutines that EndPos stops through CardManager_02.Instance, so
	/// they must be started on that component.
	/// </summary>
	public Coroutine SrtSlide;
	
	public Coroutine alphaCrt;
	
	public Coroutine moveCrt;
	
	void Start () {
		

		SrtSlide = null;
		
		
		postype = CardPosType_02.Center;
		sprMySpr = gameObject.transform.GetComponent<UISprite>();
		
		sprMySpr.transform.position = _vOriPos;
		
		// Picks the sprite name from gPTBuffer.stMyInfo.nChLevel: 1 gives "28", 2 gives "29", and
		// any other value gives "30".
		switch (gPTBuffer.stMyInfo.nChLevel)
		{
			case 1: sprMySpr.spriteName = "28"; break;
			case 2: sprMySpr.spriteName = "29"; break;
			default: sprMySpr.spriteName = "30"; break;
		}

	}
	
	void Update () {
		if(!_bIsUpdate) return;
		
		// Once the game step reaches GODORA, an active drag is cancelled through OffDrage and the
		// shared drag target is cleared.
		if(GameMain_02.Instance.gStep >= GAME_STEP_02.GODORA)
		{
			if(_clickState == CARD_CLICK.DRAG)
			{
				GameMain_02.dragCard = null;
				_oldCard = null;
				OffDrage();
			}
			
			return;
		}

		if(_clickState == CARD_CLICK.DRAG)
		{
			// Maps the mouse x onto a 1280-wide layout centred on zero and clamps it to -70..220.
			// On a 1920 px screen, x = 960 gives 0, while x = 1500 gives 360 and is clamped to
			// 220.
			if(Input.mousePosition.x * (1280f / Screen.width) - 640f > 220f)
			 	_fScreenX = 220f;
			else if(Input.mousePosition.x * (1280f / Screen.width) - 640f < -70f)
				_fScreenX = -70f;
			else _fScreenX = Input.mousePosition.x * (1280f / Screen.width) - 640f;
			
			_fScreenY = -210;
			sprMySpr.transform.localPosition =  new Vector3(_fScreenX, _fScreenY, -50f);
			
			// The ray only finds other cards because OnDrag turned off this card's own collider.
			ShotRay(Input.mousePosition.x, Input.mousePosition.y);
		}
		
	}
	
	private void ShotRay(float x, float y)
	{
		Vector3 vScreenPos = new Vector3(x, y, -500f);
		Ray ray = UICamera.currentCamera.ScreenPointToRay(vScreenPos);		
        RaycastHit hitInfo;
		if(Physics.Raycast(ray, out hitInfo, 10f))
		{
			
			// GameMain_02.dragCard is assigned before the tag test, so a hit on an object without
			// a Card tag still replaces it, while _bIsOver keeps its previous value.
			GameMain_02.dragCard = hitInfo.collider.gameObject.GetComponent<Card_02>();
			
			if(!hitInfo.collider.tag.Equals("Card0") &&
			    !hitInfo.collider.tag.Equals("Card1") &&
			    !hitInfo.collider.tag.Equals("Card2") &&
			    !hitInfo.collider.tag.Equals("Card3")) return;
			
			if(GameMain_02.dragCard != null)
			{
				if(GameMain_02.dragCard != _oldCard)
				{
					// Restores the previous target's colour before moving on, so only one card at
					// a time shows the grey highlight (180/255, about 0.71).
					if(_oldCard != null) _oldCard.sprMySpr.color = Color.white;
					_oldCard = GameMain_02.dragCard;
				}
				GameMain_02.dragCard.sprMySpr.color = new Color(180f / 255f, 180f / 255f, 180f / 255f);
				
				
			}
			_bIsOver = true;
		}
		else 
		{
			if(GameMain_02.dragCard != null)
			{
				GameMain_02.dragCard.sprMySpr.color = Color.white;
			}
			_bIsOver = false;
		}
	}
	
	public void OnDrag()
	{
		_clickState = CARD_CLICK.DRAG;
		_bIsUpdate = true;
		
		// Turning the collider off keeps ShotRay's raycast from hitting the dragged card itself.
		boxCollider.enabled = false;
		
		sprMySpr.depth = 200;
		
		sprMySpr.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
		sprMySpr.transform.localRotation = new Quaternion(0f, 0f, 0f, 0f);
		
		sprMySpr.color = new Color(1f, 1f, 1f, 0.5f);
		
		
	}
	
	public void OffDrage()
	{
		_clickState = CARD_CLICK.NONE;
		_bIsUpdate = false;
		
		boxCollider.enabled = true;
		
		sprMySpr.depth = 100;
		
		sprMySpr.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
		
		sprMySpr.color = new Color(1f, 1f, 1f, 1f);
		
		// A swap needs both a card under the pointer at the last raycast and a remembered target;
		// otherwise the else branch tweens this card back to its own slot.
		if(_bIsOver && _oldCard != null)
		{
			_bIsOver = false;
			Sound_02.Instance.play(SOUNDIDX_02.CARD_SUFFLE);
			// Each card tweens over 0.3 s to the other's rest position and rotation, which are
			// read before the stored values are exchanged below.
			_twPos.from = sprMySpr.transform.localPosition;
			_twPos.duration = 0.3f;
			_twPos.to = _oldCard._vOriPos;
			
			_oldCard._twPos.from = _oldCard.transform.localPosition;
			_oldCard._twPos.duration = 0.3f;
			_oldCard._twPos.to = _vOriPos;
			
			_twPos.ResetToBeginning();
			_twPos.enabled = true;
			
			_oldCard._twPos.ResetToBeginning();
			_oldCard._twPos.enabled = true;
			
			_twRotate.from = new Vector3(0f, 0f, 0f);
			_twRotate.duration = 0.3f;
			_twRotate.to = _oldCard._vOriRotate;
			
			_oldCard._twRotate.from = new Vector3(0f, 0f, 0f);
			_oldCard._twRotate.duration = 0.3f;
			_oldCard._twRotate.to = _vOriRotate;
			
			_twRotate.ResetToBeginning();
			_twRotate.enabled = true;
			
			_oldCard._twRotate.ResetToBeginning();
			_oldCard._twRotate.enabled = true;
			
			sprMySpr.color = Color.white;
			_oldCard.sprMySpr.color = Color.white;
			
			

			Vector3 vTemp = _vOriPos;
			_vOriPos = _oldCard._vOriPos;
			_oldCard._vOriPos = vTemp;
			
			vTemp = _vOriRotate;
			_vOriRotate = _oldCard._vOriRotate;
			_oldCard._vOriRotate = vTemp;
			
			
			// Swaps the two cards' Mycard entries using the slot index taken from each tag. For
			// example, dropping Card0 onto Card2 exchanges Mycard[0] and Mycard[2].
			if(tag.Equals("Card0"))
			{
				Card_02 temp = CardManager_02.Instance.Mycard[0];
				if(_oldCard.tag.Equals("Card1"))
				{
					CardManager_02.Instance.Mycard[0] = CardManager_02.Instance.Mycard[1];
					CardManager_02.Instance.Mycard[1] = temp;
				}
				else if(_oldCard.tag.Equals("Card2"))
				{
					CardManager_02.Instance.Mycard[0] = CardManager_02.Instance.Mycard[2];
					CardManager_02.Instance.Mycard[2] = temp;
				}
				else if(_oldCard.tag.Equals("Card3"))
				{
					CardManager_02.Instance.Mycard[0] = CardManager_02.Instance.Mycard[3];
					CardManager_02.Instance.Mycard[3] = temp;
				}
				
			}
			else if(tag.Equals("Card1"))
			{
				Card_02 temp = CardManager_02.Instance.Mycard[1];
				if(_oldCard.tag.Equals("Card0"))
				{
					CardManager_02.Instance.Mycard[1] = CardManager_02.Instance.Mycard[0];
					CardManager_02.Instance.Mycard[0] = temp;
				}
				else if(_oldCard.tag.Equals("Card2"))
				{
					CardManager_02.Instance.Mycard[1] = CardManager_02.Instance.Mycard[2];
					CardManager_02.Instance.Mycard[2] = temp;
				}
				else if(_oldCard.tag.Equals("Card3"))
				{
					CardManager_02.Instance.Mycard[1] = CardManager_02.Instance.Mycard[3];
					CardManager_02.Instance.Mycard[3] = temp;
				}
			}
			else if(tag.Equals("Card2"))
			{
				Card_02 temp = CardManager_02.Instance.Mycard[2];
				if(_oldCard.tag.Equals("Card0"))
				{
					CardManager_02.Instance.Mycard[2] = CardManager_02.Instance.Mycard[0];
					CardManager_02.Instance.Mycard[0] = temp;
				}
				else if(_oldCard.tag.Equals("Card1"))
				{
					CardManager_02.Instance.Mycard[2] = CardManager_02.Instance.Mycard[1];
					CardManager_02.Instance.Mycard[1] = temp;
				}
				else if(_oldCard.tag.Equals("Card3"))
				{
					CardManager_02.Instance.Mycard[2] = CardManager_02.Instance.Mycard[3];
					CardManager_02.Instance.Mycard[3] = temp;
				}
			}
			else if(tag.Equals("Card3"))
			{
				Card_02 temp = CardManager_02.Instance.Mycard[3];
				if(_oldCard.tag.Equals("Card0"))
				{
					CardManager_02.Instance.Mycard[3] = CardManager_02.Instance.Mycard[0];
					CardManager_02.Instance.Mycard[0] = temp;
				}
				else if(_oldCard.tag.Equals("Card1"))
				{
					CardManager_02.Instance.Mycard[3] = CardManager_02.Instance.Mycard[1];
					CardManager_02.Instance.Mycard[1] = temp;
				}
				else if(_oldCard.tag.Equals("Card2"))
				{
					CardManager_02.Instance.Mycard[3] = CardManager_02.Instance.Mycard[2];
					CardManager_02.Instance.Mycard[2] = temp;
				}
			}
			
			// Retags every card from its new array index so that tags and Mycard positions match
			// again for the next drag.
			for(int i = 0; i < 4; ++i)
			{
				if(CardManager_02.Instance.Mycard[i] != null)
				{
					CardManager_02.Instance.Mycard[i].tag = "Card" + i;
				}
			}
			
			CardManager_02.Instance.SetMyCount();
			
		}
		else
		{
			_twPos.from = sprMySpr.transform.localPosition;
			_twPos.duration = 0.3f;
			_twPos.to = _vOriPos;
			
			_twPos.ResetToBeginning();
			_twPos.enabled = true;
			
			_twRotate.from = new Vector3(sprMySpr.transform.localRotation.x, sprMySpr.transform.localRotation.y, sprMySpr.transform.localRotation.z);
			_twRotate.duration = 0.3f;
			_twRotate.to = _vOriRotate;
			
			_twRotate.ResetToBeginning();
			_twRotate.enabled = true;
		}
	}
	
	void OverCard()
	{
		sprMySpr.depth = 200;
	}
	
	void LeaveCard()
	{
		sprMySpr.depth = 100;
	}
	
	public void EndPos()
	{
		Debug.Log(name + "EndPos");
		// Stops any playing animation and the three tracked coroutines before the card is parked
		// off screen at (2000, 2000), face down, with scale 0.65.
		if(gameObject.GetComponent<Animation>().isPlaying) gameObject.GetComponent<Animation>().Stop();
		
		if(SrtSlide != null) 
		{
			CardManager_02.Instance.StopCoroutine(SrtSlide);
			SrtSlide = null;
		}
		
		if(alphaCrt != null)
		{
			CardManager_02.Instance.StopCoroutine(alphaCrt);
			alphaCrt = null;
		}
		
		if(moveCrt != null)
		{
			CardManager_02.Instance.StopCoroutine(moveCrt);
			moveCrt = null;
		}
		
		
		sprDummySlide.transform.localPosition = Vector3.zero;
		transform.localPosition = new Vector3(2000f, 2000f, 0f);
		
		gameObject.transform.localEulerAngles = Vector3.zero;
		
		gameObject.transform.localScale = new Vector3(0.65f, 0.65f, 1f);
		sprMySpr.spriteName = GameMain_02.Instance.GetCardBack();
		
		SetSprShade(0); 				
		
		sprMySpr.depth = 100;
		
		// Only the object named Card1 reports that collection has finished.
		if(gameObject.name.Equals("Card1"))
		{
			CardManager_02.Instance.cardCollectEnd = true;
			CardManager_02.Instance.cardCollectStart = false;
		}
	}
	
	public void CardOpen()
	{
		gameObject.GetComponent<Animation>().Play("cardOpen");
	}
	
	public void CardSpriteOpen()
	{
		// A value equal to CARD_KIND_02.FRONT shows the card back; any other value is used
		// directly as the sprite name.
		if(nCardValue == (int)CARD_KIND_02.FRONT)
		{
			sprMySpr.spriteName = GameMain_02.Instance.GetCardBack();
			
		}
		else
		{
			sprMySpr.spriteName = "" + nCardValue;
		}
	}
	
	public void SlideDummyActionOn(bool bRight)
	{
		if(nCardOrder == 2)
		{
			// An nCardOrder of 2 puts the dummy 20 units above the card and any other value puts
			// it 20 below. The dummy's depth is one less than the card's so it draws behind it.
			sprDummySlide.gameObject.transform.localPosition = new Vector3(-5f, 20f, 0f);
		}
		else
		{
			sprDummySlide.gameObject.transform.localPosition = new Vector3(-5f, -20f, 0f);
		}
			
		sprDummySlide.alpha = 1f;
		
		sprDummySlide.depth = sprMySpr.depth -1;
		
	}
	
	public void SlideDummyActionOff()
	{
		// Fades the dummy over 0.5 s in a coroutine on this card, which alphaCrt does not track,
		// so EndPos does not stop it.
		StartCoroutine(GarnerelCoroutines.Instance.AlphaChange(sprDummySlide, false, 0.5f));
	}
	
	
	public void SetSprShade(int level)
	{
		// Levels 0 to 4 pass the check, but only 0 to 2 change the tint; 3 and 4 leave the colour
		// as it is.
		if(level < 0 || level > 4) return;
		
		if(level == 0)
			sprMySpr.color = new Color(1, 1, 1, 1);
		else if(level == 1)
			sprMySpr.color = new Color(0.7f, 0.7f, 0.7f, 1);
		else if(level == 2)
			sprMySpr.color = new Color(0.5f, 0.5f, 0.5f, 1);
	}
	
	public void SetSprHide(bool hide)
	{
		if(hide) sprMySpr.alpha = 0;
		else sprMySpr.alpha = 1;
	}
	
	public void SetRotate(CardPosType_02 pType)
	{
		postype = pType;
		float degree = 0f;
		
		// Tilts the card about z by ±7.5° or ±15° for the side positions; any other position type
		// gives 0°.
		if(pType == CardPosType_02.Left) degree = 7.5f;
		else if(pType == CardPosType_02.BicLeft) degree = 15f;
		else if(pType == CardPosType_02.Right) degree = -7.5f;
		else if(pType == CardPosType_02.BicRight) degree = -15f;
		
		transform.localEulerAngles = new Vector3(0, 0, degree);
	}
	
	public void SetMyRotate(int nType)
	{
		float val = 0f;
		// Types 1 and 3 tilt by +6°, types 2 and 4 by -6°, and any other value gives no tilt.
		if(nType == 1) val = 6f;
		else if(nType == 2) val = -6f;
		else if(nType == 3) val = 6f;
		else if(nType == 4) val = -6f;
		
		transform.localEulerAngles = new Vector3(0, 0, val);
	}

	
}
