/*
 * Keeps at most two copies of t1 alive while start.pos is 1, placing each one 25 units past the
 * last. The static tno is shared with killsky, which lowers it when a copy is destroyed.
 */
using UnityEngine;

[System.Serializable]
public class mult : MonoBehaviour {
public Texture m2 ;
public Texture m5 ;

[System.NonSerialized]
public static int tno ;

public Transform t1 ;
public float tgap = 0;

public bool once = false;
	public virtual void Start () {
	once = true;
	}

	// Update is called once per frame
	public virtual void Update () {
	if (start.pos == 0 || start.pos == 2)
{
// When the run stops, once limits this reset to a single frame; r below 20 picks m2, otherwise m5.
if (once == true)
{
Debug.Log("tno==" + tno);
	tno = 0;
	tgap = 25;
	int r = Random.Range(0, 40);
	if (r <20)
	{
	t1.GetComponent<Renderer>().material.mainTexture = m2;
	}
	else if (r <40)
	{
	t1.GetComponent<Renderer>().material.mainTexture = m5;
	}
	once = false;
}
}
if (start.pos == 1 && tno <2)
{
Debug.Log("tno==" + tno);
tno ++;
once = true ;
Instantiate (t1, new Vector3(tgap, t1.transform.position.y, t1.transform.position.z), t1.rotation);
		tgap += 25;
}
	}
}
