/*
 * Manages repeating copies of this object: copies away from x=0 are removed when start.pos is 0,
 * and new copies are spawned ahead at offsets of 48 or 96.
 */
using UnityEngine;
[System.Serializable]
public class killerain : MonoBehaviour {
	public Transform t;
	[System.NonSerialized]
	public static bool once;
	public void Start () {
	}
	public void Update (){
		if(start.pos==0){
		if(transform.position.x!=0)
			Destroy(gameObject);
		}
		// The once flag makes the spawn below happen only once after each switch of start.pos from
		// 0 to 1.
		if(start.pos==0 && once==false){
			once = true;
		}
		if(start.pos==1 && once==true){
			Instantiate(t, new Vector3(transform.position.x+48, transform.position.y, transform.position.z), Quaternion.Euler(0,0, -180));
			once = false;
		}
	}
	public void OnTriggerEnter(Collider o){
		if(o.transform.name=="killob"){
			Instantiate(t, new Vector3(transform.position.x+96, transform.position.y, transform.position.z), Quaternion.Euler(0,0, -180));
			obstacle.ono--;
			// The copy at x=0 is kept.
			if(transform.position.x!=0)
				Destroy(gameObject);
		}
	}
}
