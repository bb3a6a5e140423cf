/*
 * Moves this object each frame to the Player-tagged target's x and y plus the offsets in settings,
 * keeping its own z.
 */
using System.Collections;
[System.Serializable]
public class CameraScript : UnityEngine.MonoBehaviour
{
	private UnityEngine.Transform target;
	public bool isNoTarget;
	public Camera settings;
	public virtual System.Collections.IEnumerator Start()
	{
		// The target lookup runs only after a 0.1 second wait, and only when isNoTarget is set.
		yield return new UnityEngine.WaitForSeconds(0.1f);
		if (isNoTarget)
		{
			target = UnityEngine.GameObject.FindWithTag("Player").transform;
		}
	}
	public virtual void LateUpdate()
	{
		if (target)
		{
			MoveCamera();
		}
	}
	public virtual void MoveCamera()
	{
		UnityEngine.Vector3 position = transform.position;
		position.x = target.position.x + settings.horizontalOffset;
		position.y = target.position.y + settings.verticalOffset;
		transform.position = position;
	}
}
