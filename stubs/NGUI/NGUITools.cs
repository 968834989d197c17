// Stands in for the UI kit's NGUITools helper: the sound volume setting and AddChild.
using UnityEngine;

public static class NGUITools
{
	public static float soundVolume = 1f;

	// A copy of the prefab, placed under parent at its origin.
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		GameObject go = GameObject.Instantiate(prefab) as GameObject;
		if (go != null && parent != null)
		{
			Transform t = go.transform;
			t.parent = parent.transform;
			t.localPosition = Vector3.zero;
			t.localRotation = new Quaternion(0f, 0f, 0f, 1f);
			t.localScale = Vector3.one;
		}
		return go;
	}
}
