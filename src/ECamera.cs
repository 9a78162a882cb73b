using UnityEngine;

/// <summary>
/// Camera instance decorated with camera type.
/// </summary>
[System.Serializable]
public class ECamera
{
	public Camera camera;		// bind camera
	public bool guiCamera;		// true:gui camera false:not gui camera

	/// <summary>
	/// Stores both values as given; a null camera is kept without checks.
	/// </summary>
	public ECamera(Camera cam, bool gui)
	{
		camera = cam;
		guiCamera = gui;
	}
}
