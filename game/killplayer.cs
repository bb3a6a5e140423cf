/*
 * Reacts to the player's trigger hits by the other object's name prefix. "prese" shrinks the
 * player for 30 seconds, "hat" grants a shield, and "ob" ends the run unless the shield takes the
 * hit. Results go out through static flags in obstacle and start.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class killplayer : MonoBehaviour {

	public GameObject p  ;
	public Transform b;
	public Transform hat;
	public Transform p1;
	public Transform p2;
public Transform p3;
	/// <summary>
	/// Restores full size after 30 seconds, clears obstacle.big so another pickup can spawn, and
	/// hides p1 to p3.
	/// </summary>
	public virtual IEnumerator fbig () {
	yield return new WaitForSeconds (30);
	GetComponent<AudioSource>().Play();
	b.GetComponent<Animation>().Play("BIG");
obstacle.big = false;
		p1.gameObject.active = false;
		p2.gameObject.active = false;
		p3.gameObject.active = false;
	}
	public virtual IEnumerator OnTriggerEnter (Collider o){
			Debug.Log (o.transform.name);
	if (o.transform.name.StartsWith ("prese"))
		{
			o.GetComponent<Collider>().enabled = false;
		GetComponent<AudioSource>().Play();
		obstacle.big = true;
		b.GetComponent<Animation>().Play("SMALL");
		// r runs from 0 to 29, so each of p1, p2 and p3 gets a third; r = 15 shows p2.
		int r = Random.Range(0, 30);
		if (r< 10)
		{
			p1.gameObject.active = true;
		}
		else if (r< 20)
		{
			p2.gameObject.active = true;
		}
		else if (r< 30)
		{
			p3.gameObject.active = true;
		}
		StartCoroutine (fbig());
		}
	if (o.transform.name.StartsWith ("hat"))
		{
		GetComponent<AudioSource>().Play();
		obstacle.hat = true;
		hat.gameObject.active = true;
		}
	// The else binds to the inner if, so a hat is used up on any "ob" hit except "obdd".
	if (o.transform.name.StartsWith ("ob"))
	if (obstacle.hat == false || o.transform.name == "obdd" )
	{
GameObject e = Instantiate (p, this.transform.position, Quaternion.Euler (0, 0, 0));

	Destroy(e, 2);
GetComponent<Renderer>().enabled = false;	
yield return new WaitForSeconds (1);
start.pos = 2;

start.npos = 2;
b.gameObject.active = false;
	}

	else
			{	obstacle.hat = false;
		hat.gameObject.active = false;
			}
	}

	// Use this for initialization
	public virtual void Start () {
	
	}

	// Update is called once per frame
	public virtual void Update () {
	
	}
}
