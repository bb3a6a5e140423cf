/*
 * Scores a point whenever this object touches the one named killob and updates the score text,
 * sometimes raising start.speed, and removes itself when start.pos is 0.
 */
using UnityEngine;
using UnityEngine.UI;
[System.Serializable]
public class killob : MonoBehaviour {
	public Text score;
	public void Start (){}
	public void Update (){
		if(start.pos==0)
			Destroy(gameObject);
	}
	public void OnTriggerEnter(Collider o){
		if(o.transform.name=="killob"){
			start.hs ++;
			start.cs = start.hs/20;
			// Speed stops rising once it reaches 12.
			if(start.cs>start.ns && start.speed <12){
				start.ns = start.cs;
				start.speed++;
			}
			score.text="Score :\n"+start.hs;
			obstacle.ono--;
			Destroy(gameObject);
		}
		
	}
}
