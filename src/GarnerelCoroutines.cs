/*
 * Coroutines here animate UI widgets and game objects over time: alpha fades, color changes,
 * moves, scaling, rotation, sprite frame playback and fill amount, plus delayed message calls.
 * Each routine first waits for a frame end or a tiny WaitForSeconds. It then adds Time.deltaTime
 * to an elapsed counter every frame, writes an interpolated value to its target and yields until
 * the next frame end. Nothing runs until a caller passes the returned enumerator to
 * StartCoroutine, usually on the shared Instance set in Awake. Many generic variants end by
 * sending a named message to a target GameObject, with factorValue as the argument unless it
 * equals the empty string.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;

public class GarnerelCoroutines : MonoBehaviour
{
	/// <summary>
	/// Shared handle that callers use to reach this component. It is null until an Awake has run,
	/// and the component whose Awake runs last replaces any earlier one.
	/// </summary>
	public static GarnerelCoroutines Instance;

	/// <summary>
	/// Unity creates MonoBehaviour instances itself, so this constructor does no setup; the
	/// singleton is wired in Awake.
	/// </summary>
	public GarnerelCoroutines()
	{}

	void Awake()
	{
		// Code that reads Instance before this Awake has run sees null, so callers must start
		// coroutines only after the scene has woken.
		Instance = this;
	}

	#region Alpha
	/// <summary>
	/// 알파값 변화
	/// </summary>
	/// <param name="img">이미지</param>
	/// <param name="crescendo">crescendo</param>
	/// <param name="totalTime">effects</param>
	/// <returns></returns>
	public IEnumerator AlphaChange(UISprite img, bool crescendo, float totalTime)
	{
		// Waiting one frame end first means the widget keeps its current alpha for the frame in
		// which the coroutine starts.
		yield return new WaitForEndOfFrame();
		
		// When totalTime is zero or negative the loop never runs and the alpha is left unchanged.
		float elapseTime = 0;
		while (elapseTime < totalTime)
		{
			elapseTime += Time.deltaTime;
			// Clamping to totalTime makes the last frame write exactly 1 or 0. With totalTime 0.5
			// and deltaTime 0.2, elapsed runs 0.2, 0.4, 0.6 clamped to 0.5, so the fade-in writes
			// 0.4, 0.8 and then 1.0.
			if (elapseTime >= totalTime)
				elapseTime = totalTime;

			if (crescendo == true)
			{
				img.alpha = elapseTime / totalTime;
			}
			else
			{
				// The fade-out mirrors the fade-in, running from 1 toward 0 at the same rate.
				img.alpha = 1 - (elapseTime / totalTime);
			}

			yield return new WaitForEndOfFrame();
		}
	}

	/// <summary>
	/// 최소, 최대 변화값
	/// </summary>
	/// <param name="img"></param>
	/// <param name="min"></param>
	/// <param name="max"></param>
	/// <param name="crescendo"></param>
	/// <param name="totalTime"></param>
	/// <returns></returns>
	public IEnumerator AlphaChange(UISprite img, float min, float max, bool crescendo, float totalTime)
	{
		// Same timing as the plain overload, but the alpha moves between min and max instead of
		// between 0 and 1.
		yield return new WaitForEndOfFrame();
		
		float elapseTime = 0;
		while (elapseTime < totalTime)
		{
			elapseTime += Time.deltaTime;
			if (elapseTime >= totalTime)
				elapseTime = totalTime;
			
			if (crescendo == true)
			{
				// Linear blend from min to max. With min 0.2, max 0.8 and half the time gone, the
				// alpha is 0.2 + 0.6 × 0.5 = 0.5.
				img.alpha = min + ((max - min) * (elapseTime / totalTime));
			}
			else
			{
				// Runs from max down to min. At the final clamped frame the fraction is exactly 1,
				// so the alpha lands on min.
				img.alpha = max - ((max - min) * (elapseTime / totalTime));
			}
			
			yield return new WaitForEndOfFrame();
		}
	}

	/// <summary>
	/// 최소, 최대 변화값 + 끝났을때 메소드 출력
	/// </summary>
	/// <typeparam name="T"></typeparam>
	/// <param name="img"></param>
	/// <param name="min"></param>
	/// <param name="max"></param>
	/// <param name="crescendo"></param>
	/// <param name="totalTime"></param>
	/// <param name="factorValue"></param>
	/// <param name="endMethod"></param>
	/// <param name="target"></param>
	/// <returns></returns>
	public IEnumerator AlphaChange<T>(UISprite img, float min, float max, bool crescendo, float totalTime, T factorValue, string endMethod = null, GameObject target = null)
	{
		// Same fade as the min/max overload; the only difference is the optional end message sent
		// after the fade completes.
		yield return new WaitForEndOfFrame();

		float elapseTime = 0;
		while (elapseTime < totalTime)
		{
			elapseTime += Time.deltaTime;
			if (elapseTime >= totalTime)
				elapseTime = totalTime;

			if (crescendo == true)
			{
				img.alpha = min + ((max - min) * (elapseTime / totalTime));
			}
			else
			{
				img.alpha = max - ((max - min) * (elapseTime / totalTime));
			}

			yield return new WaitForEndOfFrame();
		}

		// The message is sent only when a non-empty method name was given; otherwise the coroutine
		// ends silently after the fade.
		if (endMethod != null && endMethod.Equals(string.Empty) != true)
		{
			// 값을 넣었을 때 T값 비교
			if (factorValue.Equals(string.Empty) == true)
			{
				// This branch is taken only when factorValue is a string equal to "". For value
				// types such as int, Equals with a string is false, so the value is always passed
				// as the message argument.
				target.SendMessage(endMethod);
			}
			else
			{
				// SendMessage calls every method named endMethod on the target's components,
				// passing factorValue as the single argument.
				target.SendMessage(endMethod, factorValue);
			}
		}
	}

	/// <summary>
	/// 이미지의 알파값을 설정한 두값 사이의 값으로 변화후
	///  + 끝내면서 메소드 출력
	/// </summary>
	/// <typeparam name="T"></typeparam>
	/// <param name="tex"></param>
	/// <param name="min"></param>
	/// <param name="max"></param>
	/// <param name="crescendo"></param>
	/// <param name="totalTime"></param>
	/// <param name="factorValue"></param>
	/// <param name="endMethod"></param>
	/// <param name="target"></param>
	/// <returns></returns>
	public IEnumerator AlphaChange<T>(UITexture tex, float min, float max, bool crescendo, float totalTime, T factorValue, string endMethod = null, GameObject target = null)
	{
		// Mirrors the UISprite version step for step, but drives a texture widget's alpha.
		yield return new WaitForEndOfFrame();
		
		float elapseTime = 0;
		while (elapseTime < totalTime)
		{
			elapseTime += Time.deltaTime;
			if (elapseTime >= totalTime)
				elapseTime = totalTime;
			
			if (crescendo == true)
			{
				tex.alpha = min + ((max - min) * (elapseTime / totalTime));
			}
			else
			{
				tex.alpha = max - ((max - min) * (elapseTime / totalTime));
			}
			
			yield return new WaitForEndOfFrame();
		}
		
		if (endMethod != null && endMethod.Equals(string.Empty) != true)
		{
			// 값을 넣었을 때 T값 비교
			if (factorValue.Equals(string.Empty) == true)
			{
				target.SendMessage(endMethod);
			}
			else
			{
				target.SendMessage(endMethod, factorValue);
			}
		}
	}
	
	/// <summary>
	/// 이미지(라벨)의 알파값을 설정된 시간만큼 증감
	/// </summary>
	/// <param name="lb">이미지(라벨)</param>
	/// <param name="crescendo">알파값을 증가 : true, 감소 : false</param>
	/// <param name="totalTime">알파값을 증감할 시간</param>
	/// <returns></returns>
	public IEnumerator AlphaChange(UILabel lb, bool crescendo, float totalTime)
	{
		// Label version of the 0-to-1 fade, using the same clamped timing as the sprite overload.
		yield return new WaitForEndOfFrame();
		
		float elapseTime = 0;
		while (elapseTime < totalTime)
		{
			elapseTime += Time.deltaTime;
			if (elapseTime >= totalTime)
				elapseTime = totalTime;
			
			if (crescendo == true)
			{
				lb.alpha = elapseTime / totalTime;
			}
			else
			{
				lb.alpha = 1 - (elapseTime / totalTime);
			}
			
			yield return new WaitForEndOfFrame();
		}
	}

	/// <summary>
	/// 판넬 알파값
	/// </summary>
	/// <param name="imgPanel"></param>
	/// <param name="crescendo"></param>
	/// <param name="totalTime"></param>
	/// <returns></returns>
	public IEnumerator AlphaChange(UIPanel imgPanel, bool crescendo, float totalTime)
	{
		// Panel version of the fade. Setting a panel's alpha affects everything drawn under that
		// panel.
		yield return new WaitForEndOfFrame();
		
		float elapseTime = 0;
		while (elapseTime < totalTime)
		{
			elapseTime += Time.deltaTime;
			if (elapseTime >= totalTime)
				elapseTime = totalTime;
			
			if (crescendo == true)
			{
				imgPanel.alpha = elapseTime / totalTime;
			}
			else
			{
				imgPanel.alpha = 1 - (elapseTime / totalTime);
			}
			
			yield return new WaitForEndOfFrame();
		}
	}

	/// <summary>
	/// 알파값 변경 반복 , 1. 이미지, 2. On시간, 3. Off시간, 4. 알파값(증가 or 감소), 5. 반복여부 6. 반복 횟수(1)
	/// </summary>
	/// <param name="img"></param>
	/// <param name="onTime"></param>
	/// <param name="offTime"></param>
	/// <param name="crescendo"></param>
	/// <param name="roop"></param>
	/// <param name="cnt"></param>
	/// <returns></returns>
	public IEnumerator AlphaOnOffLoop(UISprite img, float onTime, float offTime, bool crescendo = true, bool roop = false, int cnt = 1)
	{
		// Alternates a fade-in lasting onTime with a fade-out lasting offTime. Starting with
		// crescendo false begins with a fade-out from 1.
		yield return new WaitForEndOfFrame();
		
		float elapseTime = 0;
		// nowCnt counts full cycles and halfEnd records whether one half of the current cycle has
		// finished. Together they make each count mean one fade-in plus one fade-out.
		int nowCnt = 0;
		bool halfEnd = false;
		
		// With roop true the condition never becomes false, so the blink runs until the coroutine
		// is stopped or its host object is disabled.
		while (roop == true || nowCnt < cnt)
		{
			elapseTime += Time.deltaTime;
			
			if (crescendo == true)
			{
				// This value is not clamped, so the frame that ends a phase can write slightly
				// more than 1. For example, onTime 1 and elapsed 1.05 writes 1.05.
				img.alpha = elapseTime / onTime;
				
				if (elapseTime >= onTime)
				{
					elapseTime = 0;
					crescendo = !crescendo;

					// Trace with cnt 1: the first phase switch finds halfEnd false, so nowCnt
					// stays 0 and halfEnd becomes true. The second switch increments nowCnt to 1,
					// and the loop exits.
					if (halfEnd == true)
						nowCnt++;

					halfEnd = !halfEnd;
				}
			}
			else
			{
				// Off phase runs from 1 down toward 0. Like the on phase, it is unclamped on the
				// frame where it ends.
				img.alpha = 1 - (elapseTime / offTime);
				
				if (elapseTime >= offTime)
				{
					elapseTime = 0;
					crescendo = !crescendo;

					if (halfEnd == true)
						nowCnt++;
					
					halfEnd = !halfEnd;
				}
			}
			
			yield return new WaitForEndOfFrame();
		}
	}

	/// <summary>
	/// Same on/off cycle as AlphaOnOffLoop, but the alpha never drops below minimunAlpah and peaks
	/// at 1.
	/// </summary>
	public IEnumerator AlphaMinOnOffLoop(UISprite img, float minimunAlpah, float onTime, float offTime, bool crescendo = true, bool roop = false, int cnt = 1)
	{
		yield return new WaitForEndOfFrame();
		
		float elapseTime = 0;
		int nowCnt = 0;
		bool halfEnd = false;
		
		while (roop == true || nowCnt < cnt)
		{
			elapseTime += Time.deltaTime;
			
			if (crescendo == true)
			{
				// With minimunAlpah 0.3, onTime 2 and elapsed 1, the alpha is 0.3 + 0.7 × 0.5 =
				// 0.65.
				img.alpha = minimunAlpah + ((1 - minimunAlpah) * (elapseTime / onTime));
				
				if (elapseTime >= onTime)
				{
					elapseTime = 0;
					crescendo = !crescendo;
					
					if (halfEnd == true)
						nowCnt++;
					
					halfEnd = !halfEnd;
				}
			}
			else
			{
				// Runs from 1 back down to minimunAlpah over offTime, using the reversed fraction
				// 1 − elapsed/offTime.
				img.alpha = minimunAlpah + ((1 - minimunAlpah) * (1 - (elapseTime / offTime)));
				
				if (elapseTime >= offTime)
				{
					elapseTime = 0;
					crescendo = !crescendo;
					
					if (halfEnd == true)
						nowCnt++;
					
					halfEnd = !halfEnd;
				}
			}
			
			yield return new WaitForEndOfFrame();
		}
	}

	/// <summary>
	/// Panel version of the floor-limited blink, with identical cycle counting.
	/// </summary>
	public IEnumerator AlphaMinOnOffLoop(UIPanel imgPanel, float minimunAlpah, float onTime, float offTime, bool crescendo = true, bool roop = false, int cnt = 1)
	{
		yield return new WaitForEndOfFrame();
		
		float elapseTime = 0;
		int nowCnt = 0;
		bool halfEnd = false;
		
		while (roop == true || nowCnt < cnt)
		{
			elapseTime += Time.deltaTime;
			
			if (crescendo == true)
			{
				// The panel alpha is the floor plus the remaining range scaled by the on-phase
				// fraction.
				imgPanel.alpha = minimunAlpah + ((1 - minimunAlpah) * (elapseTime / onTime));
				
				if (elapseTime >= onTime)
				{
					elapseTime = 0;
					crescendo = !crescendo;
					
					if (halfEnd == true)
						nowCnt++;
					
					halfEnd = !halfEnd;
				}
			}
			else
			{
				imgPanel.alpha = minimunAlpah + ((1 - minimunAlpah) * (1 - (elapseTime / offTime)));
				
				if (elapseTime >= offTime)
				{
					elapseTime = 0;
					crescendo = !crescendo;
					
					if (halfEnd == true)
						nowCnt++;
					
					halfEnd = !halfEnd;
				}
			}
			
			yield return new WaitForEndOfFrame();
		}
	}

	
	/// <summary>
	/// 알파값 변경 반복
	/// </summary>
	/// <param name="img"></param>
	/// <param name="onTime"></param>
	/// <param name="offTime"></param>
	/// <param name="crescendo"></param>
	/// <param name="roop"></param>
	/// <param name="cnt"></param>
	/// <returns></returns>
	public IEnumerator AlphaMinOnOffLoop(UILabel img, float minimunAlpah, float onTime, float offTime, bool crescendo = true, bool roop = false, int cnt = 1)
	{
		// Label version of the floor-limited blink, with identical cycle counting.
		yield return new WaitForEndOfFrame();
		
		float elapseTime = 0;
		int nowCnt = 0;
		bool halfEnd = false;
		
		while (roop == true || nowCnt < cnt)
		{
			elapseTime += Time.deltaTime;
			
			if (crescendo == true)
			{
				img.alpha = minimunAlpah + ((1 - minimunAlpah) * (elapseTime / onTime));
				
				if (elapseTime >= onTime)
				{
					elapseTime = 0;
					crescendo = !crescendo;

					if (halfEnd == true)
						nowCnt++;
					
					halfEnd = !halfEnd;
				}
			}
			else
			{
				img.alpha = minimunAlpah + ((1 - minimunAlpah) * (1 - (elapseTime / offTime)));
				
				if (elapseTime >= offTime)
				{
					elapseTime = 0;
					crescendo = !crescendo;
					
					if (halfEnd == true)
						nowCnt++;
					
					halfEnd = !halfEnd;
				}
			}
			
			yield return new WaitForEndOfFrame();
		}
	}

	// 글자 RGB 색상값 변경
	public IEnumerator ColorRGBChangeLoop(UILabel pLabel, float startR, float endR, float startG, float endG, float startB, float endB, bool ChangeR, bool ChangeG, bool ChangeB, float onTime, float offTime, bool roop = false, int cnt = 1)
	{
		// Channels are passed in 0–255 units and divided by 255 before use. The label swings from
		// the start color to the end color over onTime, then back over offTime.
		yield return new WaitForEndOfFrame();
		
		float	elapseTime = 0;
		int		nowCnt = 0;
		bool	halfEnd = false;
		bool	crescendo = true;

		Color startColor = new Color(startR / 255.0f, startG / 255.0f, startB / 255.0f);

		// Each channel starts at its start value. A channel whose Change flag is false is never
		// recomputed, so it keeps the start value for the whole run.
		float tmpR, tmpG, tmpB;
		tmpR = startR / 255.0f;
		tmpG = startG / 255.0f;
		tmpB = startB / 255.0f;



		while (roop == true || nowCnt < cnt)
		{
			elapseTime += Time.deltaTime;
			
			if (crescendo == true)
			{
				// With startR 255, endR 0, onTime 1 and elapsed 0.25, red is (255 − 63.75) / 255 =
				// 0.75.
				if (ChangeR == true) tmpR = (startR + ((endR - startR) * (elapseTime / onTime))) / 255.0f;
				if (ChangeG == true) tmpG = (startG + ((endG - startG) * (elapseTime / onTime))) / 255.0f;
				if (ChangeB == true) tmpB = (startB + ((endB - startB) * (elapseTime / onTime))) / 255.0f;

				// The three-argument Color constructor sets alpha to 1, so this also resets the
				// label's alpha every frame.
				pLabel.color = new Color(tmpR, tmpG, tmpB);
				
				if (elapseTime >= onTime)
				{
					elapseTime = 0;
					crescendo = !crescendo;
					
					if (halfEnd == true)
						nowCnt++;
					
					halfEnd = !halfEnd;
				}
			}
			else
			{
				// The return trip interpolates from the end value back to the start value over
				// offTime.
				if (ChangeR == true) tmpR = (endR + ((startR - endR) * (elapseTime / offTime))) / 255.0f;
				if (ChangeG == true) tmpG = (endG + ((startG - endG) * (elapseTime / offTime))) / 255.0f;
				if (ChangeB == true) tmpB = (endB + ((startB - endB) * (elapseTime / offTime))) / 255.0f;

				pLabel.color = new Color(tmpR, tmpG, tmpB);
				
				if (elapseTime >= offTime)
				{
					elapseTime = 0;
					crescendo = !crescendo;
					
					if (halfEnd == true)
						nowCnt++;
					
					halfEnd = !halfEnd;
				}
			}
			
			yield return new WaitForEndOfFrame();
		}
	}

	// 글자 RGB 깜빡임 루프
	public IEnumerator ColorRGBBlinkLoop(UILabel pLabel, Color startColor, Color endColor, float onTime, float offTime, bool roop = false, int cnt = 1)
	{
		// No interpolation happens here. The label holds endColor for onTime, then startColor for
		// offTime, and each pair counts one cycle.
		yield return new WaitForEndOfFrame();
		
		float	elapseTime = 0;
		int		nowCnt = 0;
		bool	halfEnd = false;
		bool	crescendo = true;
		
		while (roop == true || nowCnt < cnt)
		{
			elapseTime += Time.deltaTime;
			
			if (crescendo == true)
			{
				pLabel.color = endColor;
				
				if (elapseTime >= onTime)
				{
					elapseTime = 0;
					crescendo = !crescendo;
					
					if (halfEnd == true)
						nowCnt++;
					
					halfEnd = !halfEnd;
				}
			}
			else
			{
				// With a finite cnt the loop exits right after an off phase finishes, so the label
				// is left showing startColor.
				pLabel.color = startColor;
				
				if (elapseTime >= offTime)
				{
					elapseTime = 0;
					crescendo = !crescendo;
					
					if (halfEnd == true)
						nowCnt++;
					
					halfEnd = !halfEnd;
				}
			}
			
			yield return new WaitForEndOfFrame();
		}
	}
	#endregion

	#region POSITION
	/// <summary>
	/// 일정시간동안 아래로 이동
	/// </summary>
	/// <param name="img">이미지</param>
	/// <param name="downHeight">내려갈 높이</param>
	/// <param name="totalTime">내려가는 시간</param>
	/// <param name="init">위 치 초기화 여부</param>
	/// <param name="initTimer">위 치 초기화 시간</param>
	/// <returns></returns>
	public IEnumerator DownMove(UISprite img, float downHeight, float totalTime, bool init = true, float initTimer = 5.0f)
	{
		// The starting local position is captured after the first frame end, and both the move and
		// the later reset are measured from it.
		yield return new WaitForEndOfFrame();
		
		float elapseTime = 0;
		
		Vector3 downVctor = new Vector3(0, downHeight, 0);
		Vector3 tempVctor = img.transform.localPosition;
		
		while (elapseTime < totalTime)
		{
			elapseTime += Time.deltaTime;
			if (elapseTime >= totalTime)
				elapseTime = totalTime;
			
			// With downHeight 100 and half the time gone, the sprite sits 50 units below its
			// captured start on local Y. A negative downHeight moves it up instead.
			img.transform.localPosition = tempVctor - (downVctor * elapseTime / totalTime);
			
			yield return new WaitForEndOfFrame();
		}
		
		// After the move, the sprite waits initTimer seconds and then snaps back to the captured
		// start. Any position change made by other code during the wait is overwritten.
		if (init == true)
		{
			elapseTime = 0;
			while (elapseTime < initTimer)
			{
				elapseTime += Time.deltaTime;
				
				yield return new WaitForEndOfFrame();
			}
			img.transform.localPosition = tempVctor;
		}
	}

	/// <summary>
	/// 내가 정한 길이로 아래로
	/// </summary>
	/// <param name="imgPanel"></param>
	/// <param name="downHeight"></param>
	/// <param name="totalTime"></param>
	/// <param name="init"></param>
	/// <param name="initTimer"></param>
	/// <returns></returns>
	public IEnumerator DownMove(UIPanel imgPanel, float downHeight, float totalTime, bool init = true, float initTimer = 5.0f)
	{
		// Panel version of DownMove, with the same capture, move and delayed snap back.
		yield return new WaitForEndOfFrame();
		
		float elapseTime = 0;
		
		Vector3 downVctor = new Vector3(0, downHeight, 0);
		Vector3 tempVctor = imgPanel.transform.localPosition;
		
		while (elapseTime < totalTime)
		{
			elapseTime += Time.deltaTime;
			if (elapseTime >= totalTime)
				elapseTime = totalTime;
			
			imgPanel.transform.localPosition = tempVctor - (downVctor * elapseTime / totalTime);
			
			yield return new WaitForEndOfFrame();
		}
		
		if (init == true)
		{
			elapseTime = 0;
			while (elapseTime < initTimer)
			{
				elapseTime += Time.deltaTime;
				
				yield return new WaitForEndOfFrame();
			}
			imgPanel.transform.localPosition = tempVctor;
		}
	}

	/// <summary>
	/// 앞으로 뒤로, 목표지점 (핑퐁왕복)
	/// </summary>
	/// <typeparam name="T"></typeparam>
	/// <param name="img"></param>
	/// <param name="startPos"></param>
	/// <param name="EndPos"></param>
	/// <param name="goTime"></param>
	/// <param name="backTime"></param>
	/// <param name="factorValue"></param>
	/// <param name="cnt"></param>
	/// <param name="endMethod"></param>
	/// <param name="target"></param>
	/// <returns></returns>
	public IEnumerator PingPongMove<T>(UISprite img, Vector3 startPos, Vector3 EndPos, float goTime, float backTime, T factorValue, int cnt = 1, string endMethod = null, GameObject target = null)
	{
		// Each cycle moves from startPos to EndPos over goTime, then back over backTime. nowCnt
		// rises only after the return leg finishes.
		yield return new WaitForEndOfFrame();
		
		float elapseTime = 0;
		int nowCnt = 0;
		bool going = true;
		
		while (nowCnt < cnt)
		{
			elapseTime += Time.deltaTime;
			
			if (going == true)
			{
				// Not clamped, so the frame that ends the go leg can pass EndPos slightly. For
				// example, goTime 1 and elapsed 1.02 is 2% beyond it.
				img.transform.localPosition = startPos + ((EndPos - startPos) * elapseTime / goTime);
				if (elapseTime >= goTime)
				{
					elapseTime = 0;
					going = !going;
				}
			}
			else
			{
				img.transform.localPosition = EndPos + ((startPos - EndPos) * elapseTime / backTime);
				if (elapseTime >= backTime)
				{
					elapseTime = 0;
					going = !going;
					nowCnt++;
				}
			}
			
			yield return new WaitForEndOfFrame();
		}

		img.transform.localPosition = EndPos;

		// The end message is sent only after every counted cycle has finished.
		if (endMethod != null && endMethod.Equals(string.Empty) != true)
		{
			// 값을 넣었을 때 T값 비교
			if (factorValue.Equals(string.Empty) == true)
			{
				target.SendMessage(endMethod);
			}
			else
			{
				target.SendMessage(endMethod, factorValue);
			}
		}
	}

	// 핑퐁왕복 + roop
	public IEnumerator PingPongMove<T>(UISprite img, Vector3 startPos, Vector3 EndPos, float goTime, float backTime, T factorValue, bool roop, int cnt = 1, string endMethod = null, GameObject target = null)
	{
		// Differs from the previous overload only by the roop flag. With roop true the loop never
		// exits, so the end message is never sent.
		yield return new WaitForEndOfFrame();
		
		float elapseTime = 0;
		int nowCnt = 0;
		bool going = true;
		
		while (roop == true || nowCnt < cnt)
		{
			elapseTime += Time.deltaTime;
			
			if (going == true)
			{
				img.transform.localPosition = startPos + ((EndPos - startPos) * elapseTime / goTime);
				if (elapseTime >= goTime)
				{
					elapseTime = 0;
					going = !going;
				}
			}
			else
			{
				img.transform.localPosition = EndPos + ((startPos - EndPos) * elapseTime / backTime);
				if (elapseTime >= backTime)
				{
					elapseTime = 0;
					going = !going;
					nowCnt++;
				}
			}
			
			yield return new WaitForEndOfFrame();
		}

		img.transform.localPosition = EndPos;

		if (endMethod != null && endMethod.Equals(string.Empty) != true)
		{
			// 값을 넣었을 때 T값 비교
			if (factorValue.Equals(string.Empty) == true)
			{
				target.SendMessage(endMethod);
			}
			else
			{
				target.SendMessage(endMethod, factorValue);
			}
		}
	}


	/// <summary>
	/// 일정시간동안 아래로 이동
	/// </summary>
	/// <param name="img">이미지</param>
	/// <param name="downHeight">내려갈 높이</param>
	/// <param name="totalTime">내려가는 시간</param>
	/// <param name="endMethod">끝났을대 실행</param>
	/// <returns></returns>
	public IEnumerator DownMoveEndMethod<T>(UISprite img, float downHeight, float totalTime, T factorValue, string endMethod = null, GameObject target = null)
	{
		// Same move as DownMove without the reset, followed by the optional end message. The
		// sprite stays at its lowered position.
		yield return new WaitForEndOfFrame();
		
		float elapseTime = 0;
		
		Vector3 downVctor = new Vector3(0, downHeight, 0);
		Vector3 tempVctor = img.transform.localPosition;
		
		while (elapseTime < totalTime)
		{
			elapseTime += Time.deltaTime;
			if (elapseTime >= totalTime)
				elapseTime = totalTime;
			
			img.transform.localPosition = tempVctor - (downVctor * elapseTime / totalTime);
			
			yield return new WaitForEndOfFrame();
		}

		if (endMethod != null && endMethod.Equals(string.Empty) != true)
		{
			// 값을 넣었을 때 T값 비교
			if (factorValue.Equals(string.Empty) == true)
			{
				target.SendMessage(endMethod);
			}
			else
			{
				target.SendMessage(endMethod, factorValue);
			}
		}
	}

	/// <summary>
	/// Drops the sprite from rainHeight above its captured position down onto that position,
	/// optionally hiding it on landing and then sending the end message.
	/// </summary>
	public IEnumerator RainDownMove<T>(UISprite img, float rainHeight, float totalTime, T factorValue, bool endOff = false, string endMethod = null, GameObject target = null)
	{
		yield return new WaitForEndOfFrame();
		
		float elapseTime = 0;
		
		Vector3 downVctor = new Vector3(0, rainHeight, 0);
		Vector3 tempVctor = img.transform.localPosition;

		// Activating the object before the loop makes it visible for the whole fall, even if it
		// started inactive.
		img.gameObject.SetActive(true);

		while (elapseTime < totalTime)
		{
			elapseTime += Time.deltaTime;
			if (elapseTime >= totalTime)
				elapseTime = totalTime;
			
			// The offset shrinks from the full height to zero. With rainHeight 200, totalTime 1
			// and elapsed 0.25, the sprite is 150 units above its rest position.
			img.transform.localPosition = tempVctor + (downVctor * (1 - elapseTime / totalTime));
			
			yield return new WaitForEndOfFrame();
		}

		// Hiding happens before the end message, so the message receiver already sees the sprite
		// inactive.
		if (endOff == true)
		{
			img.gameObject.SetActive(false);
		}

		if (endMethod != null && endMethod.Equals(string.Empty) != true)
		{
			// 값을 넣었을 때 T값 비교
			if (factorValue.Equals(string.Empty) == true)
			{
				target.SendMessage(endMethod);
			}
			else
			{
				target.SendMessage(endMethod, factorValue);
			}
		}
	}

	/// <summary>
	/// 앵커 스프라이트 움직임
	/// </summary>
	/// <typeparam name="T"></typeparam>
	/// <param name="spr"></param>
	/// <param name="time"></param>
	/// <param name="startPos"></param>
	/// <param name="EndPos"></param>
	/// <param name="factorValue"></param>
	/// <param name="endMethod"></param>
	/// <param name="target"></param>
	/// <returns></returns>
	public IEnumerator AnchorsSprMove<T>(UISprite spr, float time, Vector4 startPos, Vector4 EndPos, T factorValue, string endMethod = null, GameObject target = null)
	{
		// Waits on scaled time instead of a frame end; the coroutine resumes no earlier than a
		// later frame.
		yield return new WaitForSeconds(0.0001f);
		float elapseTime = 0;
		
		while (elapseTime < time)
		{
			elapseTime += Time.deltaTime;
			
			if (elapseTime >= time)
				elapseTime = time;
			
			// Vector4 components map x to left, y to right, z to bottom and w to top absolute
			// anchor offsets. The int cast truncates toward zero, so 3.7 becomes 3 and −3.7
			// becomes −3.
			spr.leftAnchor.absolute = (int)(startPos.x + (EndPos.x - startPos.x) * (elapseTime / time));
			spr.rightAnchor.absolute = (int)(startPos.y + (EndPos.y - startPos.y) * (elapseTime / time));
			spr.bottomAnchor.absolute = (int)(startPos.z + (EndPos.z  - startPos.z) * (elapseTime / time));
			spr.topAnchor.absolute = (int)(startPos.w + (EndPos.w  - startPos.w) * (elapseTime / time));
			
			yield return new WaitForEndOfFrame();
		}
		
		if (endMethod != null && endMethod.Equals(string.Empty) != true)
		{
			// 값을 넣었을 때 T값 비교
			if (factorValue.Equals(string.Empty) == true)
			{
				target.SendMessage(endMethod);
			}
			else
			{
				target.SendMessage(endMethod, factorValue);
			}
		}
	}

	/// <summary>
	/// Same anchor interpolation as AnchorsSprMove, accepted for any widget type.
	/// </summary>
	public IEnumerator AnchorsWidgetMove<T>(UIWidget widget, float time, Vector4 startPos, Vector4 EndPos, T factorValue, string endMethod = null, GameObject target = null)
	{
		yield return new WaitForSeconds(0.0001f);
		float elapseTime = 0;
		
		while (elapseTime < time)
		{
			elapseTime += Time.deltaTime;
			
			if (elapseTime >= time)
				elapseTime = time;
			
			widget.leftAnchor.absolute = (int)(startPos.x + (EndPos.x - startPos.x) * (elapseTime / time));
			widget.rightAnchor.absolute = (int)(startPos.y + (EndPos.y - startPos.y) * (elapseTime / time));
			widget.bottomAnchor.absolute = (int)(startPos.z + (EndPos.z  - startPos.z) * (elapseTime / time));
			widget.topAnchor.absolute = (int)(startPos.w + (EndPos.w  - startPos.w) * (elapseTime / time));
			
			yield return new WaitForEndOfFrame();
		}
		
		if (endMethod != null && endMethod.Equals(string.Empty) != true)
		{
			// 값을 넣었을 때 T값 비교
			if (factorValue.Equals(string.Empty) == true)
			{
				target.SendMessage(endMethod);
			}
			else
			{
				target.SendMessage(endMethod, factorValue);
			}
		}
	}

	// 오브젝트 로컬좌표 값 변경
	public IEnumerator ObjMoveNormal<T>(GameObject go, float time, Vector3 startPos, Vector3 EndPos, T factorValue, string endMethod = null, GameObject target = null)
	{
		// Linear move in local space from startPos to EndPos. The clamped last frame lands exactly
		// on EndPos.
		yield return new WaitForSeconds(0.0001f);
		float elapseTime = 0;
		
		while (elapseTime < time)
		{
			elapseTime += Time.deltaTime;
			
			if (elapseTime >= time)
				elapseTime = time;
			
			go.transform.localPosition = startPos + (EndPos - startPos) * (elapseTime / time);
			
			yield return new WaitForEndOfFrame();
		}
		
		if (endMethod != null && endMethod.Equals(string.Empty) != true)
		{
			// 값을 넣었을 때 T값 비교
			if (factorValue.Equals(string.Empty) == true)
			{
				target.SendMessage(endMethod);
			}
			else
			{
				target.SendMessage(endMethod, factorValue);
			}
		}
	}

	// 오브젝트 전체좌표 값 변경
	public IEnumerator ObjGlobalMoveNormal<T>(GameObject go, float time, Vector3 startPos, Vector3 EndPos, T factorValue, string endMethod = null, GameObject target = null)
	{
		// World-space version of ObjMoveNormal. Both start and end points are world coordinates.
		yield return new WaitForSeconds(0.0001f);
		float elapseTime = 0;
		
		while (elapseTime < time)
		{
			// A destroyed GameObject compares equal to null, so the routine stops quietly and
			// sends no end message if its object is destroyed mid-move.
			if (go == null)
				yield break;
			
			elapseTime += Time.deltaTime;
			
			if (elapseTime >= time)
				elapseTime = time;
			
			go.transform.position = startPos + (EndPos - startPos) * (elapseTime / time);
			
			yield return new WaitForEndOfFrame();
		}
		
		if (endMethod != null && endMethod.Equals(string.Empty) != true)
		{
			// 값을 넣었을 때 T값 비교
			if (factorValue.Equals(string.Empty) == true)
			{
				target.SendMessage(endMethod);
			}
			else
			{
				target.SendMessage(endMethod, factorValue);
			}
		}
	}

    // 오브젝트 로컬좌표 값 변경 - 가속 X
	public IEnumerator ObjMove<T>(GameObject go, float time, Vector3 startPos, Vector3 EndPos, T factorValue, string endMethod = null, GameObject target = null)
	{
		// The move blends a linear fraction with one that runs at double speed and is capped at 1.
		// Most of the distance is covered early and the rest more slowly.
		yield return new WaitForSeconds(0.0001f);
		float elapseTime = 0;
		float temp = 0.0f;
		
		while (elapseTime < time)
		{
			elapseTime += Time.deltaTime;
			// temp advances twice as fast as elapseTime and is capped at time, so it reaches its
			// cap halfway through.
			temp += (Time.deltaTime * 2);
			if(temp >= time) temp = time;
			
			if (elapseTime >= time)
				elapseTime = time;
			
			// Trace with time 1: at elapsed 0.25 the fraction is 0.125 + 0.25 = 0.375; at 0.5 it
			// is 0.25 + 0.5 = 0.75; at 1 it is 0.5 + 0.5 = 1, ending on EndPos.
			go.transform.localPosition = startPos + (EndPos - startPos) * ((elapseTime / time)/2 + (temp / time)/2);
			
			yield return new WaitForEndOfFrame();
		}
		
		if (endMethod != null && endMethod.Equals(string.Empty) != true)
		{
			// 값을 넣었을 때 T값 비교
			if (factorValue.Equals(string.Empty) == true)
			{
				target.SendMessage(endMethod);
			}
			else
			{
				target.SendMessage(endMethod, factorValue);
			}
		}
	}

	// The same move with no end call (Player_02 calls it so).
	public IEnumerator ObjGlobalMove<T>(GameObject go, float time, Vector3 startPos, Vector3 EndPos)
	{
		// A four-argument call binds to this overload rather than to one with omitted optional
		// parameters. T cannot be inferred from these arguments, so callers must name it. With no
		// endMethod, no message is ever sent.
		return ObjGlobalMove<T>(go, time, startPos, EndPos, default(T));
	}

    // 오브젝트 전체좌표 값 변경 - 가속 X
	public IEnumerator ObjGlobalMove<T>(GameObject go, float time, Vector3 startPos, Vector3 EndPos, T factorValue, string endMethod = null, GameObject target = null)
	{
		// World-space counterpart of ObjMove, using the same fast-then-slow blend of linear and
		// double-speed fractions.
		yield return new WaitForSeconds(0.0001f);
		float elapseTime = 0;
		float temp = 0.0f;
		
		while (elapseTime < time)
		{
			elapseTime += Time.deltaTime;
			temp += (Time.deltaTime * 2);
			if(temp >= time) temp = time;
			
			if (elapseTime >= time)
				elapseTime = time;
			
			go.transform.position = startPos + (EndPos - startPos) * ((elapseTime / time)/2 + (temp / time)/2);
			
			yield return new WaitForEndOfFrame();
		}
		
		if (endMethod != null && endMethod.Equals(string.Empty) != true)
		{
			// 값을 넣었을 때 T값 비교
			if (factorValue.Equals(string.Empty) == true)
			{
				target.SendMessage(endMethod);
			}
			else
			{
				target.SendMessage(endMethod, factorValue);
			}
		}
	}
	#endregion


	#region SCALE
	/// <summary>
	/// 사이즈 변경
	/// </summary>
	/// <param name="img"></param>
	/// <param name="crescendo"></param>
	/// <param name="minScale"></param>
	/// <param name="maxScale"></param>
	/// <param name="totalTime"></param>
	/// <returns></returns>
	public IEnumerator ScaleChange<T>(UISprite img, bool crescendo, float minScale, float maxScale, float totalTime, T factorValue, string endMethod = null, GameObject target = null)
	{
		// Scales X and Y together and keeps the current Z. With min 0.5, max 1.5 and half the time
		// gone, both X and Y become 1.0.
		yield return new WaitForEndOfFrame();
		
		float elapseTime = 0;
		while (elapseTime < totalTime)
		{
			elapseTime += Time.deltaTime;
			if (elapseTime >= totalTime)
				elapseTime = totalTime;
			
			if (crescendo == true)
			{
				img.transform.localScale = new Vector3(minScale + ((maxScale - minScale) * (elapseTime / totalTime)), minScale + ((maxScale - minScale) * (elapseTime / totalTime)), img.transform.localScale.z);
			}
			else
			{
				img.transform.localScale = new Vector3(maxScale - ((maxScale - minScale) * (elapseTime / totalTime)), maxScale - ((maxScale - minScale) * (elapseTime / totalTime)), img.transform.localScale.z);
			}
			
			yield return new WaitForEndOfFrame();
		}

		if (endMethod != null && endMethod.Equals(string.Empty) != true)
		{
			// 값을 넣었을 때 T값 비교
			if (factorValue.Equals(string.Empty) == true)
			{
				target.SendMessage(endMethod);
			}
			else
			{
				target.SendMessage(endMethod, factorValue);
			}
		}
	}

	// 스케일 변경 (증폭 or 감소) + endMethod
	public IEnumerator ScaleChange<T>(UISprite img, bool crescendo, float minScale, float maxScale, float totalTime, bool bChangeX, bool bChangeY, bool bChangeZ, T factorValue, string endMethod = null, GameObject target = null)
	{
		// The bool axis flags set this overload apart from the previous one. Flagged axes are
		// interpolated, and unflagged axes keep the scale read after the first frame end.
		yield return new WaitForEndOfFrame();

		float elapseTime = 0;
		// These are captured after the first frame end, so scale changes made by other code during
		// the run are overwritten on every axis.
		float xValue = img.transform.localScale.x;
		float yValue = img.transform.localScale.y;
		float zValue = img.transform.localScale.z;

		while (elapseTime < totalTime)
		{
			elapseTime += Time.deltaTime;
			if (elapseTime >= totalTime)
				elapseTime = totalTime;

			if (crescendo == true)
			{
				if (bChangeX == true) xValue = minScale + ((maxScale - minScale) * (elapseTime / totalTime));
				if (bChangeY == true) yValue = minScale + ((maxScale - minScale) * (elapseTime / totalTime));
				if (bChangeZ == true) zValue = minScale + ((maxScale - minScale) * (elapseTime / totalTime));
			}
			else
			{
				if (bChangeX == true) xValue = maxScale - ((maxScale - minScale) * (elapseTime / totalTime));
				if (bChangeY == true) yValue = maxScale - ((maxScale - minScale) * (elapseTime / totalTime));
				if (bChangeZ == true) zValue = maxScale - ((maxScale - minScale) * (elapseTime / totalTime));
			}

			img.transform.localScale = new Vector3(xValue, yValue, zValue);
			
			yield return new WaitForEndOfFrame();
		}

		if (endMethod != null && endMethod.Equals(string.Empty) != true)
		{
			// 값을 넣었을 때 T값 비교
			if (factorValue.Equals(string.Empty) == true)
			{
				target.SendMessage(endMethod);
			}
			else
			{
				target.SendMessage(endMethod, factorValue);
			}
		}
	}

	/// <summary>
	/// Y값 변화후 핑퐁 루프
	/// </summary>
	/// <param name="img"></param>
	/// <param name="minimumY"></param>
	/// <param name="onTime"></param>
	/// <param name="offTime"></param>
	/// <param name="crescendo"></param>
	/// <param name="roop"></param>
	/// <param name="cnt"></param>
	/// <returns></returns>
	public IEnumerator ScaleYChangePingPongLoop(UISprite img, float minimumY, float onTime, float offTime, bool crescendo = true, bool roop = false, int cnt = 1)
	{
		// Pulses the Y scale between minimumY and 1, cycling like the alpha loops. X and Z are
		// re-read each frame, so other changes to them survive.
		yield return new WaitForEndOfFrame();
		
		float elapseTime = 0;
		int nowCnt = 0;
		bool halfEnd = false;
		
		while (roop == true || nowCnt < cnt)
		{
			elapseTime += Time.deltaTime;
			
			if (crescendo == true)
			{
				// Grows Y from minimumY to 1 over onTime. It is unclamped on the frame where the
				// phase ends.
				img.transform.localScale = new Vector3(img.transform.localScale.x, minimumY + ((1 - minimumY) * (elapseTime / onTime)), img.transform.localScale.z);

				if (elapseTime >= onTime)
				{
					elapseTime = 0;
					crescendo = !crescendo;
					
					if (halfEnd == true)
						nowCnt++;
					
					halfEnd = !halfEnd;
				}
			}
			else
			{
				img.transform.localScale = new Vector3(img.transform.localScale.x, minimumY + ((1 - minimumY) * (1 - (elapseTime / offTime))), img.transform.localScale.z);
				
				if (elapseTime >= offTime)
				{
					elapseTime = 0;
					crescendo = !crescendo;
					
					if (halfEnd == true)
						nowCnt++;
					
					halfEnd = !halfEnd;
				}
			}
			
			yield return new WaitForEndOfFrame();
		}
	}

	/// <summary>
	/// XY값 변경 핑퐁 루프
	/// </summary>
	/// <param name="img"></param>
	/// <param name="minimumXY"></param>
	/// <param name="onTime"></param>
	/// <param name="offTime"></param>
	/// <param name="crescendo"></param>
	/// <param name="roop"></param>
	/// <param name="cnt"></param>
	/// <returns></returns>
	public IEnumerator ScaleXYChangePingPongLoop(UISprite img, float minimumXY, float maximumXY, float onTime, float offTime, bool crescendo = true, bool roop = false, int cnt = 1)
	{
		// Pulses X and Y together between minimumXY and maximumXY, counting cycles the same way as
		// the alpha loops.
		yield return new WaitForEndOfFrame();
		
		float elapseTime = 0;
		int nowCnt = 0;
		bool halfEnd = false;
		
		while (roop == true || nowCnt < cnt)
		{
			elapseTime += Time.deltaTime;
			
			if (crescendo == true)
			{
				img.transform.localScale = new Vector3(minimumXY + ((maximumXY - minimumXY) * (elapseTime / onTime)), minimumXY + ((maximumXY - minimumXY) * (elapseTime / onTime)), img.transform.localScale.z);
				
				if (elapseTime >= onTime)
				{
					elapseTime = 0;
					crescendo = !crescendo;
					
					if (halfEnd == true)
						nowCnt++;
					
					halfEnd = !halfEnd;
				}
			}
			else
			{
				// With min 0.8, max 1.2, offTime 1 and elapsed 0.25, the scale is 0.8 + 0.4 × 0.75
				// = 1.1.
				img.transform.localScale = new Vector3(minimumXY + ((maximumXY - minimumXY) * (1 - (elapseTime / offTime))), minimumXY + ((maximumXY - minimumXY) * (1 - (elapseTime / offTime))), img.transform.localScale.z);
				
				if (elapseTime >= offTime)
				{
					elapseTime = 0;
					crescendo = !crescendo;
					
					if (halfEnd == true)
						nowCnt++;
					
					halfEnd = !halfEnd;
				}
			}
			
			yield return new WaitForEndOfFrame();
		}
	}
	#endregion
	#region ANGLE
	/// <summary>
	/// 특정 수치만큼만 로테이션 변경
	/// </summary>
	/// <typeparam name="T"></typeparam>
	/// <param name="img"></param>
	/// <param name="clockwise"></param>
	/// <param name="moveValue"></param>
	/// <param name="totalTime"></param>
	/// <param name="factorValue"></param>
	/// <param name="endMethod"></param>
	/// <param name="target"></param>
	/// <returns></returns>
	public IEnumerator RotateZAddRotate<T>(UISprite img, bool clockwise, float moveValue, float totalTime, T factorValue, string endMethod = null, GameObject target = null)
	{
		// Turns the sprite by moveValue degrees relative to its Z angle at start. Each frame also
		// writes X and Y rotation as 0.
		yield return new WaitForEndOfFrame();
		float elapseTime = 0; 
		
		float startRotate = img.transform.localEulerAngles.z;
		
		while (elapseTime < totalTime)
		{
			elapseTime += Time.deltaTime;
			if (elapseTime >= totalTime)
				elapseTime = totalTime;

			// Here clockwise false adds to Z. With a start of 30, moveValue 90 and half the time
			// gone, Z becomes 75; with clockwise true it becomes −15.
			if(clockwise == false)
			{
				img.transform.localEulerAngles = new Vector3(0, 0, startRotate + (moveValue * (elapseTime / totalTime)));
			}
			else
			{
				img.transform.localEulerAngles = new Vector3(0, 0, startRotate - (moveValue * (elapseTime / totalTime)));
			}
			
			yield return new WaitForEndOfFrame();
		}
		
		if (endMethod != null && endMethod.Equals(string.Empty) != true)
		{
			// 값을 넣었을 때 T값 비교
			if (factorValue.Equals(string.Empty) == true)
			{
				target.SendMessage(endMethod);
			}
			else
			{
				target.SendMessage(endMethod, factorValue);
			}
		}
	}

	// The same turn with no end call (Player_02 calls it so).
	public IEnumerator RotateZChange(UISprite img, bool clockwise, float startRotate, float endRotate, float totalTime)
	{
		// Fixes T to string with a null factorValue and no endMethod, so the end block of the
		// generic overload is skipped. A five-argument call without type arguments resolves to
		// this method.
		return RotateZChange<string>(img, clockwise, startRotate, endRotate, totalTime, null);
	}

	public IEnumerator RotateZChange<T>(UISprite img, bool clockwise, float startRotate, float endRotate, float totalTime, T factorValue, string endMethod = null, GameObject target = null)
	{
		yield return new WaitForEndOfFrame();
		float elapseTime = 0; 

		// Only the size of the turn is kept: the absolute difference, reduced modulo 360 when
		// above 360. Start 10 and end 400 give 30, while a difference of exactly 360 stays 360.
		float angleValue = endRotate - startRotate;

		if (angleValue < 0)
			angleValue *= -1;

		if (angleValue > 360)
			angleValue %= 360;

		
		while (elapseTime < totalTime)
		{
			elapseTime += Time.deltaTime;
			if (elapseTime >= totalTime)
				elapseTime = totalTime;
			
			// Direction comes from the flag, not from the sign of the difference, and here
			// clockwise true adds to Z. That is the opposite sign of RotateZAddRotate. For start 0
			// and end 90 at half time, the result is 45 or −45.
			if(clockwise == true)
			{
				img.transform.localEulerAngles = new Vector3(0, 0, startRotate + (angleValue * (elapseTime / totalTime)));
			}
			else
			{
				img.transform.localEulerAngles = new Vector3(0, 0, startRotate - (angleValue * (elapseTime / totalTime)));
			}
			
			yield return new WaitForEndOfFrame();
		}
		
		if (endMethod != null && endMethod.Equals(string.Empty) != true)
		{
			// 값을 넣었을 때 T값 비교
			if (factorValue.Equals(string.Empty) == true)
			{
				target.SendMessage(endMethod);
			}
			else
			{
				target.SendMessage(endMethod, factorValue);
			}
		}
	}

	/// <summary>
	/// Angle 계속 변경
	/// </summary>
	/// <param name="img"></param>
	/// <param name="speed"></param>
	/// <param name="clockwise"></param>
	/// <returns></returns>
	public IEnumerator RotateZRoop(UISprite img, float speed = 1.0f, bool clockwise = true)
	{
		// Spins forever at speed degrees per second until stopped, preserving the X and Y angles.
		yield return new WaitForEndOfFrame();
		
		float elapseTime = 0;
		
		while (true)
		{
			// Clockwise subtracts from Z each frame. The value written is re-read from the
			// transform, so it keeps accumulating across frames.
			if (clockwise == true)
				img.transform.localEulerAngles = new Vector3(img.transform.localEulerAngles.x, img.transform.localEulerAngles.y, img.transform.localEulerAngles.z - (Time.deltaTime * speed));
			else
				img.transform.localEulerAngles = new Vector3(img.transform.localEulerAngles.x, img.transform.localEulerAngles.y, img.transform.localEulerAngles.z + (Time.deltaTime * speed));
			
			yield return new WaitForEndOfFrame();
		}
	}

	/// <summary>
	/// 각도 변화를 주는 idle
	/// </summary>
	/// <param name="img"></param>
	/// <param name="effTime"></param>
	/// <param name="idleAngle"></param>
	/// <param name="roop"></param>
	/// <param name="speed"></param>
	/// <returns></returns>
	public IEnumerator RotateZIdling(UISprite img, float effTime, float idleAngle, bool roop = false, float speed = 1.0f)
	{
		// Swings the Z angle back and forth at speed degrees per second until effTime passes, or
		// indefinitely when roop is true.
		yield return new WaitForEndOfFrame();
		
		float elapseTime = 0;
		bool clockwise = true;

		// moveZ tracks rotation since the last turn. It resets at each turn, so the sprite
		// oscillates between its start angle and start minus idleAngle.
		float moveZ = 0;
		while (roop == true || effTime > elapseTime)
		{
			elapseTime += Time.deltaTime;
			
			if (clockwise == true)
			{
				img.transform.localEulerAngles = new Vector3(img.transform.localEulerAngles.x, img.transform.localEulerAngles.y, img.transform.localEulerAngles.z - (Time.deltaTime * speed));
				moveZ -= (Time.deltaTime * speed);
				// Trace with idleAngle 10: Z falls 10 degrees, moveZ resets and the direction
				// flips. Z then rises 10 degrees, back to the start, and flips again.
				if (-idleAngle >= moveZ)
				{
					moveZ = 0;
					clockwise = !clockwise;
				}
			}
			else
			{
				img.transform.localEulerAngles = new Vector3(img.transform.localEulerAngles.x, img.transform.localEulerAngles.y, img.transform.localEulerAngles.z + (Time.deltaTime * speed));
				moveZ += (Time.deltaTime * speed);
				if (idleAngle <= moveZ)
				{
					moveZ = 0;
					clockwise = !clockwise;
				}
			}
			yield return new WaitForEndOfFrame();
		}
	}

	/// <summary>
	/// 일정시간동안 방향을 바꿔가며 움직이는 idle
	/// </summary>
	/// <param name="img"></param>
	/// <param name="effTime"></param>
	/// <param name="vDirection"></param>
	/// <param name="fDistance"></param>
	/// <param name="roop"></param>
	/// <param name="speed"></param>
	/// <returns></returns>
	public IEnumerator MoveIdling(UISprite img, float effTime, Vector3 vDirection, float fDistance, bool roop = false, float speed = 1.0f)
	{
		// Nudges the sprite back and forth along vDirection's X and Y, reversing whenever it has
		// travelled more than fDistance from the last turning point.
		yield return new WaitForEndOfFrame();
		
		float elapseTime = 0;
		bool clockwise = true;
		
		Vector3 StartPos = img.gameObject.transform.localPosition;

		while (roop == true || effTime > elapseTime)
		{
			elapseTime += Time.deltaTime;
			
			if (clockwise == true)
			{
				// The step is vDirection × speed per frame with no deltaTime, so travel speed
				// depends on frame rate. With direction (1,0), speed 2 and fDistance 10, the
				// sprite turns after 6 frames (12 > 10).
				img.transform.localPosition = new Vector3(img.transform.localPosition.x +  vDirection.x * speed, img.transform.localPosition.y +  vDirection.y * speed, img.transform.localPosition.z);
				
				if ( Vector3.Distance(StartPos, img.gameObject.transform.localPosition) > fDistance)
				{
					// Resetting StartPos to the turning point makes each leg measure from where
					// the last one ended. The sprite therefore moves between its start and a point
					// about one leg away.
					StartPos = img.gameObject.transform.localPosition;
					clockwise = !clockwise;
				}
			}
			else
			{
				img.transform.localPosition = new Vector3(img.transform.localPosition.x -  vDirection.x * speed, img.transform.localPosition.y -  vDirection.y * speed, img.transform.localPosition.z);

				if ( Vector3.Distance(StartPos, img.gameObject.transform.localPosition) > fDistance)
				{
					StartPos = img.gameObject.transform.localPosition;
					clockwise = !clockwise;
				}
			}
			yield return new WaitForEndOfFrame();
		}
	}

	// 표정 토지키움
	public IEnumerator MoveYIdling(UISprite img, float effTime,  float idleAngle, bool roop = false, float speed = 1.0f)
	{
		// Same back-and-forth pattern as RotateZIdling, applied to local Y position at speed units
		// per second. The sprite moves between its start and start minus idleAngle.
		yield return new WaitForEndOfFrame();
		
		float elapseTime = 0;
		bool clockwise = true;
		
		float moveY = 0;
		while (roop == true || effTime > elapseTime)
		{
			elapseTime += Time.deltaTime;
			
			if (clockwise == true)
			{
				img.transform.localPosition = new Vector3(img.transform.localPosition.x, img.transform.localPosition.y - (Time.deltaTime * speed), img.transform.localPosition.z);
				moveY -= ((Time.deltaTime * speed));
				if (-idleAngle >= moveY)
				{
					moveY = 0;
					clockwise = !clockwise;
				}
			}
			else
			{
				img.transform.localPosition = new Vector3(img.transform.localPosition.x, img.transform.localPosition.y + (Time.deltaTime * speed), img.transform.localPosition.z);
				moveY += ((Time.deltaTime * speed));
				if (idleAngle <= moveY)
				{
					moveY = 0;
					clockwise = !clockwise;
				}
			}
			yield return new WaitForEndOfFrame();
		}
	}
	#endregion

	
	#region Animation
	/// <summary>
	/// Plays numbered sprite frames named name plus an index, optionally loops a sub-range while
	/// showing BG, and then optionally fades and hides the sprite.
	/// </summary>
	public IEnumerator EffSprite(UISprite img, string name, int effCnt, float frameSpeed, int maxFrame, GameObject BG = null, bool rooping = false, bool infiniteRoop = false, int roopStart = 0, int roopEnd = 0, int roopCnt = 0, bool objDisable = true, bool objDisableAlpha = false)
	{
		yield return new WaitForEndOfFrame();
		
		img.gameObject.SetActive(true);
		
		int nowCnt = 0;
		float frameTime = frameSpeed;
		// Starting at −1 means the first frame step shows index 0. Each frame is held for
		// frameSpeed seconds.
		int spriteNum = -1;
		
		while(nowCnt < effCnt)
		{
			frameTime -= Time.deltaTime;
			if(frameTime <= 0)
			{
				spriteNum += 1;
				// Indices run through maxFrame inclusive. With maxFrame 3, the first pass shows
				// name0 to name3 before a pass is counted.
				if(spriteNum > maxFrame)
				{
					spriteNum = 0;
					nowCnt += 1;
					// continue re-enters the loop in the same frame without yielding, and
					// frameTime is still at or below zero when it does.
					continue;
				}
				
				frameTime = frameSpeed;
				
				img.spriteName = name + spriteNum;
			}
			
			yield return new WaitForEndOfFrame();
		}

		// The second phase runs only when rooping is true. With infiniteRoop it never ends, so the
		// hide step below is never reached.
		if(rooping == true)
		{
			if(BG != null)
			{
				BG.SetActive(true);
			}

			nowCnt = 0;
			frameTime = frameSpeed;
			// spriteNum is incremented before each display, so the first frame shown in this phase
			// is roopStart + 1, and it wraps back after roopEnd.
			spriteNum = roopStart;

			while(infiniteRoop == true || nowCnt < roopCnt)
			{
				frameTime -= Time.deltaTime;
				if(frameTime <= 0)
				{
					spriteNum += 1;
					if(spriteNum > roopEnd)
					{
						spriteNum = roopStart;
						nowCnt += 1;
						continue;
					}

					frameTime = frameSpeed;
					
					img.spriteName = name + spriteNum;
				}
				
				yield return new WaitForEndOfFrame();
			}

			if(BG != null)
			{
				BG.SetActive(false);
			}
		}

		// Runs after both phases. The sprite is reset to frame 0 and deactivated, optionally after
		// a fade.
		if(objDisable == true)
		{
			if(objDisableAlpha == true)
			{
				// The fade runs as a separate coroutine on this component. Meanwhile this loop
				// keeps cycling the roopStart..roopEnd frames for 1.1 seconds, slightly longer
				// than the 1-second fade, so the fade finishes first.
				StartCoroutine(AlphaChange(img, false, 1));
				frameTime = frameSpeed;
				float alphaTime = 1.1f;

				while(alphaTime > 0)
				{
					frameTime -= Time.deltaTime;
					alphaTime -= Time.deltaTime;
					if(frameTime <= 0)
					{
						spriteNum += 1;
						if(spriteNum > roopEnd)
						{
							spriteNum = roopStart;
							nowCnt += 1;
							// Unlike the earlier wrap branches, this one yields before continuing,
							// so each wrap takes a frame.
							yield return new WaitForEndOfFrame();
							continue;
						}

						frameTime = frameSpeed;
						
						img.spriteName = name + spriteNum;
					}
					
					yield return new WaitForEndOfFrame();
				}

				// Alpha is restored before deactivation, so the sprite appears fully opaque when
				// it is next activated.
				img.alpha = 1;
			}
			img.spriteName = name + 0;
			img.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Steps through frames startFrame to endFrame once, optionally plays a named animation clip,
	/// and optionally reverts to startFrame after initTimer seconds.
	/// </summary>
	public IEnumerator AniSprite(UISprite img, string name, float frameSpeed, int startFrame, int endFrame, bool init = true, float initTimer = 3.0f, string endAnimation = null)
	{
		yield return new WaitForEndOfFrame();
		
		float frameTime = frameSpeed;
		
		int spriteNum = startFrame;
		img.spriteName = name + spriteNum;
		
		// The loop exits right after endFrame is shown. With start 2, end 5 and frameSpeed 0.1,
		// the frames 2, 3, 4, 5 appear over about 0.3 seconds. If startFrame is at or above
		// endFrame, only startFrame is shown.
		while(spriteNum < endFrame)
		{
			frameTime -= Time.deltaTime;
			if(frameTime <= 0)
			{
				spriteNum += 1;
				frameTime = frameSpeed;
				
				img.spriteName = name + spriteNum;
			}

			yield return new WaitForEndOfFrame();
		}

		if(endAnimation != null && endAnimation.Equals(string.Empty) != true)
		{
			// Uses the GameObject's legacy Animation component to play the named clip.
			img.animation.Play(endAnimation);
		}

		if(init == true)
		{
			frameTime = initTimer;
			while(frameTime > 0)
			{	
				frameTime -= Time.deltaTime;
				// The revert to startFrame happens on the frame where the timer crosses zero; the
				// loop then yields once more and ends.
				if(frameTime <= 0)
				{
					img.spriteName = name + startFrame;
				}
				
				yield return new WaitForEndOfFrame();
			}
		}
	}
	
	
	// 스프라이트 애니메이션 동작 EndMethod 포함
	public IEnumerator AniSprite<T>(UISprite img, string name, float frameSpeed, int startFrame, int endFrame, T factorValue, string endMethod = null, GameObject target = null)
	{
		// Same single pass as AniSprite, followed by the optional end message once endFrame has
		// been shown.
		yield return new WaitForEndOfFrame();
		
		float frameTime = frameSpeed;
		
		int spriteNum = startFrame;
		img.spriteName = name + spriteNum;
		
		while (spriteNum < endFrame)
		{
			frameTime -= Time.deltaTime;
			
			if (frameTime <= 0)
			{
				spriteNum += 1;
				frameTime = frameSpeed;
				
				img.spriteName = name + spriteNum;
			}
			
			yield return new WaitForEndOfFrame();
		}

		if (endMethod != null && endMethod.Equals(string.Empty) != true)
		{
			// 값을 넣었을 때 T값 비교
			if (factorValue.Equals(string.Empty) == true)
			{
				target.SendMessage(endMethod);
			}
			else
			{
				target.SendMessage(endMethod, factorValue);
			}
		}
	}

	// 스프라이트 애니메이션 설정횟수 만큼 반복
	public IEnumerator AniSprite<T>(UISprite img, string name, float frameSpeed, int startFrame, int endFrame, int roopCnt, T factorValue, string endMethod = null, GameObject target = null)
	{
		yield return new WaitForEndOfFrame();
		
		float frameTime = frameSpeed;
		
		int spriteNum = startFrame;
		int playCnt = 0;
		img.spriteName = name + spriteNum;
		
		// The loop continues until endFrame is shown and the play count has reached roopCnt.
		while (spriteNum < endFrame || playCnt < roopCnt)
		{
			frameTime -= Time.deltaTime;
			
			if (frameTime <= 0)
			{
				frameTime = frameSpeed;
				spriteNum += 1;
				
				img.spriteName = name + spriteNum;

				// Trace with start 0, end 2 and roopCnt 2: frames 0, 1, 2 play and playCnt becomes
				// 1. spriteNum is reset to −1, so frames 0, 1, 2 play again, playCnt becomes 2,
				// and the loop exits. With roopCnt 0, a single pass plays.
				if(spriteNum == endFrame)
				{
					playCnt += 1;
					if(playCnt < roopCnt)
					{
						spriteNum = startFrame - 1;
					}
				}
			}
			
			yield return new WaitForEndOfFrame();
		}
		
		if (endMethod != null && endMethod.Equals(string.Empty) != true)
		{
			// 값을 넣었을 때 T값 비교
			if (factorValue.Equals(string.Empty) == true)
			{
				target.SendMessage(endMethod);
			}
			else
			{
				target.SendMessage(endMethod, factorValue);
			}
		}
	}

	/// <summary>
	/// Shows the sprite for offTime seconds, then hides it unless activeOff is false.
	/// </summary>
	public IEnumerator SpriteActive(UISprite img, bool activeOff = true, float offTime = 1.0f)
	{
		yield return new WaitForEndOfFrame();
		
		img.gameObject.SetActive(true);

		float elapseTime = 0;
		while(elapseTime < offTime)
		{
			elapseTime += Time.deltaTime;
			
			yield return new WaitForEndOfFrame();
		}

		if (activeOff == true)
		{
			img.gameObject.SetActive(false);
		}
	}
	#endregion


	#region FillAmount
	/// <summary>
	/// Drives the sprite's fill amount from 0 to 1 (crescendo) or from 1 to 0 over time, restarting
	/// each period when roop is true.
	/// </summary>
	public IEnumerator SpriteFillAmount<T>(UISprite img, T factorValue, bool crescendo = false, float time = 1.0f, bool roop = false, string endMethod = null, GameObject target = null)
	{
		yield return new WaitForEndOfFrame();
		
		float elapseTime = 0;
		while (roop == true || elapseTime < time)
		{
			elapseTime += Time.deltaTime;
			
			if (crescendo == true)
			{
				// Not clamped, so the last frame of a period can pass 1 (or go below 0 for the
				// decreasing fill) by one frame's share.
				img.fillAmount = elapseTime / time;
			}
			else
			{
				img.fillAmount = 1 - elapseTime / time;
			}
			// With roop true the timer restarts here and the while condition stays true, so the
			// end message is never sent.
			if (elapseTime >= time && roop == true)
			{
				elapseTime = 0;
			}
			yield return new WaitForEndOfFrame();
		}

		if (endMethod != null && endMethod.Equals(string.Empty) != true)
		{
			// 값을 넣었을 때 T값 비교
			if (factorValue.Equals(string.Empty) == true)
			{
				target.SendMessage(endMethod);
			}
			else
			{
				target.SendMessage(endMethod, factorValue);
			}
		}
	}
	#endregion


	#region Method
	// 일정시간동안 기다린 후 특정 메소드 실행
	public IEnumerator DelayMethod<T>(float totalTime, string name, T factorValue, GameObject target = null)
	{
		// Waits totalTime seconds and then always sends the message. There is no empty-name guard
		// here as in the animation routines.
		yield return new WaitForEndOfFrame();
		
		float elapseTime = 0;
		while (elapseTime < totalTime)
		{
			elapseTime += Time.deltaTime;
			
			yield return new WaitForEndOfFrame();
		}

		// 값을 넣었을 때 T값 비교
		if (factorValue.Equals(string.Empty) == true)
		{
			target.SendMessage(name);
		}
		else
		{
			target.SendMessage(name, factorValue);
		}
	}
	
	/// <summary>
	/// Polls the legacy Animation component on go at each frame end and sends the message once
	/// nothing is playing.
	/// </summary>
	public IEnumerator DelayAniEndMethod<T>(GameObject go, string methodName, T factorValue, GameObject target = null)
	{
		yield return new WaitForEndOfFrame();
		// If no clip is playing when polling starts, the message goes out after the first frame
		// end.
		while(go.animation.isPlaying == true)
		{
			yield return new WaitForEndOfFrame();
		}
		
		// 값을 넣었을 때 T값 비교
		if (factorValue.Equals(string.Empty) == true)
		{
			target.SendMessage(methodName);
		}
		else
		{
			target.SendMessage(methodName, factorValue);
		}
	}

	// 일정시간동안 기다린 후 메소드 실행
	public IEnumerator MethodName(float totalTime, string name)
	{
		// Waits totalTime seconds and then calls the named method on the GameObject this component
		// sits on.
		yield return new WaitForEndOfFrame();
		
		float elapseTime = 0;
		while (elapseTime < totalTime)
		{
			elapseTime += Time.deltaTime;
			
			yield return new WaitForEndOfFrame();
		}
		
		// This is MonoBehaviour.SendMessage, so it targets every component on this script's own
		// GameObject, not a caller-supplied target.
		SendMessage(name);
	}
	#endregion
}
