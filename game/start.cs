/*
 * Runs the menu, run, pause and game-over flow as a state machine on the static pos, with npos
 * gating one-time transitions. Start zeroes both, so Update's pos 0 branch sets up the menu once
 * and sets npos to 1, which lets tap start a run at pos 1, where the object moves right each
 * frame. In pos 2, Update slows time to a stop, then saves the high score in PlayerPrefs under
 * "Ghs" and shows the results. Once npos is back to 0, home returns to pos 0.
 */
using UnityEngine;

public class start : MonoBehaviour {
	public static int pos ;
	public static int speed ;
	public static int i;
	public int c;
	
	public static int npos ;
	public Transform nhs;
	public Transform bird;
	public Transform dragon;
	public GameObject bs;
	public GameObject afs ;
	public GameObject tb ;
	public GameObject hb ;
	public GameObject rb ;
	public GameObject pause;
	public GameObject play;
	public GameObject share ;

	public GameObject scorimage ;
	public GameObject highscoreimage ;
	public GameObject afterscoreimage ;
	public UnityEngine.UI.Text ascore ;
	public UnityEngine.UI.Text score ;
	public UnityEngine.UI.Text hscore ;

	public static int hs;
	public static int cs;
	public static int ns;

	public AudioClip roar;
	public GameObject fly ;


	public void  Start (){
		c =0;
		i =0 ;
		pos = 0;
		npos = 0 ;
		}

	/// <summary>
	/// Acts only after the menu setup in Update has set npos to 1. It clears the score counters,
	/// sets speed to 3 and switches to pos 1.
	/// </summary>
	public void tap (){
		if (npos == 1)
		{
			score.text = "Score :\n0";
			hs = 0;
			ns = 0 ;
			speed = 3;
			scorimage.active = true ;
			highscoreimage.active = false ;
			afs.active = true;
			bs.active = false;
			tb.active = false;
			rb.active = false ;
			fly.active = true ;
			pause.active = true ;
			play.active = false ;
			share.active = false ;
			pos = 1;
			dragon.transform.GetComponent<Animation>().Play("fly fast");
		}
		}

	/// <summary>
	/// Works only while npos is 0, which the pos 2 branch of Update sets. Setting pos to 0 then
	/// makes Update rebuild the menu on the next frame.
	/// </summary>
	public void home (){
		if (npos == 0)
		{
			Time.timeScale = 1 ;
			bird.GetComponent<BoxCollider>().enabled = true;
			dragon.gameObject.active = true;
			transform.position = new Vector3 (0,0,0);
			bird.transform.localPosition = new Vector3 (-3.1f,2.2f,-3.58f);
			bird.transform.localRotation = Quaternion.Euler (0,0,0);
			Time.timeScale = 1 ;
			scorimage.active = false ;
			tb.active = true ;
			rb.active = true ;
			hb.active = false ;
			highscoreimage.active = true ;
			afterscoreimage.active = false;
			pos = 0;
		}
		}

	public void rate(){
		Application.OpenURL("market://details?id=com.example.flyinggame");
		}
	
	public void pausef (){
		// Adding 10 makes pos match no Update branch, so the state holds still. For example, 1
		// becomes 11, and playf brings it back to 1.
		pos += 10; 
		Time.timeScale = 0;
		pause.active = false;
		play.active = true;
		}

	public void  playf (){
		pos -= 10;
		Time.timeScale = 1;
		pause.active = true;
		play.active = false;
		
		}

	public void  Update (){
		if(pos==1)
		{
			transform.Translate (Vector3.right* Time.deltaTime *speed);
		}
		else if (pos == 0){
			if (npos == 0  ){
				c++;
				// Only the i reset depends on c; hs is cleared on every pass through this block.
				if(c%3==0)
					i=0;
				hs = 0;
				hscore.text = "High Score :\n"+PlayerPrefs.GetInt("Ghs",0);
				dragon.transform.GetComponent<Animation>().Play("idle");
				GetComponent<AudioSource>().PlayOneShot(roar);
				nhs.gameObject.active=false;
				afs.active = false ;
				bs.active = true;
				// Setting npos to 1 limits this setup to a single frame and enables tap.
				npos = 1;
			}
	}
		else if (pos == 2){
			transform.Translate (Vector3.right* Time.deltaTime*speed);
			if(npos ==2){
				pause.active = false ;
				play.active = false ;
				fly.active = false;
				npos = 0;
			}
			// Each frame lowers timeScale by 0.005, so starting from 1 it takes about 180 frames
			// to reach 0.1. Then the results are shown, and pos 3 matches no branch.
			if(!(Time.timeScale>0.1f)){
				pos=3;
				
				// The stored best is replaced, and the new-high-score marker shown, only when this
				// run's hs is strictly greater.
				if(PlayerPrefs.GetInt("Ghs",0)<hs){
					nhs.gameObject.active = true ;
					PlayerPrefs.SetInt("Ghs",hs);
				}
				hscore.text = "High Score :\n"+PlayerPrefs.GetInt("Ghs",0);
				ascore.text = "Score :\n"+hs;
				scorimage.active = false ;
				highscoreimage.active = true ;
				afterscoreimage.active = true ;
				share.active = true ;
				hb.active = true;
				Time.timeScale = 0 ;

				}
			else Time.timeScale -= 0.005f ;
			}
		
			
	}
	
}
