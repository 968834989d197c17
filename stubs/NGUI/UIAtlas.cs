// Stands in for the UI kit's UIAtlas: the list of sprites an atlas holds.
using System.Collections.Generic;
using UnityEngine;

public class UIAtlas : MonoBehaviour
{
	public List<UISpriteData> spriteList = new List<UISpriteData>();
}
