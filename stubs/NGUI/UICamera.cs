// Stands in for the UI kit's UICamera: the camera that handled the current input event.
using UnityEngine;

public class UICamera : MonoBehaviour
{
	public static Camera currentCamera;
}
