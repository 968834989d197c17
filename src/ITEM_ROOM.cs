/*
 * Attaches one room's data and a list index, initially -1.
 */
using UnityEngine;
using ParticleStudio;

public class ITEM_ROOM : MonoBehaviour
{
	public stROOODATA _stRoom;
	public int _nRoomIndex = -1;
}
