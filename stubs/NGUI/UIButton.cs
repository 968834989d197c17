// Stands in for the UI kit's UIButton: the sprite names a button shows in each state.
public class UIButton : UIButtonColor
{
	public string normalSprite;
	public string hoverSprite;
	public string pressedSprite;
	public string disabledSprite;
}
