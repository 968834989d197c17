// Stands in for the UI kit's UIWidget: size, depth, colour and pivot of a drawn element (nothing is drawn).
using UnityEngine;

public class UIWidget : UIRect
{
	public enum Pivot { Left, Center, Right }

	public Color color = new Color(1f, 1f, 1f, 1f);
	public Pivot pivot = Pivot.Center;
	public int depth;
	public int width = 100;
	public int height = 100;

	Texture mTexture;
	Material mMaterial;

	// The alpha is the colour's alpha, as in the kit.
	public float alpha
	{
		get { return color.a; }
		set { Color c = color; c.a = value; color = c; }
	}

	public virtual Texture mainTexture { get { return mTexture; } set { mTexture = value; } }
	public virtual Material material { get { return mMaterial; } set { mMaterial = value; } }

	public virtual void MakePixelPerfect() { }
}
