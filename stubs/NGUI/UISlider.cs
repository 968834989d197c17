// Stands in for the UI kit's UISlider: a progress bar the user drags.
public class UISlider : UIProgressBar
{
}
