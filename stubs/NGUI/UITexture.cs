// Stands in for the UI kit's UITexture: a widget showing a texture (mainTexture) through a UV rectangle.
using UnityEngine;

public class UITexture : UIBasicSprite
{
	public Rect uvRect = new Rect(0f, 0f, 1f, 1f);
}
