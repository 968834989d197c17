/*
 * List item for a charge entry that holds gold, cash, index and code fields. It shows sprLine
 * while the pointer is over the item and hides it when the pointer leaves.
 */
using UnityEngine;

using ParticleStudio;

public class ITEM_ITEM : MonoBehaviour
{
	public UILabel			ulGold;
	public UILabel			ulCash;
	public UISprite			usCashMark;
	public UISprite			sprLine;
	
	public CHARGE_TYPE		_Type;
	public int				_nIndex;
	public int				_nGoldHi;
	public int				_nGoldLo;
	public int				_nOnCash;
	public string			_szCode = string.Empty;

	public void UpdateInfo()
	{
		
	}
	
	private void OnOverMouse()
	{
		sprLine.gameObject.SetActive(true);
	}
	
	private void OnOutMouse()
	{
		sprLine.gameObject.SetActive(false);
	}
}
