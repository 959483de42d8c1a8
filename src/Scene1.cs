/*
 * Runs the loading screen. It shows an interstitial ad, bounces Loading_Text while Bar2 fills over
 * four seconds, makes Choc and Melt fully opaque, slides DepthMask down and then loads the next
 * scene by build index.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class Scene1 : MonoBehaviour {

	// Use this for initialization
	IEnumerator Start () {

		ShowAds.Instance.ShowAdmobInterstitial();

		yield return new WaitForSeconds (.5f);
		GameObject.Find ("Loading_Text").transform.DOJump(new Vector2(0f,-3.46f),0.2f,13,6f);

		iTween.ScaleTo(GameObject.Find ("Bar2"), iTween.Hash("y", 1f,"time",4f,"easetype",iTween.EaseType.linear));

		// 4.2 seconds outlasts the 4-second linear fill of Bar2, so the bar is full before the
		// reveal.
		yield return new WaitForSeconds (4.2f);
		GameObject.Find ("Choc").GetComponent<SpriteRenderer>().color = new Color(1,1,1,1);
		GameObject.Find ("Melt").GetComponent<SpriteRenderer>().color = new Color(1,1,1,1);
		iTween.MoveTo(GameObject.Find ("DepthMask"), iTween.Hash("y",-5.3f,"time",2f,"easetype",iTween.EaseType.linear));



		// 2.5 seconds covers the 2-second DepthMask move.
		yield return new WaitForSeconds (2.5f);
		Application.LoadLevel(Application.loadedLevel+1);

		ShowAds.Instance.InitializeAdmobInterstitial();

	}
	
	// Update is called once per frame
	void Update () {
	
	}

}
