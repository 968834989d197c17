// Stands in for the UI kit's UIGrid: a container that lines up its children. Nothing is drawn here,
// so Reposition only clears the request flag; the children keep the places they were given.
public class UIGrid : UIWidgetContainer
{
	public bool repositionNow;

	public void Reposition()
	{
		repositionNow = false;
	}
}
