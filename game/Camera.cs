[System.Serializable]
public class Camera
{
	// The offsets that CameraScript.MoveCamera adds to the target's x and y.
	public float horizontalOffset;
	public float verticalOffset;
}
