using UnityEngine;

/// <summary>
/// Makes an arrow pulse by ping-ponging its x scale to 0.98 for as long as it exists.
/// </summary>
public class ArrowEffect : MonoBehaviour {

	// Use this for initialization
	void Start () 
    {
        iTween.ScaleTo(gameObject, iTween.Hash("x", 0.98, "loopType", iTween.LoopType.pingPong, "speed", 0.1f, "easeType", iTween.EaseType.linear));
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}
}
