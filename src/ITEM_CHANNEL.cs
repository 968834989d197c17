/*
 * Stores a channel index on a list item, starting at -1.
 */
using UnityEngine;
using ParticleStudio;

public class ITEM_CHANNEL : MonoBehaviour
{
	public int _nChannelIndex = -1;
}
