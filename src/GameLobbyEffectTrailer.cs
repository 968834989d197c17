/*
 * Precomputes screen-to-design scale factors and half the design resolution when the object wakes,
 * and logs an error at Start if no trailer transform is assigned.
 */
using UnityEngine;
using System.Security.Cryptography;
using P31RestKit.MiniJSON;

public class GameLobbyEffectTrailer : MonoBehaviour {
	

	//------------------------ Key Variables ---------------------------
	public Transform trTrailer;


	private float _fAdjTrailX;
	private float _fAdjTrailY;
	
	private float halfSizeWidth;
	private float halfSizeHeight;
	
	
	void Awake() {
		
		// Ratios of the ScreenSet size to the real screen; e.g. a 1280 design width on a 640-pixel
		// screen gives 2.
		_fAdjTrailX = (float)ScreenSet.nUserScreenSetX / (float)Screen.width;
		_fAdjTrailY = (float)ScreenSet.nUserScreenSetY / (float)Screen.height;

		halfSizeWidth = ScreenSet.nUserScreenSetX/2f;
		halfSizeHeight = ScreenSet.nUserScreenSetY/2f;
		
	}// Awake()
	
	// Use this for initialization
	void Start () {

		if (trTrailer == null) {
			Debug.Log("GameLobbyEffectTrailer:Start, #ERROR trTrailer == null" );
		}
	}//Start()
	
	// Update is called once per frame
	void Update () {
	}
}
