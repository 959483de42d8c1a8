/*
 * Makes a tk2dSprite flicker: it turns fully transparent for a random 0 to 2 s, then opaque for 0
 * to 1 s, and blinkEffect starts a fresh copy of itself to repeat while the object lives.
 */
using UnityEngine;
using System.Collections;

public class BlinkEffect : MonoBehaviour {

    float time;
    // Use this for initialization
    void Start()
    {
        StartCoroutine(blinkEffect());
    }
   
    // Update is called once per frame
    void Update ()
    {
	
	}

    IEnumerator blinkEffect()
    {
        GetComponent<tk2dSprite>().color = new Color(1,1,1,0);
        time = Random.Range(0, 2.0f);
        yield return new WaitForSeconds(time);
        GetComponent<tk2dSprite>().color = new Color(1,1,1,1);
        time = Random.Range(0, 1.0f);
        yield return new WaitForSeconds(time);
       
       StartCoroutine(blinkEffect());
    }
}
