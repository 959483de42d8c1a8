/*
 * Animates the menu's intro: after half a second the Title bounces into place, and half a second
 * later the Play_Button jumps in. Each button coroutine plays the shared button sound and waits
 * 0.3 seconds so the sound is heard, then loads the next scene or opens the rating link.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class MainMenu : MonoBehaviour {

	// Use this for initialization
	IEnumerator Start () {
	
		yield return new WaitForSeconds(.5f);
		iTween.MoveTo(GameObject.Find ("Title"), iTween.Hash("x",0f,"y",3.08f,"easetype",iTween.EaseType.easeOutBounce));

		yield return new WaitForSeconds(.5f);
		GameObject.Find ("Play_Button").transform.DOJump(new Vector2(0f,-1.02f),2f,1,0.5f).SetEase(Ease.Linear);

	}
	
	// Update is called once per frame
	void Update () {
	
	}
	IEnumerator play_btn()
	{
		GameObject.Find ("Button_Sound").GetComponent<AudioSource>().Play ();
		yield return new WaitForSeconds (0.3f);
		Application.LoadLevel (Application.loadedLevel+1);
	}
	IEnumerator rate_btn()
	{
		GameObject.Find ("Button_Sound").GetComponent<AudioSource>().Play ();
		yield return new WaitForSeconds (0.3f);
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.bakery.game");
	}
}
