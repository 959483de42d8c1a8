using UnityEngine;

public class BgSoundScript : MonoBehaviour {

	// Use this for initialization
	void Start () 
    {
        // Kept across scene loads so the background music does not restart on every scene change.
        DontDestroyOnLoad(gameObject);

        // The isPlaying check stops a second Start from restarting the music partway through.
        if (!GameObject.Find("s_bg").GetComponent<AudioSource>().isPlaying)
        {
            GameObject.Find("s_bg").GetComponent<AudioSource>().Play();
        }   
	}
	
	// Update is called once per frame
	void Update () 
    {
	}
}
