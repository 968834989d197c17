// Stands in for the UI kit's UIBasicSprite: the fill amount shared by sprites and textures.
public class UIBasicSprite : UIWidget
{
	public float fillAmount = 1f;
}
