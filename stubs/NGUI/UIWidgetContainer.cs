// Stands in for the UI kit's UIWidgetContainer: the base of buttons, grids, toggles and bars.
using UnityEngine;

public class UIWidgetContainer : MonoBehaviour
{
}
