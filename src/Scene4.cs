using UnityEngine;
using System.Collections;using UnityEngine.Advertisements;
using DG.Tweening;
/// <summary>
/// Drives the baking scene: open the oven, drag the mold in, bake on a timer, then reveal the Next
/// button.
/// </summary>
public class Scene4 : MonoBehaviour {
    public GameObject part;
    public Sprite cake;
    public GameObject smoke;
	// Use this for initialization
	void Start () {

    }
    /// <summary>
    /// Attaching Drag makes the object follow the player's finger; dragdestroy removes it again so
    /// the object stops responding.
    /// </summary>
    public void drag(GameObject Givenobject)
    {
        Givenobject.AddComponent<Drag>();
    }
    public void dragdestroy(GameObject Givenobject)
    {
        Destroy(Givenobject.GetComponent<Drag>());
    }
	// Update is called once per frame
	void Update () {
	}
    IEnumerator oven_door()

    {

        // The door button is disabled first so a second tap cannot restart the open sequence while
        // it is still running.
        GameObject.Find("Oven_Door").GetComponent<tk2dButton>().enabled = false; 
        Destroy(GameObject.Find("Indication"));
        iTween.RotateTo(GameObject.Find("Oven_Door"), iTween.Hash("y", -106f));//door open animation
        // Waits for the door rotation to finish before the mold slides out, so the two animations
        // do not overlap.
        yield return new WaitForSeconds(0.5f);
        GameObject.Find("Mold").transform.DOLocalMove(new Vector2(1.91f, -2.08f), 0.5f).OnComplete(mold_d);//mold set to movement that is animating

    }
    void mold_d()
    {
        GameObject.Find("Mold_Indication").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0.5f);//indication sprites set to enable
        GameObject.Find("Mixture2_1").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0.5f);
        GameObject.Find("Mold_Front1").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0.5f);
        GameObject.Find("Mold_Indication").GetComponent<ButtonEffect>().enabled = true;
        DOTween.Play("mold_scale");
        // Dragging is only enabled after the mold has reached its position, so the player cannot
        // grab it mid-tween.
        drag(GameObject.Find("Mold"));
        


    }
    public void mold_drag()

    {
        iTween.MoveTo(GameObject.Find("Mold"), iTween.Hash("x", -0.42f, "y", -0.94f));//mold goes inside oven
        StartCoroutine(mold_wait());


    }
    IEnumerator mold_wait()
    {
        // Raising the door's sorting order makes the closing door draw over the mold now sitting
        // inside the oven.
        GameObject.Find("Oven_Door").GetComponent<SpriteRenderer>().sortingOrder = 8;
        yield return new WaitForSeconds(0.5f);
        iTween.RotateTo(GameObject.Find("Oven_Door"), iTween.Hash("y", 0f));//door closing animation
        yield return new WaitForSeconds(0.5f);
        iTween.MoveTo(GameObject.Find("Timer"), iTween.Hash("x", 0.98f, "y", 2.75f, "easetype", iTween.EaseType.easeOutBack));//animation for timer
        yield return new WaitForSeconds(0.5f);
        GameObject.Find("Oven_Sound").GetComponent<AudioSource>().Play();//oven sounds
        GameObject.Find("Timer").GetComponent<tk2dSpriteAnimator>().Play();
        GameObject.Find("Timer_Sound").GetComponent<AudioSource>().Play();
        // The cake sprite is swapped in 5 seconds into the bake, while the door is closed, so the
        // change is hidden behind it.
        yield return new WaitForSeconds(5);
        GameObject.Find("Mixture2").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);//mixture and mixture which are in mold got disappear and the baked cake got appear
        GameObject.Find("Cake").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
        // The timer and oven sounds keep running for another 8 seconds, making the whole bake
        // about 13.5 seconds from door close to reopen.
        yield return new WaitForSeconds(8);
        GameObject.Find("Timer_Sound").GetComponent<AudioSource>().Stop();//sounds for timer and oven stops
        GameObject.Find("Oven_Sound").GetComponent<AudioSource>().Stop();
        iTween.MoveTo(GameObject.Find("Timer"), iTween.Hash("x", 10f, "easetype", iTween.EaseType.linear));//after finishing the baking process timer got disappear
        GameObject.Find("Oven_Done_Sound").GetComponent<AudioSource>().Play();//baking done sound
        yield return new WaitForSeconds(0.5f);
        iTween.RotateTo(GameObject.Find("Oven_Door"), iTween.Hash("y", -106f));//door opens
        smoke.GetComponent<ParticleSystem>().Play();
        GameObject.Find("Fragments").GetComponent<ParticleSystem>().Play();//confetti is playing
        GameObject.Find("Winning_Sound").GetComponent<AudioSource>().Play();//winning sound playing
        yield return new WaitForSeconds(0.5f);
        iTween.MoveTo(GameObject.Find("Next_Button"), iTween.Hash("x", 2.57f, "y", 3.82f));
        
    }
    IEnumerator next_btn()
    {
        GameObject.Find("Button_Sound").GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(0.3f);
        // Scenes are loaded by build index, so the decorating scene must come directly after this
        // one in the build settings.
        Application.LoadLevel(Application.loadedLevel + 1);
    }

}
