/*
 * Runs a rising-obstacle round with a score. Start resets the static Score, drifts the background
 * and launches the first obstacle. spawn then clones one of three obstacle prefabs every 3 s, and
 * each floats up to y 7 over 10 s. Update shows Score and, at 10, plays the win sounds and ends
 * the round. The button handlers disable their button and act 0.5 s later through Invoke.
 */
using UnityEngine;
using System.Collections;using UnityEngine.Advertisements;
public class Spawning : MonoBehaviour
{
	public GameObject obstacle1;
	public GameObject obstacle2;
    public GameObject obstacle3;
	public Vector3 spawnValues;
	GameObject spawnObj;
	/// <summary>
	/// Static, so it outlives scene loads; Start zeroes it each time the scene loads.
	/// </summary>
	public static int Score = 0;
	public tk2dTextMesh scoreTxt;
	void Start ()
	{
        GameObject.Find("menu").transform.localScale = new Vector2(0,0);
		Score = 0;
		iTween.MoveTo(GameObject.Find("bg"), iTween.Hash("y", -57f, "time", 15f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
		spawnObj = Instantiate (obstacle1, new Vector3 (-1.57f, -6.71f, 0f), Quaternion.identity);
		iTween.MoveTo (spawnObj, iTween.Hash ("y", 7f, "time", 10f, "easetype", iTween.EaseType.linear));
		StartCoroutine (spawn ());
	}
	IEnumerator spawn ()
	{
        yield return new WaitForSeconds(3);
		// The loop stops once Score passes 10. Update sets Score to 111 at ten, which ends the
		// loop at its next check.
		while (Score<=10)
		{
		Debug.Log ("321");
		// The integer Range excludes its max, so rand is 1, 2 or 3 and one case always matches.
		int rand = Random.Range (1, 4);
		// X is spread between minus and plus spawnValues.x; Y and Z stay fixed.
		var spawnPos = new Vector3 (Random.Range (-spawnValues.x, spawnValues.x), spawnValues.y, spawnValues.z);
		switch (rand)
		{
		case 1:
		spawnObj = Instantiate (obstacle1, spawnPos, Quaternion.identity);
			break;
		case 2:
		spawnObj = Instantiate (obstacle2, spawnPos, Quaternion.identity);
			break;
        case 3:
		spawnObj = Instantiate (obstacle3, spawnPos, Quaternion.identity);
			break;
		}
		
		
		iTween.MoveTo (spawnObj, iTween.Hash ("y", 7f, "time", 10f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (3);
        }
	}
	
	void replayFunction ()
	{
		manager.setIce (null);
		manager.setLevel (0);
		manager.setConeName (null);
		manager.settrayname (null);
		// Disabling the button before the delayed Invoke keeps a double tap from queuing a second
		// reload.
		GameObject.Find ("replayBtn").GetComponent<tk2dButton> ().enabled = false;
		Invoke ("reloadAction", 0.5f);
	}
	void reloadAction ()
	{
		Application.LoadLevel (Application.loadedLevel);
        ShowAds.Instance.ShowUnityAd();
	}
	void homeFunction ()
	{
		GameObject.Find ("homeBtn").GetComponent<tk2dButton> ().enabled = false;
		Invoke ("homeAction", 0.5f);
	}
	void homeAction ()
	{
		Application.LoadLevel (0);
        ShowAds.Instance.ShowUnityAd();
	}
	void rateFunction ()
	{
		GameObject.Find ("rateBtn").GetComponent<tk2dButton> ().enabled = false;
		Invoke ("rateAction", 0.5f);
	}
	void rateAction ()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.bakinggame");
	}
	void Update ()
	{
        if (Score <= 10)
        {           
            scoreTxt.text = string.Format("" + Score);
            if (Score == 10)
            {
                GameObject.Find("tadaSound").GetComponent<AudioSource>().Play();
                GameObject.Find("welldone").GetComponent<AudioSource>().Play();
                // The tenth point ends the round the same way as touching a losing collider.
                destroyOnCollection.show = true;
                // Setting Score to 111 moves it past 10, so this block, the sounds and the text
                // update run only once, and the spawn loop ends.
                Score = 111;
            }
        }
	}
    IEnumerator next_btn()
    {
        yield return new WaitForSeconds(0.3f);
        Application.LoadLevel(Application.loadedLevel + 1);
    }
}
