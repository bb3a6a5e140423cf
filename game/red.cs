/*
 * Plays the "red" animation on r when an object whose name starts with "balloon" enters the
 * trigger.
 */
using UnityEngine;

[System.Serializable]
public class red : MonoBehaviour {
public Transform r ;

	public virtual void  OnTriggerEnter ( Collider o ){
	Debug.Log (o.transform.name);
	if (o.transform.name.StartsWith ("balloon"))
	r.GetComponent<Animation>().Play ("red");
	}
}
