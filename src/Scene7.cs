using UnityEngine;
using System.Collections;using UnityEngine.Advertisements;
using DG.Tweening;
/// <summary>
/// Loading screen: plays the bar and mask animations, then moves to the next scene by build index.
/// </summary>
public class Scene7 : MonoBehaviour {
    
	// Use this for initialization
	IEnumerator Start () {
        yield return new WaitForSeconds(0.5f);
        GameObject.Find("Loading_Text").transform.DOJump(new Vector2(0, -3.46f), 0.2f,13, 6);
        iTween.ScaleTo(GameObject.Find("Bar2"), iTween.Hash("y",1f,"time",4f,"easetype",iTween.EaseType.linear));//animation for progress of background loading sprites
        // The 4.2 second wait covers the 4 second bar fill plus a small margin before the images
        // are shown.
        yield return new WaitForSeconds(4.2f);
        GameObject.Find("Choc").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
        GameObject.Find("Melt").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
        iTween.MoveTo(GameObject.Find("DepthMask"), iTween.Hash("y", -5.3f, "time", 2f, "easetype", iTween.EaseType.linear));//animation for depthmask
        // Waits 2.5 seconds so the 2 second depth mask slide finishes before the scene changes.
        yield return new WaitForSeconds(2.5f);
       Application.LoadLevel(Application.loadedLevel+1);
       ShowAds.Instance.ShowUnityAd(); 
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
