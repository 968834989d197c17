// Stands in for the UI kit's UISprite: an atlas and the name of the sprite shown from it.
public class UISprite : UIBasicSprite
{
	public UIAtlas atlas;
	public string spriteName;
}
