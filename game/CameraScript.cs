using System.Collections;
[System.Serializable]
public class CameraScript : UnityEngine.MonoBehaviour
{
	private UnityEngine.Transform target;
	public bool isNoTarget;
	public Camera settings;
	public CameraScript() { }
	public virtual System.Collections.IEnumerator Start()
	{
		bool a = true;
		yield return new UnityEngine.WaitForSeconds(0.1f);
		// The lookup happens only when isNoTarget is true, after a 0.1 s delay; LateUpdate does
		// nothing until target is set.
		if (isNoTarget == a)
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
		float a;
		UnityEngine.Vector3 b;
		float c;
		UnityEngine.Vector3 d;
		// Only x and y track the target plus offsets; z is kept.
		a = target.position.x + settings.horizontalOffset;
		b = ((UnityEngine.Component)this).transform.position;
		b.x = a;
		((UnityEngine.Component)this).transform.position = b;
		c = target.position.y + settings.verticalOffset;
		d = ((UnityEngine.Component)this).transform.position;
		d.y = c;
		((UnityEngine.Component)this).transform.position = d;
	}
	public virtual void Main()
	{
	}
}
