[System.Serializable]
public class Camera
{
	// Added beside CameraScript: the offsets that MoveCamera adds to the target's x and y.
	public float horizontalOffset;
	public float verticalOffset;
}
