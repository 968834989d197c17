/*
 * Keeps one persistent screen manager that caps the frame rate at 60 and fits the display on each
 * scene load. On iOS it shrinks every camera's viewport to a centered 16:9 area and adds two
 * scissor cameras over the leftover bars. On Android it reapplies the resolution stored in
 * ScreenSet.
 */
using UnityEngine;
public class ScreenMgr : MonoBehaviour
{
	void Awake()								// 싱글톤 처리
	{
		// A later copy destroys itself and its object, so only the first instance survives scene
		// loads and handles OnLevelWasLoaded.
		if(self)
		{
			Destroy(this);
			Destroy(gameObject);
			return;
		}

		self = this;
		DontDestroyOnLoad(gameObject);

		Application.targetFrameRate = 60;

		UpdateResolution();
	}

	public GameObject m_objBackScissor;

	void Start()
	{	
	}
	
	void Update()
	{
	}
	
	public static ScreenMgr self = null;

	void OnLevelWasLoaded( int level )
	{
		if(self == this)
		{
			UpdateResolution();
		}
	}
	
	void UpdateResolution()
	{
		if(gPTBuffer.isPlatformIOS())
		{
			Camera[] cams = Camera.allCameras;
			
			float orgResWidth = 16;
			float orgResHeight = 9;
			
			float curResRatioWidth = ((float)Screen.width / (float)orgResWidth);
			float curResRatioHeight = ((float)Screen.height / (float)orgResHeight);
			
			
			if(curResRatioWidth > curResRatioHeight)
			{
				// Wider than 16:9, divGap is each side bar's share of the width. For 2560x1080 the
				// ratios are 160 and 120, so divGap = 20/160 = 0.125, each camera's x becomes
				// 0.125 + x*0.75, and its width is scaled by 0.75.
				float divGap = (curResRatioWidth - curResRatioHeight) * 0.5f;
				divGap /= curResRatioWidth;
				
				// Cameras
				foreach(Camera c in cams)
				{
					// rect.x -> 실제 영역에서 x좌표를 y해상도로 했을때 영역에서의 상대적 위치(정규화 필요)
					// rect.width -> 실제 카메라 영역이 y해상도에서 차지하는 비율
					c.rect = new Rect((Screen.width * divGap) / Screen.width + c.rect.x * (1-(2*divGap)),
									  c.rect.y, 
									  c.rect.width * (1-(2*divGap)), 
									  c.rect.height);
				}
				
				// Background Scissors
				GameObject scissor = (GameObject)Object.Instantiate(m_objBackScissor);
				scissor.camera.rect = new Rect(0, 0, (Screen.width * divGap) / Screen.width, 1);
				// A cullingMask of 0 makes the scissor cameras render no layers; they only occupy
				// the bars.
				scissor.camera.cullingMask = 0;
				GameObject scissor2 = (GameObject)Object.Instantiate(m_objBackScissor);
				scissor2.camera.rect = new Rect((Screen.width - (Screen.width * divGap)) / Screen.width, 
												0,
												(Screen.width * divGap) / Screen.width,
												1);
				scissor2.camera.cullingMask = 0;
				
			}
			else if(curResRatioWidth < curResRatioHeight)
			{
				// Taller than 16:9, the same calculation runs on the vertical axis to letterbox
				// the top and bottom.
				float divGap = (curResRatioHeight - curResRatioWidth) * 0.5f;
				divGap /= curResRatioHeight;
				
				// Cameras
				foreach(Camera c in cams)
				{
					c.rect = new Rect(c.rect.x,
									  (Screen.height * divGap) / Screen.height + c.rect.y * (1-(2*divGap)),
									  c.rect.width,
									  c.rect.height * (1-(2*divGap)));
				}
				
				// Background Scissors
				GameObject scissor = (GameObject)Object.Instantiate(m_objBackScissor);
				scissor.camera.rect = new Rect(0, 0, 1, (Screen.height * divGap) / Screen.height);
				scissor.camera.cullingMask = 0;
				GameObject scissor2 = (GameObject)Object.Instantiate(m_objBackScissor);
				scissor2.camera.rect = new Rect(0,
												(Screen.height - (Screen.height * divGap)) / Screen.height,
												1,
												(Screen.height * divGap) / Screen.height);
				scissor2.camera.cullingMask = 0;
			}
			else
			{
				// Good Its 16/9.
			}
		}
		else if(gPTBuffer.isPlatformAndroid())
		{
			Screen.SetResolution(ScreenSet.nUserScreenSetX, ScreenSet.nUserScreenSetY, true);
		}
	}
}
