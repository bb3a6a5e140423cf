/*
 * Moves the player object: it starts with a horizontal velocity, drifts right each frame, and any
 * key press plays a sound and pushes it upward.
 */
using UnityEngine;
[System.Serializable]
public class balloon : MonoBehaviour {
	public float force;
	public float speed;
	public bool flap;
	public Transform dragon;
	public void Start () {
		flap = false;
		GetComponent<Rigidbody>().velocity=new Vector3(speed, 0, 0);
	}
	public void Update () {
		// The press is stored in flap and consumed later in the same Update.
		if(Input.anyKeyDown)
			flap = true;
		transform.Translate(Vector3.right * 2 * Time.deltaTime);
		if(flap){
			GetComponent<AudioSource>().Play();
			flap = false;
			GetComponent<Rigidbody>().AddForce(new Vector3(0, force, 0));
		}
	}
}
