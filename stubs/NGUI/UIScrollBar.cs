// Stands in for the UI kit's UIScrollBar: a progress bar that scrolls a view.
public class UIScrollBar : UIProgressBar
{
}
