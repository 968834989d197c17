// Stands in for the UI kit's UICamera: the camera that handled the current input event. Nothing is
// drawn here, so it is one camera made when first asked for (again after a scene load took it).
using UnityEngine;

public class UICamera : MonoBehaviour
{
	static Camera camera;

	public static Camera currentCamera
	{
		get
		{
			if (camera == null) camera = new GameObject("UICamera").AddComponent<Camera>();
			return camera;
		}
	}
}
