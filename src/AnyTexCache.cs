using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Downloaded textures by their address, so that a picture shown again is not fetched again
/// (AvtDownloader keeps it through Get and Add). TexListDelete drops one picture, e.g. the player's own
/// photo after a new one was uploaded; TexListReset drops them all (at login).
/// </summary>
public static class AnyTexCache
{
	static Dictionary<string, Texture> texList = new Dictionary<string, Texture>();

	/// <summary>The texture kept for url, or null.</summary>
	public static Texture Get(string url)
	{
		Texture tex;
		texList.TryGetValue(url, out tex);
		return tex;
	}

	public static void Add(string url, Texture tex)
	{
		texList[url] = tex;
	}

	public static void TexListDelete(string url)
	{
		texList.Remove(url);
	}

	public static void TexListReset()
	{
		texList.Clear();
	}
}
