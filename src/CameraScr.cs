using UnityEngine;

/// <summary>
/// On the main camera: sets its view size and keeps nw, half the view's width in world units.
/// </summary>
public class CameraScr : MonoBehaviour
{
	public static float nw;

	private Camera cam;

	private void Awake()
	{
		this.cam = base.GetComponent<Camera>();
		this.setSize(this.cam.orthographicSize);
	}

	public void setSize(float size)
	{
		this.cam.orthographicSize = size;
		CameraScr.nw = size * Screen.width / Screen.height;
	}
}
