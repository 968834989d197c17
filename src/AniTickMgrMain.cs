using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Runs the small UI animations of the main screens. An object is added (AddAniObject), given a
/// blend (SetAniBlend: a sprite's alpha goes from one value to another over a number of ticks, 60
/// ticks a second), and switched on (EnableActiveMode), which shows it and starts the blend. At
/// the end the end handler is called; aniAutoDel takes the object off the list. UTIL_TimeCallBack
/// sends a message to an object after a delay.
/// </summary>
public class AniTickMgrMain : MonoBehaviour {
	public static AniTickMgrMain Instance;

	public delegate void AniEndHandler(GameObject obj);

	/// <summary>End handler that takes a finished object off the list.</summary>
	public AniEndHandler aniAutoDel;

	const float TICK_TIME = 1.0f / 60.0f;

	class AniObject
	{
		public GameObject obj;
		public bool bLoop;
		public UISprite spr;
		public int nTick;
		public float fFrom;
		public float fTo;
		public float fTime;
		public bool bActive;
		public AniEndHandler onEnd;
	}

	List<AniObject> aniList = new List<AniObject>();

	void Awake()
	{
		Instance = this;
		aniAutoDel = new AniEndHandler(AutoDel);
	}

	void Update()
	{
		foreach (AniObject ani in aniList.ToArray())
		{
			if (!ani.bActive) continue;

			ani.fTime += Time.deltaTime;

			float fRate = 1.0f;
			if (ani.nTick > 0 && ani.fTime < ani.nTick * TICK_TIME)
				fRate = ani.fTime / (ani.nTick * TICK_TIME);

			if (ani.spr != null)
				ani.spr.alpha = ani.fFrom + (ani.fTo - ani.fFrom) * fRate;

			if (fRate < 1.0f) continue;

			if (ani.bLoop)
			{
				ani.fTime = 0;
				continue;
			}

			ani.bActive = false;
			if (ani.onEnd != null)
				ani.onEnd(ani.obj);
		}
	}

	AniObject Find(GameObject obj)
	{
		return aniList.Find(a => a.obj == obj);
	}

	void AutoDel(GameObject obj)
	{
		aniList.RemoveAll(a => a.obj == obj);
	}

	public void AddAniObject(GameObject obj)
	{
		AddAniObject(obj, false);
	}

	/// <summary>Adds obj afresh (a former entry for it goes); bLoop repeats its blend.</summary>
	public void AddAniObject(GameObject obj, bool bLoop)
	{
		AutoDel(obj);

		AniObject ani = new AniObject();
		ani.obj = obj;
		ani.bLoop = bLoop;
		aniList.Add(ani);
	}

	/// <summary>spr's alpha goes from fFrom to fTo over nTick ticks once obj is switched on.</summary>
	public void SetAniBlend(GameObject obj, UISprite spr, int nTick, float fFrom, float fTo)
	{
		AniObject ani = Find(obj);
		if (ani == null) return;

		ani.spr = spr;
		ani.nTick = nTick;
		ani.fFrom = fFrom;
		ani.fTo = fTo;
	}

	/// <summary>
	/// On: shows obj and starts its blend from the beginning. Off: stops it, hides obj and calls the
	/// end handler.
	/// </summary>
	public void EnableActiveMode(GameObject obj, bool onOff, AniEndHandler onEnd)
	{
		AniObject ani = Find(obj);

		obj.SetActive(onOff);
		if (ani == null) return;

		ani.onEnd = onEnd;
		ani.fTime = 0;
		ani.bActive = onOff;

		if (onOff)
		{
			if (ani.spr != null)
				ani.spr.alpha = ani.fFrom;
		}
		else if (onEnd != null)
		{
			onEnd(obj);
		}
	}

	/// <summary>Sends func (with nID) to target after fDelay seconds.</summary>
	public void UTIL_TimeCallBack(GameObject target, string func, int nID, float fDelay)
	{
		StartCoroutine( TimeCallBack(target, func, nID, fDelay) );
	}

	IEnumerator TimeCallBack(GameObject target, string func, int nID, float fDelay)
	{
		yield return new WaitForSeconds(fDelay);

		if (target != null)
			target.SendMessage(func, nID);
	}
}
