/*
 * Spawns obstacles and pickups ahead of the player. While start.pos is 1 it places one each frame
 * until ono reaches three, each 12 units beyond the last, with prefab, height and tilt taken from
 * a weighted random table. When pos is 0 or 2 it resets the count, the spacing, and the shared hat
 * and big flags that killplayer sets.
 */
using UnityEngine;

[System.Serializable]
public class obstacle : MonoBehaviour {


	/// <summary>
	/// Spawns counted in the current run; the spawner stops at three.
	/// </summary>
	[System.NonSerialized]
	public static int  ono; 
/// <summary>
/// x of the latest spawn; it resets to 6, so the first spawn lands near 18.
/// </summary>
public int gap;
public Transform o1;
public Transform o2;
public Transform o3;
public Transform o4;
public Transform o5;
public Transform o6;
public Transform o7;
public Transform o8;
public Transform o9;
public Transform o10;
public Transform o11;
public Transform o12;
public Transform o13;
	/// <summary>
	/// hat is true while the player holds a hat; hatm marks that a hat pickup was placed, so at
	/// most one appears per run.
	/// </summary>
	[System.NonSerialized]
	public static bool  hat;
	[System.NonSerialized]
	public static bool  hatm;
	/// <summary>
	/// big and bigm play the same roles for the o13 pickup and the shrink effect.
	/// </summary>
	[System.NonSerialized]
	public static bool  big;
	[System.NonSerialized]
	public static bool  bigm;

	// Use this for initialization
	public virtual void Start () {
	
	}

	// Update is called once per frame
	public virtual void Update () {
	if (start.pos == 0 || start.pos == 2)
{
hat = false;
big = false;
hatm = false;
bigm = false;
ono = 0;
gap =6;
	
}
if (start.pos == 1 && ono <3)
{
ono ++;
	gap += 12;
// r runs from 0 to 339; most branches cover 20 values, the two o10 branches 30, and the pickups 10
// each, so r = 290 places o11 upside down at height 6.8.
int r = Random.Range(0, 340);

	if (r <20)
	{
	// Integer Random.Range excludes its max, so x jitters by -3 to 2 and tilt by -50 to 49
	// degrees.
	Instantiate (o1, new Vector3(gap + Random.Range(-3, 3) , o1.transform.position.y, o1.transform.position.z), Quaternion.Euler(0, 0, Random.Range(-50, 50)));
	}
	else if (r <40)
	{
	Instantiate (o1, new Vector3(gap + Random.Range(-3, 3), -1, o1.transform.position.z), Quaternion.Euler(0, 0, Random.Range(150, 230)));
	}
	else if (r <60)
	{
	Instantiate (o2, new Vector3(gap + Random.Range(-3, 3), o2.transform.position.y, o2.transform.position.z), Quaternion.Euler(0, 0, 0));
	}
	else if (r <80)
	{
	Instantiate (o3, new Vector3(gap + Random.Range(-3, 3), o3.transform.position.y, o3.transform.position.z), Quaternion.Euler(0, 0, 180));
	}
	else if (r <100)
	{
	Instantiate (o4, new Vector3(gap + Random.Range(-3, 3), -3.64f, o4.transform.position.z), Quaternion.Euler(0, 0,0));
	}
	else if (r <120)
	{
	Instantiate (o5, new Vector3(gap + Random.Range(-3, 3) , o5.transform.position.y, o5.transform.position.z), Quaternion.Euler(0, 0, 0));
	}
	else if (r <140)
	{
	Instantiate (o6, new Vector3(gap + Random.Range(-3, 3), o6.transform.position.y, o6.transform.position.z), Quaternion.Euler(0, 0, 0));
	}
	else if (r <160)
	{
	Instantiate (o7, new Vector3(gap + Random.Range(-3, 3) , o7.transform.position.y, o7.transform.position.z), Quaternion.Euler(0, 0, 0));
	}
	else if (r <180)
	{
	Instantiate (o8, new Vector3(gap + Random.Range(-3, 3), Random.Range(-1, 2), o8.transform.position.z), Quaternion.Euler(0, 0, 0));
	}

	else if (r <200)
	{
	Instantiate (o9, new Vector3(gap + Random.Range(-3, 3), 2.85f , o9.transform.position.z), Quaternion.Euler(0, 0, 0));
	}		
	else if (r <220)
	{
	Instantiate (o9, new Vector3(gap + Random.Range(-3, 3), -6 , o9.transform.position.z), Quaternion.Euler(0, 0, 0));
	}	
	

	else if (r <250)
	{
	Instantiate (o10, new Vector3(gap + Random.Range(-3, 3), -6.5f , o10.transform.position.z), Quaternion.Euler(0, 0, 180));
	}

	else if (r <280)
	{
	Instantiate (o10, new Vector3(gap + Random.Range(-3, 3), 8 , o10.transform.position.z), Quaternion.Euler(0, 0, 0));
	}

	else if (r <300)
	{
	Instantiate (o11, new Vector3(gap + Random.Range(-3, 3), 6.8f , o11.transform.position.z), Quaternion.Euler(0, 0, 180));
	}

	else if (r <320)
	{
	Instantiate (o11, new Vector3(gap + Random.Range(-3, 3), -6 , o11.transform.position.z), Quaternion.Euler(0, 0, 0));
	}
	
	else if (r <330)
	{
	if (hat == false && hatm== false)
	{
	Instantiate (o12, new Vector3(gap , Random.Range(-3, 4) , o12.transform.position.z), Quaternion.Euler(0, 20, 0));
	hatm = true ;
	}
	else
	{
	// Undoing the count lets the slot be retried next frame, but gap has already moved on, so that
	// spot stays empty.
	ono --;
	}
	}

	else if (r <340)
	{
	if (big == false && bigm == false)
	{
	Instantiate (o13, new Vector3(gap , Random.Range(-2, 4) , o13.transform.position.z), Quaternion.Euler(0, 290, 0));	
bigm =true;
}
else
{
ono --;
}
	}

}
	}	
	}
