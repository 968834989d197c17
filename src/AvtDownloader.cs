using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Puts pictures into UITextures: a user's photo (by its name, from REQ_DOWNLOAD_PHOTO), a picture
/// by its full address (news images, app icons, Facebook pictures), or, when there is no photo, the
/// default avatar for the sex (from REQ_DOWNLOAD_AVATAR). Pictures are kept in AnyTexCache by
/// address. A texture has at most one download in flight; a new request or SetBreakUITexture drops
/// the one before, so a reused list row never gets an old picture.
/// </summary>
public class AvtDownloader : MonoBehaviour {
	public static AvtDownloader Instance;

	bool b3GPhotoDownload;

	// The download in flight per texture, by request number.
	Dictionary<UITexture, int> reqList = new Dictionary<UITexture, int>();
	int nReqNo;

	void Awake()
	{
		Instance = this;
		b3GPhotoDownload = Config.getInt(CONFIGIDX.OPTION_3GPHOTODOWN) == 1;
	}

	/// <summary>Whether photos are downloaded over the phone network (the option and its prompt).</summary>
	public void Set_3GPhotoDownload(bool bOn)
	{
		b3GPhotoDownload = bOn;
		Config.setInt(CONFIGIDX.OPTION_3GPHOTODOWN, bOn ? 1 : 0);
	}

	public bool isProcessingUITexture(UITexture ut)
	{
		return reqList.ContainsKey(ut);
	}

	public void SetBreakUITexture(UITexture ut)
	{
		reqList.Remove(ut);
	}

	/// <summary>Another user's picture at the texture's own size.</summary>
	public void set_OtherAvt(string szPhoto, UITexture ut, bool bPhoto, int nSex)
	{
		reqAvatar(false, bPhoto, false, szPhoto, null, ut, ut.width, ut.height, false, false, nSex, false);
	}

	public void reqAvatar(bool bNormal, bool bPhoto, bool bMine, string szUrl, GameObject objRecv, UITexture ut, float fWidth, float fHeight, bool bWaitPhoto, bool bFullUrl, int nSex)
	{
		reqAvatar(bNormal, bPhoto, bMine, szUrl, objRecv, ut, fWidth, fHeight, bWaitPhoto, bFullUrl, nSex, false, null, string.Empty);
	}

	public void reqAvatar(bool bNormal, bool bPhoto, bool bMine, string szUrl, GameObject objRecv, UITexture ut, float fWidth, float fHeight, bool bWaitPhoto, bool bFullUrl, int nSex, bool bHideWhileLoading)
	{
		reqAvatar(bNormal, bPhoto, bMine, szUrl, objRecv, ut, fWidth, fHeight, bWaitPhoto, bFullUrl, nSex, bHideWhileLoading, null, string.Empty);
	}

	/// <summary>
	/// bNormal or !bPhoto or no address: the default avatar for nSex (odd male, even female).
	/// bMine: the player's own photo, always fetched anew (it may just have changed).
	/// objRecv: where a downloaded object would go; every caller passes null, so it is not used.
	/// bWaitPhoto: a photo still waiting for approval. bFullUrl: szUrl is a whole address.
	/// bHideWhileLoading: the texture is hidden until its picture is in.
	/// target/func: told (func, stDownloadedEventArg{ szUrl, texture }) when the picture is in.
	/// </summary>
	public void reqAvatar(bool bNormal, bool bPhoto, bool bMine, string szUrl, GameObject objRecv, UITexture ut, float fWidth, float fHeight, bool bWaitPhoto, bool bFullUrl, int nSex, bool bHideWhileLoading, GameObject target, string func)
	{
		reqList.Remove(ut);

		string url;
		bool bAvatar = bNormal || !bPhoto || szUrl.Length == 0;

		// Without the 3G option, photos are not fetched over the phone network.
		if (!bAvatar && !bFullUrl && !b3GPhotoDownload
			&& Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
			bAvatar = true;

		if (bAvatar)
			url = string.Format(webServerSet.Get_UrlStatic(WEBURL.REQ_DOWNLOAD_AVATAR) + "?sex={0}", nSex % 2);
		else if (bFullUrl)
			url = szUrl;
		else
			url = string.Format(webServerSet.Get_UrlStatic(WEBURL.REQ_DOWNLOAD_PHOTO) + "?photo={0}&wait={1}", WWW.EscapeURL(szUrl), bWaitPhoto ? 1 : 0);

		if (bHideWhileLoading)
			ut.enabled = false;

		Texture tex = bMine ? null : AnyTexCache.Get(url);
		if (tex != null)
		{
			SetTexture(tex, szUrl, ut, fWidth, fHeight, target, func);
			return;
		}

		nReqNo++;
		reqList[ut] = nReqNo;
		StartCoroutine( OnDownload(nReqNo, url, szUrl, ut, fWidth, fHeight, target, func) );
	}

	IEnumerator OnDownload(int nNo, string url, string szUrl, UITexture ut, float fWidth, float fHeight, GameObject target, string func)
	{
		WWW www = new WWW( url );
		yield return www;

		if (www.error != null)
		{
			Debug.Log( "AvtDownloader : " + www.error + " " + url );
			if (reqList.ContainsKey(ut) && reqList[ut] == nNo)
				reqList.Remove(ut);
			yield break;
		}

		Texture tex = www.texture;
		AnyTexCache.Add(url, tex);

		// Broken off, or a newer request took the texture.
		if (!reqList.ContainsKey(ut) || reqList[ut] != nNo)
			yield break;

		reqList.Remove(ut);
		SetTexture(tex, szUrl, ut, fWidth, fHeight, target, func);
	}

	void SetTexture(Texture tex, string szUrl, UITexture ut, float fWidth, float fHeight, GameObject target, string func)
	{
		ut.mainTexture = tex;
		ut.width = (int)fWidth;
		ut.height = (int)fHeight;
		ut.enabled = true;

		if (target != null)
		{
			stDownloadedEventArg arg = new stDownloadedEventArg();
			arg.name = szUrl;
			arg.tex = tex;
			target.SendMessage(func, arg);
		}
	}
}
