/*
 * Turns keystrokes into Vietnamese text by Telex-style composition, with one composing buffer per
 * handle in _ImeList. Telex builds an input validator that passes each typed character to
 * _onChar_TELEX and then overwrites the field with the buffer's wsString. Each buffer holds a list
 * of stCHAR entries in vtMixString, one per shown character, and nMixIndex, the entry that is
 * still open to further keys. _onChar_TELEX either appends an entry through _NEW_CHAR or rewrites
 * an earlier one, using _find_MixWord to pick the vowel that takes a tone and _MIX_CHAR_TELEX to
 * apply it. _find_UniWord turns an entry's one to three keys into one character, and
 * IndexCharChange writes that character into wsString at the entry's index.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class cVietnam : MonoBehaviour {

	/// <summary>
	/// Assigned in Awake; if more than one cVietnam wakes, the last one to do so is kept.
	/// </summary>
	public static cVietnam Instance;
	/// <summary>
	/// One composing state per handle. Every hIme argument indexes this list directly, so it must
	/// lie between 0 and Count-1 (ten handles after Awake) or the indexer throws.
	/// </summary>
	public List<S_IME_HANDLE> _ImeList = new List<S_IME_HANDLE>();

	// Use this for initialization
	private void Awake()
	{
		Instance = this;

		// Ten independent buffers are made, so separate fields can compose at the same time as
		// long as each one uses its own hIme.
		for(int i=0;i<10;i++){
			S_IME_HANDLE stIme = new S_IME_HANDLE(); 

			S_VIETNAM _VIETNAME = new S_VIETNAM();
			stIme.stVTM = _VIETNAME;
			_ImeList.Add(stIme);
		}//for
	}

	/// <summary>
	/// The Telex keyboard for an input: while the keyboard option is Telex (0), each typed character
	/// goes through buffer hIme's input method and the input shows its text.
	/// </summary>
	public UIInput.OnValidate Telex(int hIme, UIInput input)
	{
		// The validator gets the field's current text, the caret position and the typed character,
		// and what it returns is what the field inserts. pos is not used, so composition always
		// works at the end of the buffer, whatever the caret position.
		return (text, pos, cKey) => {
			// Any keyboard option other than 0 hands the key back unchanged, so the field types it
			// normally; web and PC builds read different option entries.
			if (Config.getInt(gPTBuffer.isPlatformWeb() ? CONFIGIDX.OPTION_KEYBOARDCHANGE_WEB : CONFIGIDX.OPTION_KEYBOARDCHANGE_PC) != 0)
				return cKey;
			S_VIETNAM vtm = _ImeList[hIme].stVTM;
			// When the field's text no longer equals what this buffer last produced, for example
			// after it was edited or emptied by other code, the buffer is cleared before the key
			// is applied.
			if (text != vtm.wsString) vtm.clear();
			// nSearch is the index of the last entry, or -1 when the list is empty, which makes
			// _onChar_TELEX simply append the key.
			_onChar_TELEX(hIme, cKey, vtm.vtMixString.Count - 1);
			// The whole field is replaced with the composed string, and returning '\0' keeps the
			// field from inserting cKey a second time, since the key is already reflected in
			// wsString.
			input.value = vtm.wsString;
			return '\0';
		};
	}

	public void ChatClear()
	{
		// Clears every handle's buffer, not just one.
		for(int i=0; i < _ImeList.Count; ++i)
		{		
			_ImeList[i].stVTM.clear();
		}
	}

	/// <summary>
	/// Maps an entry's key sequence to the character it shows. One key returns itself. Two keys are
	/// a base letter plus a tone key (s, f, r, x, j or 1 to 5), a shape key (the vowel doubled or
	/// 6; w or 8 after a; w or 7 after o and u) or, after d, d or 9. Three keys are base, shape and
	/// tone, in that order. Modifier keys match in either case, but the base must be exactly the
	/// letter tested. Any other combination, and any length other than 1 to 3, gives '\0'.
	/// </summary>
	private char _find_UniWord(char [] pMixChar, int nLen)
	{
		char clowUni = '\0';

		// Worked cases: ['a','s'] gives 'á', ['o','w'] gives 'ơ', and ['i','w'] matches no branch,
		// so '\0' is kept.
		if(nLen == 1)
			clowUni = pMixChar[0];
		else if(nLen == 2)
		{
			if(pMixChar[0] == 'a'){
				if(pMixChar[1] == 's' || pMixChar[1] == 'S' || pMixChar[1] == '1') clowUni = 'á';
				else if( pMixChar[1] == 'f' || pMixChar[1] == 'F' || pMixChar[1] == '2') clowUni = 'à';
				else if(pMixChar[1] == 'r' || pMixChar[1] == 'R' || pMixChar[1] == '3') clowUni = 'ả';
				else if(pMixChar[1] == 'x' || pMixChar[1] == 'X' || pMixChar[1] == '4') clowUni = 'ã';
				else if(pMixChar[1] == 'j' || pMixChar[1] == 'J' || pMixChar[1] == '5') clowUni = 'ạ';  
				else if(pMixChar[1] == 'a' || pMixChar[1] == 'A' || pMixChar[1] == '6') clowUni = 'â';
				else if(pMixChar[1] == 'w' || pMixChar[1] == 'W' || pMixChar[1] == '8') clowUni = 'ă';
			}
			else if(pMixChar[0] == 'e'){
				if(pMixChar[1] == 's' || pMixChar[1] == 'S' || pMixChar[1] == '1') clowUni = 'é';
				else if(pMixChar[1] == 'f' || pMixChar[1] == 'F' || pMixChar[1] == '2') clowUni = 'è'; 
				else if(pMixChar[1] == 'r' || pMixChar[1] == 'R' || pMixChar[1] == '3') clowUni = 'ẻ';
				else if(pMixChar[1] == 'x' || pMixChar[1] == 'X' || pMixChar[1] == '4') clowUni = 'ẽ';
				else if(pMixChar[1] == 'j' || pMixChar[1] == 'J' || pMixChar[1] == '5') clowUni = 'ẹ';
				else if(pMixChar[1] == 'e' || pMixChar[1] == 'E' || pMixChar[1] == '6') clowUni = 'ê';
			}
			else if(pMixChar[0] == 'i'){
				if(pMixChar[1] == 's' || pMixChar[1] == 'S' || pMixChar[1] == '1') clowUni = 'í';
				else if(pMixChar[1] == 'f' || pMixChar[1] == 'F' || pMixChar[1] == '2') clowUni = 'ì';
				else if(pMixChar[1] == 'r' || pMixChar[1] == 'R' || pMixChar[1] == '3') clowUni = 'ỉ';
				else if(pMixChar[1] == 'x' || pMixChar[1] == 'X' || pMixChar[1] == '4') clowUni = 'ĩ';
				else if(pMixChar[1] == 'j' || pMixChar[1] == 'J' || pMixChar[1] == '5') clowUni = 'ị';
			}
			else if(pMixChar[0] == 'o'){
				if(pMixChar[1] == 's' || pMixChar[1] == 'S' || pMixChar[1] == '1') clowUni = 'ó';
				else if(pMixChar[1] == 'f' || pMixChar[1] == 'F' || pMixChar[1] == '2') clowUni = 'ò';
				else if(pMixChar[1] == 'r' || pMixChar[1] == 'R' || pMixChar[1] == '3') clowUni = 'ỏ';
				else if(pMixChar[1] == 'x' || pMixChar[1] == 'X' || pMixChar[1] == '4') clowUni = 'õ';
				else if(pMixChar[1] == 'j' || pMixChar[1] == 'J' || pMixChar[1] == '5') clowUni = 'ọ';
				else if(pMixChar[1] == 'o' || pMixChar[1] == 'O' || pMixChar[1] == '6') clowUni = 'ô';
				else if(pMixChar[1] == 'w' || pMixChar[1] == 'W' || pMixChar[1] == '7') clowUni = 'ơ';
			}
			else if(pMixChar[0] == 'u'){
				if(pMixChar[1] == 's' || pMixChar[1] == 'S' || pMixChar[1] == '1') clowUni = 'ú';
				else if(pMixChar[1] == 'f' || pMixChar[1] == 'F' || pMixChar[1] == '2') clowUni = 'ù';
				else if(pMixChar[1] == 'r' || pMixChar[1] == 'R' || pMixChar[1] == '3') clowUni = 'ủ';
				else if(pMixChar[1] == 'x' || pMixChar[1] == 'X' || pMixChar[1] == '4') clowUni = 'ũ';
				else if(pMixChar[1] == 'j' || pMixChar[1] == 'J' || pMixChar[1] == '5') clowUni = 'ụ';
				else if(pMixChar[1] == 'w' || pMixChar[1] == 'W' || pMixChar[1] == '7') clowUni = 'ư';
			}
			else if(pMixChar[0] == 'y'){
				if(pMixChar[1] == 's' || pMixChar[1] == 'S' || pMixChar[1] == '1') clowUni = 'ý';
				else if(pMixChar[1] == 'f' || pMixChar[1] == 'F' || pMixChar[1] == '2') clowUni = 'ỳ';
				else if(pMixChar[1] == 'r' || pMixChar[1] == 'R' || pMixChar[1] == '3') clowUni = 'ỷ';
				else if(pMixChar[1] == 'x' || pMixChar[1] == 'X' || pMixChar[1] == '4') clowUni = 'ỹ';
				else if(pMixChar[1] == 'j' || pMixChar[1] == 'J' || pMixChar[1] == '5') clowUni = 'ỵ';
			}
			else if(pMixChar[0] == 'd'){
				// d takes no tone; only 'dd' or 'd9' produce the stroked letter.
				if(pMixChar[1] == 'd' || pMixChar[1] == 'D' || pMixChar[1] == '9') clowUni = 'đ';
			}
			else if(pMixChar[0] == 'A'){
				if(pMixChar[1] == 's' || pMixChar[1] == 'S' || pMixChar[1] == '1') clowUni = 'Á';
				else if( pMixChar[1] == 'f' || pMixChar[1] == 'F' || pMixChar[1] == '2') clowUni = 'À';
				else if(pMixChar[1] == 'r' || pMixChar[1] == 'R' || pMixChar[1] == '3') clowUni = 'Ả';
				else if(pMixChar[1] == 'x' || pMixChar[1] == 'X' || pMixChar[1] == '4') clowUni = 'Ã';
				else if(pMixChar[1] == 'j' || pMixChar[1] == 'J' || pMixChar[1] == '5') clowUni = 'Ạ';  
				else if(pMixChar[1] == 'a' || pMixChar[1] == 'A' || pMixChar[1] == '6') clowUni = 'Â';
				else if(pMixChar[1] == 'w' || pMixChar[1] == 'W' || pMixChar[1] == '8') clowUni = 'Ă';
			}
			else if(pMixChar[0] == 'E'){
				if(pMixChar[1] == 's' || pMixChar[1] == 'S' || pMixChar[1] == '1') clowUni = 'É';
				else if(pMixChar[1] == 'f' || pMixChar[1] == 'F' || pMixChar[1] == '2') clowUni = 'È'; 
				else if(pMixChar[1] == 'r' || pMixChar[1] == 'R' || pMixChar[1] == '3') clowUni = 'Ẻ';
				else if(pMixChar[1] == 'x' || pMixChar[1] == 'X' || pMixChar[1] == '4') clowUni = 'Ẽ';
				else if(pMixChar[1] == 'j' || pMixChar[1] == 'J' || pMixChar[1] == '5') clowUni = 'Ẹ';
				else if(pMixChar[1] == 'e' || pMixChar[1] == 'E' || pMixChar[1] == '6') clowUni = 'Ê';
			}
			else if(pMixChar[0] == 'I'){
				if(pMixChar[1] == 's' || pMixChar[1] == 'S' || pMixChar[1] == '1') clowUni = 'Í';
				else if(pMixChar[1] == 'f' || pMixChar[1] == 'F' || pMixChar[1] == '2') clowUni = 'Ì';
				else if(pMixChar[1] == 'r' || pMixChar[1] == 'R' || pMixChar[1] == '3') clowUni = 'Ỉ';
				else if(pMixChar[1] == 'x' || pMixChar[1] == 'X' || pMixChar[1] == '4') clowUni = 'Ĩ';
				else if(pMixChar[1] == 'j' || pMixChar[1] == 'J' || pMixChar[1] == '5') clowUni = 'Ị';
			}
			else if(pMixChar[0] == 'O'){
				if(pMixChar[1] == 's' || pMixChar[1] == 'S' || pMixChar[1] == '1') clowUni = 'Ó';
				else if(pMixChar[1] == 'f' || pMixChar[1] == 'F' || pMixChar[1] == '2') clowUni = 'Ò';
				else if(pMixChar[1] == 'r' || pMixChar[1] == 'R' || pMixChar[1] == '3') clowUni = 'Ỏ';
				else if(pMixChar[1] == 'x' || pMixChar[1] == 'X' || pMixChar[1] == '4') clowUni = 'Õ';
				else if(pMixChar[1] == 'j' || pMixChar[1] == 'J' || pMixChar[1] == '5') clowUni = 'Ọ';
				else if(pMixChar[1] == 'o' || pMixChar[1] == 'O' || pMixChar[1] == '6') clowUni = 'Ô';
				else if(pMixChar[1] == 'w' || pMixChar[1] == 'W' || pMixChar[1] == '7') clowUni = 'Ơ';
			}
			else if(pMixChar[0] == 'U'){
				if(pMixChar[1] == 's' || pMixChar[1] == 'S' || pMixChar[1] == '1') clowUni = 'Ú';
				else if(pMixChar[1] == 'f' || pMixChar[1] == 'F' || pMixChar[1] == '2') clowUni = 'Ù';
				else if(pMixChar[1] == 'r' || pMixChar[1] == 'R' || pMixChar[1] == '3') clowUni = 'Ủ';
				else if(pMixChar[1] == 'x' || pMixChar[1] == 'X' || pMixChar[1] == '4') clowUni = 'Ũ';
				else if(pMixChar[1] == 'j' || pMixChar[1] == 'J' || pMixChar[1] == '5') clowUni = 'Ụ';
				else if(pMixChar[1] == 'w' || pMixChar[1] == 'W' || pMixChar[1] == '7') clowUni = 'Ư';
			}
			else if(pMixChar[0] == 'Y'){
				if(pMixChar[1] == 's' || pMixChar[1] == 'S' || pMixChar[1] == '1') clowUni = 'Ý';
				else if(pMixChar[1] == 'f' || pMixChar[1] == 'F' || pMixChar[1] == '2') clowUni = 'Ỳ';
				else if(pMixChar[1] == 'r' || pMixChar[1] == 'R' || pMixChar[1] == '3') clowUni = 'Ỷ';
				else if(pMixChar[1] == 'x' || pMixChar[1] == 'X' || pMixChar[1] == '4') clowUni = 'Ỹ';
				else if(pMixChar[1] == 'j' || pMixChar[1] == 'J' || pMixChar[1] == '5') clowUni = 'Ỵ';
			}
			else if(pMixChar[0] == 'D'){
				if(pMixChar[1] == 'd' || pMixChar[1] == 'D' || pMixChar[1] == '9') clowUni = 'Đ';
			}
		}
		else if(nLen == 3)
		{
			// Only a, e, o and u in either case have three-key forms, and the shape must come
			// before the tone: ['a','a','s'] gives 'ấ', while ['a','s','a'] fails at the second
			// key and gives '\0'.
			if(pMixChar[0] == 'a') {
				if(pMixChar[1] == 'a' || pMixChar[1] == 'A' || pMixChar[1] == '6'){
					if(pMixChar[2] == 's' || pMixChar[2] == 'S' || pMixChar[2] == '1') clowUni = 'ấ';
					else if(pMixChar[2] == 'f' || pMixChar[2] == 'F' || pMixChar[2] == '2') clowUni = 'ầ';
					else if(pMixChar[2] == 'r' || pMixChar[2] == 'R' || pMixChar[2] == '3') clowUni = 'ẩ';
					else if(pMixChar[2] == 'x' || pMixChar[2] == 'X' || pMixChar[2] == '4') clowUni = 'ẫ';
					else if(pMixChar[2] == 'j' || pMixChar[2] == 'J' || pMixChar[2] == '5') clowUni = 'ậ';
				}
				else if(pMixChar[1] == 'w' || pMixChar[1] == 'W' || pMixChar[1] == '8'){
					if(pMixChar[2] == 's' || pMixChar[2] == 'S' || pMixChar[2] == '1') clowUni = 'ắ';
					else if(pMixChar[2] == 'f' || pMixChar[2] == 'F' || pMixChar[2] == '2') clowUni = 'ằ';
					else if(pMixChar[2] == 'r' || pMixChar[2] == 'R' || pMixChar[2] == '3') clowUni = 'ẳ';
					else if(pMixChar[2] == 'x' || pMixChar[2] == 'X' || pMixChar[2] == '4') clowUni = 'ẵ';
					else if(pMixChar[2] == 'j' || pMixChar[2] == 'J' || pMixChar[2] == '5') clowUni = 'ặ';
				}
			}
			else if(pMixChar[0] == 'e'){
				if(pMixChar[1] == 'e' || pMixChar[1] == 'E' || pMixChar[1] == '6') {
					if(pMixChar[2] == 's' || pMixChar[2] == 'S' || pMixChar[2] == '1') clowUni = 'ế';
					else if(pMixChar[2] == 'f' || pMixChar[2] == 'F' || pMixChar[2] == '2') clowUni = 'ề'; 
					else if(pMixChar[2] == 'r' || pMixChar[2] == 'R' || pMixChar[2] == '3') clowUni = 'ể';
					else if(pMixChar[2] == 'x' || pMixChar[2] == 'X' || pMixChar[2] == '4') clowUni = 'ễ';
					else if(pMixChar[2] == 'j' || pMixChar[2] == 'J' || pMixChar[2] == '5') clowUni = 'ệ';
				}
			}
			else if(pMixChar[0] == 'o'){
				if(pMixChar[1] == 'o' || pMixChar[1] == 'O' || pMixChar[1] == '6'){
					if(pMixChar[2] == 's' || pMixChar[2] == 'S' || pMixChar[2] == '1') clowUni = 'ố';
					else if(pMixChar[2] == 'f' || pMixChar[2] == 'F' || pMixChar[2] == '2') clowUni = 'ồ'; 
					else if(pMixChar[2] == 'r' || pMixChar[2] == 'R' || pMixChar[2] == '3') clowUni = 'ổ';
					else if(pMixChar[2] == 'x' || pMixChar[2] == 'X' || pMixChar[2] == '4') clowUni = 'ỗ';
					else if(pMixChar[2] == 'j' || pMixChar[2] == 'J' || pMixChar[2] == '5') clowUni = 'ộ';
				}
				else if(pMixChar[1] == 'w' || pMixChar[1] == 'W' || pMixChar[1] == '7'){
					if(pMixChar[2] == 's' || pMixChar[2] == 'S' || pMixChar[2] == '1') clowUni = 'ớ';
					else if(pMixChar[2] == 'f' || pMixChar[2] == 'F' || pMixChar[2] == '2') clowUni = 'ờ'; 
					else if(pMixChar[2] == 'r' || pMixChar[2] == 'R' || pMixChar[2] == '3') clowUni = 'ở';
					else if(pMixChar[2] == 'x' || pMixChar[2] == 'X' || pMixChar[2] == '4') clowUni = 'ỡ';
					else if(pMixChar[2] == 'j' || pMixChar[2] == 'J' || pMixChar[2] == '5') clowUni = 'ợ';
				}
			}
			else if(pMixChar[0] == 'u'){
				if(pMixChar[1] == 'w' || pMixChar[1] == 'W' || pMixChar[1] == '7'){
					if(pMixChar[2] == 's' || pMixChar[2] == 'S' || pMixChar[2] == '1') clowUni = 'ứ';
					else if(pMixChar[2] == 'f' || pMixChar[2] == 'F' || pMixChar[2] == '2') clowUni = 'ừ'; 
					else if(pMixChar[2] == 'r' || pMixChar[2] == 'R' || pMixChar[2] == '3') clowUni = 'ử';
					else if(pMixChar[2] == 'x' || pMixChar[2] == 'X' || pMixChar[2] == '4') clowUni = 'ữ';
					else if(pMixChar[2] == 'j' || pMixChar[2] == 'J' || pMixChar[2] == '5') clowUni = 'ự';
				}
			}
			else if(pMixChar[0] == 'A') {
				if(pMixChar[1] == 'a' || pMixChar[1] == 'A' || pMixChar[1] == '6'){
					if(pMixChar[2] == 's' || pMixChar[2] == 'S' || pMixChar[2] == '1') clowUni = 'Ấ';
					else if(pMixChar[2] == 'f' || pMixChar[2] == 'F' || pMixChar[2] == '2') clowUni = 'Ầ';
					else if(pMixChar[2] == 'r' || pMixChar[2] == 'R' || pMixChar[2] == '3') clowUni = 'Ẩ';
					else if(pMixChar[2] == 'x' || pMixChar[2] == 'X' || pMixChar[2] == '4') clowUni = 'Ẫ';
					else if(pMixChar[2] == 'j' || pMixChar[2] == 'J' || pMixChar[2] == '5') clowUni = 'Ậ';
				}
				else if(pMixChar[1] == 'w' || pMixChar[1] == 'W' || pMixChar[1] == '8'){
					if(pMixChar[2] == 's' || pMixChar[2] == 'S' || pMixChar[2] == '1') clowUni = 'Ắ';
					else if(pMixChar[2] == 'f' || pMixChar[2] == 'F' || pMixChar[2] == '2') clowUni = 'Ằ';
					else if(pMixChar[2] == 'r' || pMixChar[2] == 'R' || pMixChar[2] == '3') clowUni = 'Ẳ';
					else if(pMixChar[2] == 'x' || pMixChar[2] == 'X' || pMixChar[2] == '4') clowUni = 'Ẵ';
					else if(pMixChar[2] == 'j' || pMixChar[2] == 'J' || pMixChar[2] == '5') clowUni = 'Ặ';
				}
			}
			else if(pMixChar[0] == 'E'){
				if(pMixChar[1] == 'e' || pMixChar[1] == 'E' || pMixChar[1] == '6') {
					if(pMixChar[2] == 's' || pMixChar[2] == 'S' || pMixChar[2] == '1') clowUni = 'Ế';
					else if(pMixChar[2] == 'f' || pMixChar[2] == 'F' || pMixChar[2] == '2') clowUni = 'Ề'; 
					else if(pMixChar[2] == 'r' || pMixChar[2] == 'R' || pMixChar[2] == '3') clowUni = 'Ể';
					else if(pMixChar[2] == 'x' || pMixChar[2] == 'X' || pMixChar[2] == '4') clowUni = 'Ễ';
					else if(pMixChar[2] == 'j' || pMixChar[2] == 'J' || pMixChar[2] == '5') clowUni = 'Ệ';
				}
			}
			else if(pMixChar[0] == 'O'){
				if(pMixChar[1] == 'o' || pMixChar[1] == 'O' || pMixChar[1] == '6'){
					if(pMixChar[2] == 's' || pMixChar[2] == 'S' || pMixChar[2] == '1') clowUni = 'Ố';
					else if(pMixChar[2] == 'f' || pMixChar[2] == 'F' || pMixChar[2] == '2') clowUni = 'Ồ'; 
					else if(pMixChar[2] == 'r' || pMixChar[2] == 'R' || pMixChar[2] == '3') clowUni = 'Ổ';
					else if(pMixChar[2] == 'x' || pMixChar[2] == 'X' || pMixChar[2] == '4') clowUni = 'Ỗ';
					else if(pMixChar[2] == 'j' || pMixChar[2] == 'J' || pMixChar[2] == '5') clowUni = 'Ộ';
				}
				else if(pMixChar[1] == 'w' || pMixChar[1] == 'W' || pMixChar[1] == '7'){
					if(pMixChar[2] == 's' || pMixChar[2] == 'S' || pMixChar[2] == '1') clowUni = 'Ớ';
					else if(pMixChar[2] == 'f' || pMixChar[2] == 'F' || pMixChar[2] == '2') clowUni = 'Ờ'; 
					else if(pMixChar[2] == 'r' || pMixChar[2] == 'R' || pMixChar[2] == '3') clowUni = 'Ở';
					else if(pMixChar[2] == 'x' || pMixChar[2] == 'X' || pMixChar[2] == '4') clowUni = 'Ỡ';
					else if(pMixChar[2] == 'j' || pMixChar[2] == 'J' || pMixChar[2] == '5') clowUni = 'Ợ';
				}
			}
			else if(pMixChar[0] == 'U'){
				if(pMixChar[1] == 'w' || pMixChar[1] == 'W' || pMixChar[1] == '7'){
					if(pMixChar[2] == 's' || pMixChar[2] == 'S' || pMixChar[2] == '1') clowUni = 'Ứ';
					else if(pMixChar[2] == 'f' || pMixChar[2] == 'F' || pMixChar[2] == '2') clowUni = 'Ừ'; 
					else if(pMixChar[2] == 'r' || pMixChar[2] == 'R' || pMixChar[2] == '3') clowUni = 'Ử';
					else if(pMixChar[2] == 'x' || pMixChar[2] == 'X' || pMixChar[2] == '4') clowUni = 'Ữ';
					else if(pMixChar[2] == 'j' || pMixChar[2] == 'J' || pMixChar[2] == '5') clowUni = 'Ự';
				}
			}
		}

		return clowUni;
	}

	/// <summary>
	/// Replaces the character at nIdx by removing it and inserting charNew. Strings are immutable,
	/// so the new string is returned and callers must store it. nIdx must be below the string's
	/// length or Remove throws ArgumentOutOfRangeException. Callers pass an entry index as the
	/// position, which works because each entry adds exactly one character to wsString.
	/// </summary>
	private string IndexCharChange(string oldChange, int nIdx, char charNew)
	{	
		oldChange = oldChange.Remove(nIdx,1);
		oldChange = oldChange.Insert(nIdx,charNew.ToString()); 

		return oldChange.ToString();
	}

	/// <summary>
	/// Appends one entry and its character. With bW_Mix set and nKeyType 0, a lowercase 'w' becomes
	/// a new 'ư' entry (keys 'u','w') that is also opened. Undo paths pass false, so the 'w' they
	/// add back stays a plain letter. Every other key is stored as one raw key.
	/// </summary>
	public void _NEW_CHAR(int hIme, char cKey, int nSearch, bool bW_Mix = true)
	{
		// 새글자를 생성해 넣는다

		stCHAR wordNew = new stCHAR();	
		
		// With a nonzero nKeyType, an open entry whose base is 'u' is closed as soon as another
		// character is added.
		if(_ImeList[hIme].stVTM.nKeyType != 0 && _ImeList[hIme].stVTM.nMixIndex != -1)
		{   
			stCHAR stOld = _ImeList[hIme].stVTM.vtMixString[_ImeList[hIme].stVTM.nMixIndex];
			if(stOld.cMixChar[0] == 'u') _ImeList[hIme].stVTM.nMixIndex = -1;
		}

		// Only lowercase 'w' is converted here; 'W' goes through the plain branch.
		if(cKey == 'w' && bW_Mix == true && _ImeList[hIme].stVTM.nKeyType == 0)   
		{
			wordNew.bMixing = true;
			wordNew.cMixChar[0] = 'u';
			wordNew.cMixChar[1] = 'w';
			wordNew.nCnt = 2;

			// The index is read before Add, so it is the new entry's own position.
			_ImeList[hIme].stVTM.nMixIndex = _ImeList[hIme].stVTM.vtMixString.Count;

			wordNew.wcWord = _find_UniWord(wordNew.cMixChar, wordNew.nCnt).ToString();

		} else {
			// A space ends the word. No entry stays open, and bMix is set again, which lets a bare
			// open vowel be doubled in _onChar_TELEX.
			if(cKey == ' '){
				_ImeList[hIme].stVTM.bMix = true;
				_ImeList[hIme].stVTM.nMixIndex = -1;
			}

			wordNew.bMixing = false;						
			wordNew.cMixChar[0] = cKey;		
			wordNew.nCnt = 1;

			wordNew.wcWord = cKey.ToString();
		}

		// wsString and vtMixString grow together, one character per entry, which keeps each
		// entry's index equal to its character's position.
		_ImeList[hIme].stVTM.wsString += wordNew.wcWord;
		_ImeList[hIme].stVTM.vtMixString.Add(wordNew);
	}

	// 첫글자 혼합작업 
	public bool _onChar_TELEX(int hIme, char cKey, int nSearch)
	{
		// Applies one key to buffer hIme, where nSearch is the index of the last entry. With no
		// open entry (nMixIndex -1), the key can change only the last entry or, for tone keys, the
		// vowel that _find_MixWord picks. With an open entry, the key tries that entry first. Keys
		// that change nothing are appended by _NEW_CHAR.
		bool bIsChar = true; // 기존 키입력을 사용 할 것인가 체크 
		
		// An empty buffer has nothing to combine with.
		if(nSearch < 0)
		{
			_NEW_CHAR(hIme,cKey,nSearch);	
			
			bIsChar = true;
		} else {   
			// An open đ stays open only while more d keys follow. Any other key closes it, so
			// vowels and tones are never aimed at the d.
			if(_ImeList[hIme].stVTM.nMixIndex != -1 && cKey != 'd' && cKey != 'D')
			{
				stCHAR stOldMix = _ImeList[hIme].stVTM.vtMixString[_ImeList[hIme].stVTM.nMixIndex];
				if(stOldMix != null){
					if(stOldMix.cMixChar[0] == 'd' || stOldMix.cMixChar[0] == 'D'){
						_ImeList[hIme].stVTM.nMixIndex = -1;
					}
				}
			} 
				
			if(_ImeList[hIme].stVTM.nMixIndex == -1)
			{
				// 혼합인덱스가 -1일 경우 (이전에 혼합된 모음이 없다)
				stCHAR stOld = _ImeList[hIme].stVTM.vtMixString[nSearch];

				if(stOld != null)
				{
					// w after a or o gives 'ă' or 'ơ' at the last position. nMixIndex is not set
					// here, so that entry is not opened.
					if(cKey == 'w' || cKey == 'W'){ // w로할수있는 모음
						if(stOld.cMixChar[0] == 'a' || stOld.cMixChar[0] == 'o' || stOld.cMixChar[0] == 'A' || stOld.cMixChar[0] == 'O'){
							stOld.bMixing = true;
							stOld.cMixChar[1] = cKey;
							stOld.nCnt = 2;
							stOld.wcWord = _find_UniWord(stOld.cMixChar,stOld.nCnt).ToString();

							_ImeList[hIme].stVTM.wsString = IndexCharChange(_ImeList[hIme].stVTM.wsString, nSearch, stOld.wcWord[0]);
						} else if(stOld.cMixChar[0] == 'u' || stOld.cMixChar[0] == 'U'){
							stOld.bMixing = true;
							stOld.cMixChar[1] = cKey;
							stOld.nCnt = 2;
							stOld.wcWord = _find_UniWord(stOld.cMixChar,stOld.nCnt).ToString();

							_ImeList[hIme].stVTM.nMixIndex = nSearch;
							_ImeList[hIme].stVTM.wsString = IndexCharChange(_ImeList[hIme].stVTM.wsString, nSearch, stOld.wcWord[0]);
						} else {
							// w after any other letter is appended; there a lowercase w with
							// nKeyType 0 becomes a standalone 'ư'.
							_NEW_CHAR(hIme,cKey,nSearch);	
							
							bIsChar = true;
						}
					} else {
						// Doubling the last vowel gives the circumflex, e.g. 'a' then 'a' shows
						// 'â'. The entry is opened so that a third 'a' can undo it.
						if((cKey == 'a' || cKey == 'A') && (stOld.cMixChar[0] == 'a' || stOld.cMixChar[0] == 'A')){ // a를 2번 혼합할수 있는 모음
							stOld.bMixing = true;
							stOld.cMixChar[1] = cKey;
							stOld.nCnt = 2;
							stOld.wcWord = _find_UniWord(stOld.cMixChar,stOld.nCnt).ToString();

							_ImeList[hIme].stVTM.nMixIndex = nSearch;
							_ImeList[hIme].stVTM.wsString = IndexCharChange(_ImeList[hIme].stVTM.wsString, nSearch, stOld.wcWord[0]);
						}
						else if((cKey == 'e' || cKey == 'E') && (stOld.cMixChar[0] == 'e' || stOld.cMixChar[0] == 'E')){ // e를 2번 혼합할수 있는 모음
							stOld.bMixing = true;
							stOld.cMixChar[1] = cKey;
							stOld.nCnt = 2;
							stOld.wcWord = _find_UniWord(stOld.cMixChar,stOld.nCnt).ToString();

							_ImeList[hIme].stVTM.nMixIndex = nSearch;
							_ImeList[hIme].stVTM.wsString = IndexCharChange(_ImeList[hIme].stVTM.wsString, nSearch, stOld.wcWord[0]);
						}
						else if((cKey == 'o' || cKey == 'O') && (stOld.cMixChar[0] == 'o' || stOld.cMixChar[0] == 'O')){ // o를 2번 혼합할수 있는 모음
							stOld.bMixing = true;
							stOld.cMixChar[1] = cKey;
							stOld.nCnt = 2;
							stOld.wcWord = _find_UniWord(stOld.cMixChar,stOld.nCnt).ToString();

							_ImeList[hIme].stVTM.nMixIndex = nSearch;
							_ImeList[hIme].stVTM.wsString = IndexCharChange(_ImeList[hIme].stVTM.wsString, nSearch, stOld.wcWord[0]);
						}
						else if((cKey == 'd' || cKey == 'D') && (stOld.cMixChar[0] == 'd' || stOld.cMixChar[0] == 'D')){ // d를 2번 혼합할수 있는 모음
							// 'd' after 'd' gives 'đ' and opens it; a third d undoes it through
							// the open-entry branch further down.
							stOld.bMixing = false;
							stOld.cMixChar[1] = cKey;
							stOld.nCnt = 2;
							stOld.wcWord = _find_UniWord(stOld.cMixChar,stOld.nCnt).ToString();

							_ImeList[hIme].stVTM.nMixIndex = nSearch;								
							_ImeList[hIme].stVTM.wsString = IndexCharChange(_ImeList[hIme].stVTM.wsString, nSearch, stOld.wcWord[0]);
						}
						else if(cKey == 's' || cKey == 'f' || cKey == 'r' || cKey == 'x' || cKey == 'j' || cKey == 'S' || cKey == 'F' || cKey == 'R' || cKey == 'X' || cKey == 'J')
						{
							// Tone keys go to the vowel chosen by _find_MixWord, which can lie
							// before trailing consonants. For "ban" plus 's', the scan passes 'n',
							// finds 'a' at index 1 and stops at 'b', so the text becomes "bán".
							int nMixFind = _find_MixWord(hIme);
							if(nMixFind != -1){

								stCHAR stCharFind = _ImeList[hIme].stVTM.vtMixString[nMixFind];	
								// If the target's last key is this same tone (case ignored: the
								// codes of a lowercase and an uppercase ASCII letter differ by 32,
								// e.g. 's' 115 and 'S' 83), the key removes the mark and is then
								// appended as a plain letter.
								if((stCharFind.cMixChar[stCharFind.nCnt-1] - cKey == 0 || Math.Abs(stCharFind.cMixChar[stCharFind.nCnt-1] - cKey) == 32)){ 
									// A two-key entry returns to its bare base letter, and bMix is
									// cleared so a later same vowel is not doubled.
									if(stCharFind.nCnt == 2){ // 2글자일때 
										stCharFind.cMixChar[1] = '\0';
										stCharFind.nCnt = 1;
										stCharFind.bMixing = false;
										stCharFind.wcWord = stCharFind.cMixChar[0].ToString();

										_ImeList[hIme].stVTM.wsString = IndexCharChange(_ImeList[hIme].stVTM.wsString, nMixFind, stCharFind.wcWord[0]);
										
										_NEW_CHAR(hIme,cKey,nSearch, false);	
										bIsChar = true;
										_ImeList[hIme].stVTM.bMix = false;
									} else if(stCharFind.nCnt == 3){ // 3글자일때 
										// For three keys, the third key is copied over the second
										// and the entry drops to two keys; bMix is left as it was
										// on this path.
										stCharFind.cMixChar[1] = stCharFind.cMixChar[2];
										stCharFind.cMixChar[2] = '\0';
										stCharFind.nCnt = 2;
										stCharFind.bMixing = false;
										stCharFind.wcWord = _find_UniWord(stCharFind.cMixChar,stCharFind.nCnt).ToString();

										_ImeList[hIme].stVTM.wsString = IndexCharChange(_ImeList[hIme].stVTM.wsString, nMixFind, stCharFind.wcWord[0]);										
										
										_NEW_CHAR(hIme,cKey,nSearch, false);	
										bIsChar = true;
									}
								} else {
									// nIdx로 찾아진 ' ' 스페이스가 아닐때

								    if(stCharFind.nCnt == 1){ // 1글자짜리일때
                                            // The target has no mark yet, so the tone becomes its
                                            // second key and the entry is opened.
                                            stCharFind.bMixing = true;
                                            stCharFind.cMixChar[1] = cKey;
                                            stCharFind.nCnt = 2;
                                            stCharFind.wcWord = _find_UniWord(stCharFind.cMixChar,stCharFind.nCnt).ToString();
                                        
                                            _ImeList[hIme].stVTM.nMixIndex = nMixFind;                                            
                                            _ImeList[hIme].stVTM.wsString = IndexCharChange(_ImeList[hIme].stVTM.wsString, nMixFind, stCharFind.wcWord[0]);
                                    } else { // 2글자짜리일때
                                        // A target that already has a shape or a tone goes to
                                        // _MIX_CHAR_TELEX, which adds the tone after the shape or
                                        // swaps the old tone.
                                        bIsChar = _MIX_CHAR_TELEX(hIme,nMixFind,nSearch,cKey);
                                    }
								}
							} else {							
								// No vowel was reached in the current word, so the tone letter is
								// just typed.
								_NEW_CHAR(hIme,cKey,nSearch);	
								
								bIsChar = true;
							}
						}
						else {
							_NEW_CHAR(hIme,cKey,nSearch);	

							bIsChar = true;
						}
					}
				} else {				
					_NEW_CHAR(hIme,cKey,nSearch);					
							
					bIsChar = true;
				}
			} else { // 혼합인덱스가 정해져 있다
				
				// a, e or o with an entry already open: combining with the open entry is tried
				// first, but only when its base is the same letter in either case.
				if(cKey == 'a' || cKey == 'e' || cKey == 'o' || cKey == 'A' || cKey == 'E' || cKey == 'O') 
				{
					stCHAR stOld = _ImeList[hIme].stVTM.vtMixString[_ImeList[hIme].stVTM.nMixIndex];

					if(stOld != null && (stOld.cMixChar[0] - cKey == 0 || Math.Abs(stOld.cMixChar[0] - cKey) == 32))
					{	
						// A bare open vowel is doubled only while bMix is set. After an undo
						// cleared bMix, the same vowel is appended instead: "aaa" shows "aa", and
						// a fourth 'a' gives "aaa".
						if(stOld.nCnt == 1 && _ImeList[hIme].stVTM.bMix)
						{
							stOld.cMixChar[stOld.nCnt] = cKey;
							stOld.nCnt = 2;
							stOld.wcWord = _find_UniWord(stOld.cMixChar,stOld.nCnt).ToString();

							_ImeList[hIme].stVTM.wsString = IndexCharChange(_ImeList[hIme].stVTM.wsString, _ImeList[hIme].stVTM.nMixIndex, stOld.wcWord[0]);
						} else if(stOld.nCnt == 2)
						{
							// The same vowel typed on a circumflex undoes it. The shown letter
							// takes the case of the key just typed, and the key is also added as a
							// plain character.
							if((stOld.cMixChar[1] - cKey == 0 || Math.Abs(stOld.cMixChar[1] - cKey) == 32) ){
								stOld.cMixChar[1] = '\0';
								stOld.nCnt = 1;
								stOld.bMixing = false;
								stOld.wcWord = cKey.ToString();

								_ImeList[hIme].stVTM.wsString = IndexCharChange(_ImeList[hIme].stVTM.wsString, _ImeList[hIme].stVTM.nMixIndex, stOld.wcWord[0]);
								
								_NEW_CHAR(hIme,cKey,nSearch, false);	
								bIsChar = true;
								_ImeList[hIme].stVTM.bMix = false;
							} else if((stOld.cMixChar[1] == 'w' || stOld.cMixChar[1] == 'W') && (cKey == 'a' || cKey == 'o' || cKey == 'A' || cKey == 'O')){
								if(_ImeList[hIme].stVTM.nMixIndex == nSearch){
									stOld.cMixChar[1] = cKey;
									stOld.nCnt = 2;
									stOld.wcWord = _find_UniWord(stOld.cMixChar,stOld.nCnt).ToString();

									_ImeList[hIme].stVTM.wsString = IndexCharChange(_ImeList[hIme].stVTM.wsString, _ImeList[hIme].stVTM.nMixIndex, stOld.wcWord[0]);
								} else {
									_NEW_CHAR(hIme,cKey,nSearch);	

									bIsChar = true;
								}
							} else {
								// The second key here is not the vowel or w, so the vowel is
								// placed in front of it to keep shape before tone: "as" plus 'a'
								// stores "aas" and shows 'ấ'.
								char cTemp = stOld.cMixChar[1];
								stOld.cMixChar[1] = cKey;
								stOld.cMixChar[2] = cTemp;
								stOld.nCnt = 3;
								stOld.wcWord = _find_UniWord(stOld.cMixChar,stOld.nCnt).ToString();	

								_ImeList[hIme].stVTM.wsString = IndexCharChange(_ImeList[hIme].stVTM.wsString, _ImeList[hIme].stVTM.nMixIndex, stOld.wcWord[0]);
							}
						} else if(stOld.nCnt == 3)
						{
							// Typing the shape vowel again on a three-key entry removes the shape
							// and keeps the tone: "aas" plus 'a' leaves "as" ('á') and then
							// appends 'a'.
							if((stOld.cMixChar[1] - cKey == 0 || Math.Abs(stOld.cMixChar[1] - cKey) == 32) ){
								stOld.cMixChar[1] = stOld.cMixChar[2];
								stOld.cMixChar[2] = '\0';
								stOld.nCnt = 2;								
								stOld.bMixing = false;
								stOld.wcWord = _find_UniWord(stOld.cMixChar,stOld.nCnt).ToString();

								_ImeList[hIme].stVTM.wsString = IndexCharChange(_ImeList[hIme].stVTM.wsString, _ImeList[hIme].stVTM.nMixIndex, stOld.wcWord[0]);

								_NEW_CHAR(hIme,cKey,nSearch, false);	
								bIsChar = true;
								_ImeList[hIme].stVTM.bMix = false;
							} else if((stOld.cMixChar[1] == 'w' || stOld.cMixChar[1] == 'W') && (cKey == 'a' || cKey == 'o' || cKey == 'A' || cKey == 'O')){
								if(_ImeList[hIme].stVTM.nMixIndex == nSearch){
									stOld.cMixChar[1] = cKey;
									stOld.wcWord = _find_UniWord(stOld.cMixChar,stOld.nCnt).ToString();

									_ImeList[hIme].stVTM.wsString = IndexCharChange(_ImeList[hIme].stVTM.wsString, _ImeList[hIme].stVTM.nMixIndex, stOld.wcWord[0]);
								} else {
									_NEW_CHAR(hIme,cKey,nSearch);	

									bIsChar = true;
								}
							} else {
								_NEW_CHAR(hIme,cKey,nSearch);

								bIsChar = true;
							}
						} else {
							_NEW_CHAR(hIme,cKey,nSearch);	

							bIsChar = true;
						}
					} else {
						// The open entry has a different base, so doubling is tried on the last
						// entry instead. If it succeeds, the open index moves there; if not, the
						// key is appended and no entry stays open.
						stCHAR stCharFind = _ImeList[hIme].stVTM.vtMixString[nSearch];
						if(stCharFind != null)
						{
							if((cKey == 'a' || cKey == 'A') && (stCharFind.cMixChar[0] == 'a' || stCharFind.cMixChar[0] == 'A')){ // a를 2번 혼합할수 있는 모음
								stCharFind.bMixing = true;
								stCharFind.cMixChar[1] = cKey;
								stCharFind.nCnt = 2;
								stCharFind.wcWord = _find_UniWord(stCharFind.cMixChar,stCharFind.nCnt).ToString();

								_ImeList[hIme].stVTM.nMixIndex = nSearch;

								_ImeList[hIme].stVTM.wsString = IndexCharChange(_ImeList[hIme].stVTM.wsString, _ImeList[hIme].stVTM.nMixIndex, stCharFind.wcWord[0]);
							}
							else if((cKey == 'e' || cKey == 'E') && (stCharFind.cMixChar[0] == 'e' || stCharFind.cMixChar[0] == 'E')){ // e를 2번 혼합할수 있는 모음
								stCharFind.bMixing = true;
								stCharFind.cMixChar[1] = cKey;
								stCharFind.nCnt = 2;
								stCharFind.wcWord = _find_UniWord(stCharFind.cMixChar,stCharFind.nCnt).ToString();

								_ImeList[hIme].stVTM.nMixIndex = nSearch;

								_ImeList[hIme].stVTM.wsString = IndexCharChange(_ImeList[hIme].stVTM.wsString, _ImeList[hIme].stVTM.nMixIndex, stCharFind.wcWord[0]);								
							}
							else if((cKey == 'o' || cKey == 'O') && (stCharFind.cMixChar[0] == 'o' || stCharFind.cMixChar[0] == 'O')){ // o를 2번 혼합할수 있는 모음
								stCharFind.bMixing = true;
								stCharFind.cMixChar[1] = cKey;
								stCharFind.nCnt = 2;
								stCharFind.wcWord = _find_UniWord(stCharFind.cMixChar,stCharFind.nCnt).ToString();

								_ImeList[hIme].stVTM.nMixIndex = nSearch;

								_ImeList[hIme].stVTM.wsString = IndexCharChange(_ImeList[hIme].stVTM.wsString, _ImeList[hIme].stVTM.nMixIndex, stCharFind.wcWord[0]);								
							}
							else {
								_NEW_CHAR(hIme,cKey,nSearch);
																
								bIsChar = true;

								_ImeList[hIme].stVTM.nMixIndex = -1;
							}
						}
					}
				} else if(cKey == 'i' || cKey == 'u' || cKey == 'y' || cKey == 'I' || cKey == 'U' || cKey == 'Y')  // mixing이 되지 않는 모음
				{
					// In this branch i, u and y have no doubled form, so they are appended.
					_NEW_CHAR(hIme,cKey,nSearch);			

					bIsChar = true;
				} else if(cKey == 'd' || cKey == 'D'){ // d를 2번 혼합할수 있는 모음				
					// With an open đ, another d removes the stroke and is added as a plain letter,
					// so "ddd" shows "dd". If the open entry is not a d, a d after a last 'd'
					// forms 'đ' there and opens it; otherwise the d is appended and nothing stays
					// open.
					stCHAR stOldMix = _ImeList[hIme].stVTM.vtMixString[_ImeList[hIme].stVTM.nMixIndex];
					if(stOldMix != null){
						if(stOldMix.cMixChar[0] == 'd' || stOldMix.cMixChar[0] == 'D'){							
							stOldMix.cMixChar[1] = '\0';
							stOldMix.nCnt = 1;
							stOldMix.bMixing = false;
							stOldMix.wcWord = stOldMix.cMixChar[0].ToString();

							_ImeList[hIme].stVTM.wsString = IndexCharChange(_ImeList[hIme].stVTM.wsString, _ImeList[hIme].stVTM.nMixIndex, stOldMix.wcWord[0]);

							_NEW_CHAR(hIme,cKey,nSearch, false);	
							bIsChar = true;
						} else {							
							stCHAR stOld = _ImeList[hIme].stVTM.vtMixString[nSearch];
							if(stOld != null){
								if((cKey == 'd' || cKey == 'D') && (stOld.cMixChar[0] == 'd' || stOld.cMixChar[0] == 'D')){ 
									stOld.bMixing = false;
									stOld.cMixChar[1] = cKey;
									stOld.nCnt = 2;
									stOld.wcWord = _find_UniWord(stOld.cMixChar,stOld.nCnt).ToString();

									_ImeList[hIme].stVTM.nMixIndex = nSearch;

									_ImeList[hIme].stVTM.wsString = IndexCharChange(_ImeList[hIme].stVTM.wsString, _ImeList[hIme].stVTM.nMixIndex, stOld.wcWord[0]);
								} else {
									_NEW_CHAR(hIme,cKey,nSearch);	

									bIsChar = true;

									_ImeList[hIme].stVTM.nMixIndex = -1;
								}
							}

						}
					}
				} else if(cKey == 'w' || cKey == 'W'){ // w를 2번 혼합할수 있는 모음
					stCHAR stOldMix = _ImeList[hIme].stVTM.vtMixString[_ImeList[hIme].stVTM.nMixIndex];					
					if(stOldMix != null){
						if(_ImeList[hIme].stVTM.nMixIndex == nSearch){ // 가장 마지막에 글씨와 인덱스가 같은지 체크							
							// The open entry is the last character and already has a w shape, so a
							// second w takes it off. For 'ư' the entry becomes the typed key
							// itself ("uw" plus 'w' shows "w"). For 'ă' or 'ơ' the base comes back
							// and the w is added as a plain letter.
							if(stOldMix.cMixChar[1] == 'w' || stOldMix.cMixChar[1] == 'W'){
								if(stOldMix.nCnt == 2){
									if(stOldMix.cMixChar[0] == 'u' || stOldMix.cMixChar[0] == 'U') {
										stOldMix.cMixChar[0] = cKey;
										stOldMix.cMixChar[1] = '\0';
										stOldMix.nCnt = 1;
										stOldMix.bMixing = false;
										stOldMix.wcWord = stOldMix.cMixChar[0].ToString();

										_ImeList[hIme].stVTM.wsString = IndexCharChange(_ImeList[hIme].stVTM.wsString, _ImeList[hIme].stVTM.nMixIndex, stOldMix.wcWord[0]);
									} else {
										stOldMix.cMixChar[1] = '\0';
										stOldMix.nCnt = 1;
										stOldMix.bMixing = false;
										stOldMix.wcWord = stOldMix.cMixChar[0].ToString();

										_ImeList[hIme].stVTM.wsString = IndexCharChange(_ImeList[hIme].stVTM.wsString, _ImeList[hIme].stVTM.nMixIndex, stOldMix.wcWord[0]);

										_NEW_CHAR(hIme,cKey,nSearch, false);	
										bIsChar = true;
									}
		
									_ImeList[hIme].stVTM.bMix = false;
								}
								else if(stOldMix.nCnt == 3)
								{
									// A w shape with a tone: the shape is dropped and the tone
									// kept, then the w is appended with bW_Mix left true, so a
									// lowercase w with nKeyType 0 arrives as a new 'ư'.
									stOldMix.cMixChar[1] = stOldMix.cMixChar[2];
									stOldMix.cMixChar[2] = '\0';
									stOldMix.nCnt = 2;
									stOldMix.bMixing = false;
									stOldMix.wcWord = _find_UniWord(stOldMix.cMixChar,stOldMix.nCnt).ToString();

									_ImeList[hIme].stVTM.wsString = IndexCharChange(_ImeList[hIme].stVTM.wsString, _ImeList[hIme].stVTM.nMixIndex, stOldMix.wcWord[0]);

									_NEW_CHAR(hIme,cKey,nSearch); 
									bIsChar = true;
									_ImeList[hIme].stVTM.bMix = false;
								}
							} else if(stOldMix.cMixChar[0] != 'i' && stOldMix.cMixChar[0] != 'y' && stOldMix.cMixChar[0] != 'e' && stOldMix.cMixChar[0] != 'I' && stOldMix.cMixChar[0] != 'Y' && stOldMix.cMixChar[0] != 'E'){
								if(stOldMix.nCnt == 2){									
									if(stOldMix.cMixChar[0] == stOldMix.cMixChar[1]){
										stOldMix.bMixing = true;
										stOldMix.cMixChar[1] = cKey;
										stOldMix.nCnt = 2;
										stOldMix.wcWord = _find_UniWord(stOldMix.cMixChar, stOldMix.nCnt).ToString();

										_ImeList[hIme].stVTM.wsString = IndexCharChange(_ImeList[hIme].stVTM.wsString, _ImeList[hIme].stVTM.nMixIndex, stOldMix.wcWord[0]);	
									} else if(stOldMix.cMixChar[1] == 's' || stOldMix.cMixChar[1] == 'f' || stOldMix.cMixChar[1] == 'r' || stOldMix.cMixChar[1] == 'x' || stOldMix.cMixChar[1] == 'j' || stOldMix.cMixChar[1] == 'S' || stOldMix.cMixChar[1] == 'F' || stOldMix.cMixChar[1] == 'R' || stOldMix.cMixChar[1] == 'X' || stOldMix.cMixChar[1] == 'J') {
										char cTemp = stOldMix.cMixChar[1];
										stOldMix.cMixChar[1] = cKey;
										stOldMix.cMixChar[2] = cTemp;
										stOldMix.nCnt = 3;
										stOldMix.wcWord = _find_UniWord(stOldMix.cMixChar, stOldMix.nCnt).ToString();	
	
										_ImeList[hIme].stVTM.wsString = IndexCharChange(_ImeList[hIme].stVTM.wsString, _ImeList[hIme].stVTM.nMixIndex, stOldMix.wcWord[0]);
									}
								} else if(stOldMix.nCnt == 3){
									// With three keys, the shape key is replaced by w and the tone
									// stays, e.g. "oos" plus 'w' gives "ows" ('ớ'); a u base is
									// left unchanged.
									if(stOldMix.cMixChar[0] != 'u' && stOldMix.cMixChar[0] != 'U'){
										stOldMix.cMixChar[1] = cKey;										
										stOldMix.wcWord = _find_UniWord(stOldMix.cMixChar,stOldMix.nCnt).ToString();

										_ImeList[hIme].stVTM.wsString = IndexCharChange(_ImeList[hIme].stVTM.wsString, _ImeList[hIme].stVTM.nMixIndex, stOldMix.wcWord[0]);	
									}
								}
							} else {
								// An open e, i or y cannot take w, so the last entry is tried
								// instead: a last 'u' becomes 'ư' and is opened, and any other
								// letter leads to appending the w.
								stCHAR stOld = _ImeList[hIme].stVTM.vtMixString[nSearch];
								if(stOld != null){
									if(stOld.cMixChar[0] == 'u' || stOld.cMixChar[0] == 'U'){
										stOld.bMixing = false;
										stOld.cMixChar[1] = cKey;
										stOld.nCnt = 2;
										stOld.wcWord = _find_UniWord(stOld.cMixChar,stOld.nCnt).ToString();

										_ImeList[hIme].stVTM.nMixIndex = nSearch;
																
										_ImeList[hIme].stVTM.wsString = IndexCharChange(_ImeList[hIme].stVTM.wsString, _ImeList[hIme].stVTM.nMixIndex, stOld.wcWord[0]);
									} else {
										_NEW_CHAR(hIme,cKey,nSearch);	

										bIsChar = true;
									}
								}
							}
						} else {
							// The open entry is not the last character, so the same u-to-'ư' rule
							// is applied to the last entry.
							stCHAR stOld = _ImeList[hIme].stVTM.vtMixString[nSearch];
							if(stOld != null){
								if(stOld.cMixChar[0] == 'u' || stOld.cMixChar[0] == 'U'){
									stOld.bMixing = false;
									stOld.cMixChar[1] = cKey;
									stOld.nCnt = 2;
									stOld.wcWord = _find_UniWord(stOld.cMixChar,stOld.nCnt).ToString();

									_ImeList[hIme].stVTM.nMixIndex = nSearch;
									
									_ImeList[hIme].stVTM.wsString = IndexCharChange(_ImeList[hIme].stVTM.wsString, _ImeList[hIme].stVTM.nMixIndex, stOld.wcWord[0]);
								} else {
									_NEW_CHAR(hIme,cKey,nSearch);		

									bIsChar = true;
								}
							}
						}
					}
				}
				else if(cKey == 's' || cKey == 'f' || cKey == 'r' || cKey == 'x' || cKey == 'j' || cKey == 'S' || cKey == 'F' || cKey == 'R' || cKey == 'X' || cKey == 'J')
				{
					stCHAR stOldMix = _ImeList[hIme].stVTM.vtMixString[_ImeList[hIme].stVTM.nMixIndex];
					// While an entry is open, tone keys always act on it rather than on the vowel
					// _find_MixWord would choose.
					bIsChar = _MIX_CHAR_TELEX(hIme,_ImeList[hIme].stVTM.nMixIndex,nSearch,cKey);
				}
				else
				{
					// Other keys are appended. The open entry stays open unless the key is a space
					// or the nKeyType rule in _NEW_CHAR closes it.
					_NEW_CHAR(hIme,cKey,nSearch);

					bIsChar = true;
				}
			}
		}
			
		// Every path in this method leaves bIsChar true.
		return bIsChar;
	}
	
	/// <summary>
	/// Chooses the entry a tone key should mark by scanning the entries backward from the last one.
	/// A vowel already carrying a mark (bMixing set, base not u) wins at once, wherever it lies.
	/// Otherwise the earlier of the last two plain vowels is kept. The scan stops at a space or
	/// '\r', or at the first consonant after a vowel has been found; consonants before that point
	/// are passed over. Returns -1 when no vowel is reached. For "hoa", 'a' then 'o' are kept and
	/// 'h' stops the scan, giving index 1.
	/// </summary>
	private int _find_MixWord(int hIme)
	{
		int nFindIdx = -1; 
		// The most recently kept plain vowel; once two are kept, this is the earlier one in the
		// text.
		int nNearMix = -1;
		// Counts plain vowels seen; only the first two counted are kept.
		int nNearChar = 0;
		// The plain vowel kept just before nNearMix, which is the later one in the text.
		int nFindNormalMix = -1;
		bool bMixStop = false;
		stCHAR stOld = null;

		int i = _ImeList[hIme].stVTM.vtMixString.Count-1;
        // Counts entries already scanned, so nCnt below 2 means the current entry is one of the
        // last two.
        int nCnt = 0;
		for( ; i >= 0 ; --i)
		{
			stCHAR stCheckFind = _ImeList[hIme].stVTM.vtMixString[i];
			
			if(stCheckFind.cMixChar[0] == 'a' || stCheckFind.cMixChar[0] == 'e' || stCheckFind.cMixChar[0] == 'o' || stCheckFind.cMixChar[0] == 'i' || stCheckFind.cMixChar[0] == 'u' || stCheckFind.cMixChar[0] == 'y' || stCheckFind.cMixChar[0] == 'A' || stCheckFind.cMixChar[0] == 'E' || stCheckFind.cMixChar[0] == 'O' || stCheckFind.cMixChar[0] == 'I' || stCheckFind.cMixChar[0] == 'U' || stCheckFind.cMixChar[0] == 'Y')
			{
                // 'ư' is not treated as already marked, even with bMixing set, so it competes as a
                // plain vowel; "ưa" plus a tone marks the 'ư'.
                if(stCheckFind.bMixing == true && stCheckFind.cMixChar[0] != 'u' && stCheckFind.cMixChar[0] != 'U') {
                    nFindIdx = i;
					stOld = stCheckFind;

                    break;
                } else {
                    nNearChar++;
                	
                	// With "oa", the first pass keeps 1 and the second shifts it into
                	// nFindNormalMix and keeps 0.
                	if(nNearChar <= 2) {
                		nFindNormalMix = nNearMix;
                    	nNearMix = i;

                    	nFindIdx = nNearMix;
                    	stOld = stCheckFind;
                	}
                }			
            } else {
				// A space or carriage return ends the word; the result is whatever was found up to
				// that point.
				if(stCheckFind.cMixChar[0] == ' ' || stCheckFind.cMixChar[0] == '\r') {
                    if(nFindIdx != -1) {
                        ;    
                    } else if(nNearMix != -1){
                        nFindIdx = nNearMix;
                    }
                    bMixStop = true;

                    break;
                } else {
                	// A consonant stops the scan only once a vowel has been found; before that the
                	// loop goes on.
                	if(nCnt < 2)
					{
						bMixStop = true;

						if(nFindIdx != -1){
							break;
						} else if(nNearMix != -1){
							nFindIdx = nNearMix;
							break;
						}
					} else {
						bMixStop = true;

						if(nFindIdx != -1){
							break;
						} else if(nNearMix != -1) {							
							// When the consonant directly precedes the kept pair and starts the
							// word (buffer start, or after a space or '\r'), a g before i or a q
							// before u sends the mark to the later vowel, e.g. "gia" marks the
							// 'a'. Otherwise the earlier vowel keeps it.
							if(nNearMix == i+1) {
								if( i - 1 < 0)
								{
									if(nFindNormalMix != -1)
                    				{
                            			if((stCheckFind.cMixChar[0] == 'g' || stCheckFind.cMixChar[0] == 'G') && (stOld.cMixChar[0] == 'i' || stOld.cMixChar[0] == 'I') || (stCheckFind.cMixChar[0] == 'q' || stCheckFind.cMixChar[0] == 'Q') && (stOld.cMixChar[0] == 'u' || stOld.cMixChar[0] == 'U')){
                                			nFindIdx = nFindNormalMix;
                            			} else {
                                			nFindIdx = nNearMix;
                            			}
                        			} else {
                            			nFindIdx = nNearMix;
                        			}
								} else {
                    				stCHAR stPrevSpaceCheck = _ImeList[hIme].stVTM.vtMixString[i-1];
                    				if(stPrevSpaceCheck.cMixChar[0] == ' ' || stPrevSpaceCheck.cMixChar[0] == '\r')
                    				{
                        				if(nFindNormalMix != -1)
                        				{
                            				if((stCheckFind.cMixChar[0] == 'g' || stCheckFind.cMixChar[0] == 'G') && (stOld.cMixChar[0] == 'i' || stOld.cMixChar[0] == 'I') || (stCheckFind.cMixChar[0] == 'q' || stCheckFind.cMixChar[0] == 'Q') && (stOld.cMixChar[0] == 'u' || stOld.cMixChar[0] == 'U')){
                                				nFindIdx = nFindNormalMix;
                            				} else {
                                				nFindIdx = nNearMix;
                            				}
                        				} else {
                            				nFindIdx = nNearMix;
                        				}
                    				} else {
                        				nFindIdx = nNearMix;
                    				}
                				}
							} else {
                            	nFindIdx = nNearMix;
                        	}

							break;
						}
					}					
				}
			}		

			nCnt++;
		}

		// The scan reached the buffer start without meeting a space or a consonant stop.
		if(!bMixStop){
        
            if(nFindIdx != -1)
            {
                ;
            } else if(nNearMix != -1){
                nFindIdx = nNearMix;
            }
        
        }

		return nFindIdx;
	}
	
	/// <summary>
	/// Puts tone key cKey on entry nMix and opens that entry, or takes the tone off when the same
	/// tone is typed again. For a, o, e and u with two keys, there are three cases. A repeated tone
	/// returns the bare base and appends cKey. A shape pair (w, or the vowel doubled) takes the
	/// tone as its third key. Any other pair has its second key swapped, e.g. "as" plus 'f' shows
	/// 'à'. With three keys, the tone is removed on a repeat and swapped otherwise.
	/// </summary>
	private bool _MIX_CHAR_TELEX(int hIme, int nMix, int nSearch, char cKey)
	{		
		stCHAR stOld = _ImeList[hIme].stVTM.vtMixString[nMix];
		bool bIsChar = true;
		
		if(stOld != null)
		{
			if(stOld.cMixChar[0] == 'a' || stOld.cMixChar[0] == 'o' || stOld.cMixChar[0] == 'e' || stOld.cMixChar[0] == 'u' || stOld.cMixChar[0] == 'A' || stOld.cMixChar[0] == 'O' || stOld.cMixChar[0] == 'E' || stOld.cMixChar[0] == 'U') 
 			{ 
				if(stOld.nCnt == 2)
				{
					// A repeated tone undoes it: "as" plus 's' shows "as" again, and bMix is
					// cleared.
					if((stOld.cMixChar[1] - cKey == 0 || Math.Abs(stOld.cMixChar[1] - cKey) == 32) ){
						stOld.cMixChar[1] = '\0';
						stOld.nCnt = 1;
						stOld.bMixing = false;
						stOld.wcWord = stOld.cMixChar[0].ToString();

						_ImeList[hIme].stVTM.wsString = IndexCharChange(_ImeList[hIme].stVTM.wsString, nMix, stOld.wcWord[0]);

						_NEW_CHAR(hIme,cKey,nSearch, true);
						
						bIsChar = true;
						_ImeList[hIme].stVTM.bMix = false;

					} else if(((stOld.cMixChar[1] == 'w' || stOld.cMixChar[1] == 'W') && (stOld.cMixChar[0] != 'e' && stOld.cMixChar[0] != 'E') || (stOld.cMixChar[0] - stOld.cMixChar[1] == 0 || Math.Abs(stOld.cMixChar[0] - stOld.cMixChar[1]) == 32) ) )
					{
						//basic
						stOld.cMixChar[2] = cKey;
						stOld.nCnt = 3;
						stOld.wcWord = _find_UniWord(stOld.cMixChar,stOld.nCnt).ToString();

						_ImeList[hIme].stVTM.nMixIndex = nMix;

						_ImeList[hIme].stVTM.wsString = IndexCharChange(_ImeList[hIme].stVTM.wsString, nMix, stOld.wcWord[0]);
					} else if((stOld.cMixChar[1] == 'w' || stOld.cMixChar[1] == 'W') && (stOld.cMixChar[0] == 'u' || stOld.cMixChar[0] == 'U')){
						stOld.cMixChar[2] = cKey;
						stOld.nCnt = 3;
						stOld.wcWord = _find_UniWord(stOld.cMixChar,stOld.nCnt).ToString();

						_ImeList[hIme].stVTM.nMixIndex = nMix;

						_ImeList[hIme].stVTM.wsString = IndexCharChange(_ImeList[hIme].stVTM.wsString, nMix, stOld.wcWord[0]);
					} else {
						stOld.cMixChar[1] = cKey;
						stOld.wcWord = _find_UniWord(stOld.cMixChar,stOld.nCnt).ToString();

						_ImeList[hIme].stVTM.nMixIndex = nMix;

						_ImeList[hIme].stVTM.wsString = IndexCharChange(_ImeList[hIme].stVTM.wsString, nMix, stOld.wcWord[0]);
					}
				} else if(stOld.nCnt == 3)
				{
					// With three keys, the tone is the third key; the same tone removes it and is
					// appended, and a different one replaces it, e.g. "aas" plus 'f' shows 'ầ'.
					if((stOld.cMixChar[2] - cKey == 0 || Math.Abs(stOld.cMixChar[2] - cKey) == 32) ){
						stOld.cMixChar[2] = '\0';
						stOld.nCnt = 2;						
						stOld.bMixing = false;
						stOld.wcWord = _find_UniWord(stOld.cMixChar,stOld.nCnt).ToString();

						_ImeList[hIme].stVTM.wsString = IndexCharChange(_ImeList[hIme].stVTM.wsString, nMix, stOld.wcWord[0]);

						_NEW_CHAR(hIme,cKey,nSearch, true);

						bIsChar = true;
						_ImeList[hIme].stVTM.bMix = false;
					} else {
						stOld.cMixChar[2] = cKey;
						stOld.wcWord = _find_UniWord(stOld.cMixChar,stOld.nCnt).ToString();

						_ImeList[hIme].stVTM.nMixIndex = nMix;

						_ImeList[hIme].stVTM.wsString = IndexCharChange(_ImeList[hIme].stVTM.wsString, nMix, stOld.wcWord[0]);
					}
				}
			}else if(stOld.cMixChar[0] == 'i' || stOld.cMixChar[0] == 'y' || stOld.cMixChar[0] == 'I' || stOld.cMixChar[0] == 'Y')
			{
				// i and y take only tones. Repeating the tone returns the bare letter and appends
				// the key; any other tone overwrites the second key.
				if((stOld.cMixChar[1] - cKey == 0 || Math.Abs(stOld.cMixChar[1] - cKey) == 32)){
					stOld.cMixChar[1] = '\0';
					stOld.nCnt = 1;
					stOld.bMixing = false;
					stOld.wcWord = stOld.cMixChar[0].ToString();

					_ImeList[hIme].stVTM.wsString = IndexCharChange(_ImeList[hIme].stVTM.wsString, nMix, stOld.wcWord[0]);

					_NEW_CHAR(hIme,cKey,nSearch, true);

					bIsChar = true;
					_ImeList[hIme].stVTM.bMix = false;
				}else {
					stOld.cMixChar[1] = cKey;
					stOld.wcWord = _find_UniWord(stOld.cMixChar,stOld.nCnt).ToString();

					_ImeList[hIme].stVTM.nMixIndex = nMix;

					_ImeList[hIme].stVTM.wsString = IndexCharChange(_ImeList[hIme].stVTM.wsString, nMix, stOld.wcWord[0]);
				}
			} else {
				// Any other base letter has no toned form in _find_UniWord, so the key is
				// appended.
				_NEW_CHAR(hIme,cKey,nSearch, true);

				bIsChar = true;
			}		
		}	
	
		return bIsChar;
	}
}
