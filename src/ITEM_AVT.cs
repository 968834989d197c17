/*
 * Data holder for an avatar entry: index, current-avatar flag and code.
 */
using UnityEngine;
using ParticleStudio;

public class ITEM_AVT : MonoBehaviour
{
	public int _nAvtIndex;
	public bool _bCurMyAvt;
	public string _szAvtCode = string.Empty;
}
