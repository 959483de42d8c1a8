/*
 * Swaps a SpriteRenderer's sprite through animArray, waiting time seconds before each frame.
 * waitforAnim plays forward on its own object and starts itself again when loop is set.
 * repeatAnimation plays frames 13 down to 0 on an object found by name.
 */
using UnityEngine;
using System.Collections;

public class BlinkAnimation : MonoBehaviour {

    public Sprite[] animArray;
    public bool loop;
    public float time = 0.5f;
	// Use this for initialization
	void Start () {
	
	}
   void statCardAnimation()
   {
       StartCoroutine(waitforAnim());
   }

   IEnumerator waitforAnim()
   {
      

       for (int i = 0; i < animArray.Length; i++)
       {
           yield return new WaitForSeconds(time);
           gameObject.GetComponent<SpriteRenderer>().sprite = animArray[i];
       }
        if (loop)
       {
           StartCoroutine(waitforAnim());
       }
   }
   public void repeatAnimation(string name)
   {
       StartCoroutine(repeatAnimation2(name));
   }
   IEnumerator repeatAnimation2(string name)
   {
       // The indexes 13 to 0 are fixed, so animArray needs at least 14 sprites.
       for (int i = 13; i >= 0; i--)
       {
           yield return new WaitForSeconds(time);
           GameObject.Find(name).GetComponent<SpriteRenderer>().sprite = animArray[i];
       }
   }
}
