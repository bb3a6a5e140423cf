/*
 * After a one-second pause, plays CrateDisappear on the right, left and center pieces together,
 * then destroys the whole crate object half a second later.
 */
using System.Collections;
[System.Serializable]
public class DestroyedCrateScript : UnityEngine.MonoBehaviour
{
	public UnityEngine.Transform right;
	public UnityEngine.Transform left;
	public UnityEngine.Transform center;
	public virtual System.Collections.IEnumerator Start()
	{
		yield return new UnityEngine.WaitForSeconds(1);
		right.transform.GetComponent<UnityEngine.Animation>().Play("CrateDisappear");
		left.transform.GetComponent<UnityEngine.Animation>().Play("CrateDisappear");
		center.transform.GetComponent<UnityEngine.Animation>().Play("CrateDisappear");
		yield return new UnityEngine.WaitForSeconds(0.5f);
		UnityEngine.Object.Destroy(gameObject);
	}
}
