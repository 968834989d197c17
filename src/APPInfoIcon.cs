/*
 * Shows a spinning loading sprite until utAppIcon is enabled elsewhere. Then it hides the spinner
 * and stops updating. The string fields start empty and bOpen starts true.
 */
using UnityEngine;

public class APPInfoIcon : MonoBehaviour
{
	private int actionMode;
	private float frameTick;
	public string gameCode;
	public string iconURL;
	public string identifier;
	public string marketURL;
	public string linkShareApp;
	public string iTuneURL;
	public bool bOpen;
	public UISprite				usLoading;
	public UITexture			utAppIcon;
	public UILabel				ulMsg;
	
	// Use this for initialization
	void Awake ()
	{
		gameCode= string.Empty;
		iconURL= string.Empty;
		identifier= string.Empty;
		marketURL= string.Empty;
		linkShareApp= string.Empty;
		iTuneURL= string.Empty;
		bOpen = true;
		
		utAppIcon.enabled = false;
		usLoading.enabled = true;
		
		actionMode = 1;
	}
	void Start () 
	{	
	}

	/// <summary>
	/// Does no work once actionMode is 0. Otherwise, each time 0.05 s of frame time has built up,
	/// it turns the spinner -5 degrees about z.
	/// </summary>
	void Update()
	{
		if( actionMode == 0 ) return;
		
		frameTick += Time.deltaTime;
		if( frameTick < 0.05f ) 
			return;
		frameTick = 0;
		
		
		if( utAppIcon.enabled )
		{
			usLoading.enabled = false;
			actionMode = 0;
		}
		else
		{
			  usLoading.transform.Rotate( new Vector3( 0,0,1 )* -5 );			  
		}
	}
}
