/*
 * Runs the pouring scene. The Mold bounces in and the Bowl slides in, and bowl_d then hints at the
 * bowl and makes it draggable. bowl_drag tilts the bowl over the mold and wait1 pours, emptying
 * Mixture into Mixture2. The bowl is then cleared, the mold recentred and the Next button brought
 * in.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class Scene3 : MonoBehaviour {

	public GameObject part;
	// Use this for initialization
	IEnumerator Start () {
		yield return new WaitForSeconds (.5f);
		iTween.MoveTo(GameObject.Find ("Mold"), iTween.Hash("x",-1.76f,"y",-2.08f,"easetype",iTween.EaseType.easeOutBounce));

		yield return new WaitForSeconds (.5f);
		GameObject.Find ("Bowl").transform.DOLocalMove(new Vector2(1.64f,-1.65f),0.5f,false).OnComplete(()=>bowl_d());
	}

	void bowl_d()
	{
		GameObject.Find ("Bowl_Indication").GetComponent<SpriteRenderer>().color = new Color(1,1,1,0.5f);
		// Bowl_Front1 and Mixture_1 appear at half alpha alongside the indication as part of the
		// drop hint.
		GameObject.Find ("Bowl_Front1").GetComponent<SpriteRenderer>().color = new Color(1,1,1,0.5f);
		GameObject.Find ("Mixture_1").GetComponent<SpriteRenderer>().color = new Color(1,1,1,0.5f);
		GameObject.Find ("Bowl_Indication").GetComponent<ButtonEffect>().enabled =true;
		DOTween.Play("bowl_scale");
		drag (GameObject.Find ("Bowl"));
	}
	// Update is called once per frame
	void Update () {
	
	}

	public void drag(GameObject Givenobject)
	{
		Givenobject.AddComponent<Drag>();
	}
	public void dragdestroy(GameObject Givenobject)
	{
		Destroy(Givenobject.GetComponent<Drag>());
	}
	public void bowl_drag()
	{
		iTween.MoveTo (GameObject.Find ("Bowl"), iTween.Hash ("x", 0.03f, "y", -0.31f));
		iTween.RotateTo (GameObject.Find ("Bowl"), iTween.Hash ("z",46.66f));
		// wait1 starts at once, and the pour begins after its 0.5-second wait.
		StartCoroutine (wait1());
	}
	IEnumerator wait1()
	{
		yield return new WaitForSeconds(0.5f);
		GameObject.Find ("Mold_Front").GetComponent<SpriteRenderer>().sortingOrder = 9;
		GameObject.Find ("Mixture_Particle").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("Pouring_Sound").GetComponent<AudioSource>().Play();
		// Both scales run for 3 seconds in step, so Mixture shrinks to nothing as Mixture2 grows
		// to 0.9 by 1. The 3.5-second wait lets both finish before the stream stops.
		iTween.ScaleTo (GameObject.Find ("Mixture"), iTween.Hash ("x", 0f, "y", 0f, "time", 3f,"easetype",iTween.EaseType.linear));
		iTween.ScaleTo (GameObject.Find ("Mixture2"), iTween.Hash ("x", 0.9f, "y", 1f, "time", 3f,"easetype",iTween.EaseType.linear));
		yield return new WaitForSeconds (3.5f);
		GameObject.Find ("Pouring_Sound").GetComponent<AudioSource>().Stop();
		GameObject.Find ("Mixture_Particle").GetComponent<ParticleSystem> ().Stop ();



		yield return new WaitForSeconds(0.5f);
		// To unwind, the bowl rotates upright, waits 0.4 s and slides off to x = 10. After another
		// 0.5 s the mold bounces to x = 0.
		iTween.RotateTo (GameObject.Find ("Bowl"), iTween.Hash ("z",0f));
		yield return new WaitForSeconds(0.4f);
		iTween.MoveTo (GameObject.Find ("Bowl"), iTween.Hash ("x", 10f,"easetype",iTween.EaseType.linear));
		yield return new WaitForSeconds(0.5f);

		iTween.MoveTo (GameObject.Find ("Mold"), iTween.Hash ("x", 0f, "easetype",iTween.EaseType.easeOutBounce));
		GameObject.Find ("Fragments").GetComponent<ParticleSystem>().Play();
		GameObject.Find ("Winning_Sound").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(0.3f);
		iTween.MoveTo(GameObject.Find ("Next_Button"), iTween.Hash("x",2.55f,"y",3.74f));
	}


	/// <summary>
	/// Plays the button sound, pauses 0.3 seconds, then loads the next scene by build index.
	/// </summary>
	IEnumerator next_btn()
	{
		GameObject.Find ("Button_Sound").GetComponent<AudioSource>().Play ();
		yield return new WaitForSeconds (0.3f);
		Application.LoadLevel (Application.loadedLevel+1);
	}
}
