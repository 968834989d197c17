using System.Collections;
using UnityEngine;

/// <summary>
/// Loads a scene after a delay (in game time). The wait runs on a helper object kept through scene
/// loads; once it has asked for the load, it destroys itself.
/// </summary>
public static class cSceneManager
{
	public static void LoadLevel(string levelName, float delay)
	{
		GameObject go = new GameObject("cSceneManager");
		Object.DontDestroyOnLoad(go);
		go.AddComponent<DelayedLoad>().Begin(levelName, delay);
	}

	class DelayedLoad : MonoBehaviour
	{
		public void Begin(string levelName, float delay)
		{
			StartCoroutine(Load(levelName, delay));
		}

		IEnumerator Load(string levelName, float delay)
		{
			yield return new WaitForSeconds(delay);
			Application.LoadLevel(levelName);
			Destroy(gameObject);
		}
	}
}
