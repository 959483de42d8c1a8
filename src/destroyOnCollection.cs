/*
 * Reacts to 2D trigger contacts according to the name of the object this script is on: collider1
 * removes obstacles, collider1 and collider2 end the round when a doll touches them, and cone1 or
 * cone2 add a point and remove themselves. Ending the round sets the static show flag. On the next
 * Update of any instance, that flag disables both jump controls and starts the menu coroutine.
 */
using UnityEngine;
using System.Collections;
public class destroyOnCollection : MonoBehaviour
{
    /// <summary>
    /// Shared by every instance, so a loss seen by one collider is handled by whichever instance
    /// runs Update first; that instance clears it, so the menu starts once.
    /// </summary>
    public static bool show = false;
    void Start()
    {

    }
    void OnTriggerEnter2D(Collider2D other)
    {
        // The collider1 checks come first, and only collider1 destroys obstacles; an obstacle
        // touching a cone or collider2 has no effect.
        if (gameObject.transform.name == "collider1" && other.transform.CompareTag("obstacle"))
        {
            Destroy(other.gameObject);
        }
        else if (gameObject.transform.name == "collider1" && other.transform.CompareTag("doll"))
        {
            Destroy(other.gameObject);
            GameObject.Find("loseSound").GetComponent<AudioSource>().Play();
            show = true;
        }
        else if (gameObject.transform.name == "cone1" && other.transform.CompareTag("doll"))
        {
            // The cone removes itself rather than the doll, so the doll stays in play after
            // scoring.
            Destroy(gameObject);
            GameObject.Find("pointSound").GetComponent<AudioSource>().Play();
            Spawning.Score++;
        }
        else if (gameObject.transform.name == "cone2" && other.transform.CompareTag("doll"))
        {
            Destroy(gameObject);
            GameObject.Find("pointSound").GetComponent<AudioSource>().Play();
            Spawning.Score++;
        }
        else if (gameObject.transform.name == "collider2" && other.transform.CompareTag("doll"))
        {
            show = true;
            GameObject.Find("loseSound").GetComponent<AudioSource>().Play();
            Destroy(other.gameObject);
        }
    } //fun
    IEnumerator showMenu()
    {
        // The one second delay lets the loss sound play before the background tween pauses and the
        // menu scales to full size over 0.3 seconds.
        yield return new WaitForSeconds(1);
        iTween.Pause(GameObject.Find("bg"));
        iTween.ScaleTo(GameObject.Find("menu"), iTween.Hash("x", 1f, "y", 1f, "time", 0.3f, "easetype", iTween.EaseType.easeOutBounce));
        // This wait matches the 0.3 second scale, so the button colliders are resized only after
        // the menu animation finishes.
        yield return new WaitForSeconds(0.3f);
        GameObject.Find("replayBtn").GetComponent<BoxCollider>().size = new Vector3(1, 1, 1);
        GameObject.Find("homeBtn").GetComponent<BoxCollider>().size = new Vector3(1, 1, 1);
        GameObject.Find("rateBtn").GetComponent<BoxCollider>().size = new Vector3(1, 1, 1);
        GameObject.Find("Next_Button").GetComponent<BoxCollider>().size = new Vector3(1, 1, 1);
        GameObject.Find("replayBtn").GetComponent<BoxCollider>().center = new Vector3(0, 0, 0);
        GameObject.Find("homeBtn").GetComponent<BoxCollider>().center = new Vector3(0, 0, 0);
        GameObject.Find("rateBtn").GetComponent<BoxCollider>().center = new Vector3(0, 0, 0);
        GameObject.Find("Next_Button").GetComponent<BoxCollider>().center = new Vector3(0, 0, 0);
    }
    void Update()
    {
        // Raised by a losing collider, or by Spawning at the tenth point, in whichever order the
        // Updates run.
        if (show == true)
        {
            // Removing the jump scripts stops their Update from moving the character once the
            // round is over.
            Destroy(GameObject.Find("leftJump").GetComponent<moveLeft>());
            Destroy(GameObject.Find("rightJump").GetComponent<MoveRight>());
            StartCoroutine(showMenu());
            show = false;
        }
    } //fun
}//cls
