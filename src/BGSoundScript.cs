using UnityEngine;

public class BgSoundScript : MonoBehaviour {

    // The copy kept from the first load; a copy laid by a later load of the menu removes itself.
    static BgSoundScript instance;

	// Use this for initialization
	void Start () 
    {
        if (instance != null)
        {
            Destroy(gameObject);
            return;
        }
        instance = this;

        // Kept across scene loads so the background music does not restart on every scene change.
        DontDestroyOnLoad(gameObject);

        // The music is started only if it is not already playing; later copies never get here.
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
