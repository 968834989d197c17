// Stands in for the UI kit's UIPanel: a group of widgets with its own alpha and depth.
public class UIPanel : UIRect
{
	public float alpha = 1f;
	public int depth;
}
