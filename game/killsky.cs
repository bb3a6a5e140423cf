/*
 * Shows one of two child variants when spawned, then destroys itself once more than 26 units left
 * of t, lowering mult.tno so mult can spawn a replacement.
 */
using UnityEngine;

[System.Serializable]
public class killsky : MonoBehaviour {
public Transform t;
public Transform t1;
public Transform t2;
	// Use this for initialization
	public virtual void Start () {
		t1.gameObject.active = false;
		t2.gameObject.active = false;
		// Random.Range(0, 20) gives 0 to 19, so t1 is chosen 15 times in 20.
		if (Random.Range(0, 20) <15)
{
t1.gameObject.active = true;
}
else
{
t2.gameObject.active = true;
}
	}
	
	// Update is called once per frame
	public virtual void Update () {
	if (start.pos == 0 || start.pos == 2)
{
	if(this.transform.position.x > 0)
	{
	mult.tno = 0;
Destroy(this.gameObject);
}
}

	if (this.transform.position.x + 26 >= t.position.x)
		{}
	else
	{

	if(this.transform.position.x > 0)
	{
	mult.tno--;
Destroy(this.gameObject);
	}
}
	}
}
