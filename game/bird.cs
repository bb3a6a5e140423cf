using UnityEngine;

/// <summary>
/// Placeholder behaviour: Start and Update are empty and do nothing.
/// </summary>
[System.Serializable]
public class bird : MonoBehaviour {

	// Use this for initialization
	public virtual void Start () {
	
	}
	
	// Update is called once per frame
	public virtual void Update () {
	
	}
}
