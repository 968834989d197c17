/*
 * Component on each ante button. It stores the button's amount and code string, and set_Default
 * switches its skin between orange and blue sprite sets.
 */
using UnityEngine;
using ParticleStudio;

public class ITEM_ANTI : MonoBehaviour
{
	public UISprite						ussBtnSkin;

	public UILabel						ulMoney;
	public UISprite						usGoldMark;
	public UIImageButton					btnAnti;
	
	public long							_nAntiMoney;
	public string						_szAntiMoney = string.Empty;

	public stANTE_INFO_99						TempANTE = new stANTE_INFO_99();

	
	/// <summary>
	/// true puts the orange set on the skin sprite and on the normal, hover and pressed states.
	/// false puts the blue set on them. The dialog uses true to mark the selected ante.
	/// </summary>
	public void set_Default( bool bSet )
	{
		if( bSet )
		{
			ussBtnSkin.spriteName = "BTN_ORANGE";
			
			btnAnti.normalSprite = "BTN_ORANGE";
			btnAnti.hoverSprite = "BTN_ORANGE_OVER";
			btnAnti.pressedSprite = "BTN_ORANGE_DOWN";
			
		}
		else
		{
			ussBtnSkin.spriteName = "BTN_BLUE";
			
			btnAnti.normalSprite = "BTN_BLUE";
			btnAnti.hoverSprite = "BTN_BLUE_OVER";
			btnAnti.pressedSprite = "BTN_BLUE_DOWN";
		}
	}
}
