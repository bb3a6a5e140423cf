/*
 * When a Player-tagged collider enters, adds 25 to ScoreSystem.myScore, plays the coin animation
 * and clip, and destroys the coin one second later.
 */
using System.Collections;
[System.Serializable]
[UnityEngine.RequireComponent(typeof(UnityEngine.AudioSource))]
public class Coin25cScript : UnityEngine.MonoBehaviour
{
	public UnityEngine.AudioClip coinClip;
	public virtual System.Collections.IEnumerator OnTriggerEnter2D(UnityEngine.Collider2D hit)
	{
		if (hit.gameObject.tag == "Player")
		{
			UnityEngine.Object.Destroy(GetComponent<UnityEngine.Collider2D>());
			ScoreSystem.myScore = ScoreSystem.myScore + 25;
			GetComponent<UnityEngine.Animation>().Play();
			GetComponent<UnityEngine.AudioSource>().PlayOneShot(coinClip);
			// The one-second wait lets the animation and clip play before the object is removed.
			yield return new UnityEngine.WaitForSeconds(1);
			UnityEngine.Object.Destroy(gameObject, 0);
		}
	}
}
