/*
 * Runs the eating step after decorating. Start restores the background chosen in Scene5, turns the
 * carried-over Cake into a tap target and freezes the toppings, and each tap on the cake raises
 * GameManager.Instance.eat. Update shows the end buttons once five bites are counted, and the
 * button coroutines either reload this scene or load scene 0 or 1.
 */
using UnityEngine;
using System.Collections;using UnityEngine.Advertisements;
public class Scene6 : MonoBehaviour {
    bool buttonsShown;
    public GameObject p;
    IEnumerator Start()
    {
        buttonsShown = false;
        // The counter lives on GameManager, so it must be zeroed here or a replay would start with
        // old bites.
        GameManager.Instance.eat = 0;
        GameObject.Find("BG").GetComponent<tk2dSprite>().SetSprite(GameManager.Instance.bg);
        // Each tap on the carried-over cake is one bite: its button sends eat_btn to this scene.
        GameObject cake = GameObject.Find("Cake");
        // The Cake survives reloads, so after Eat Again it already has the button; adding one only
        // when it is missing avoids a second button on the same object.
        if (cake.GetComponent<tk2dButton>() == null)
        {
            cake.AddComponent<tk2dButton>().messageName = "eat_btn";
        }
        cake.GetComponent<tk2dButton>().targetObject = gameObject;
        // After 0.3 s the toppings are frozen: each child of Topping_Container loses its collider
        // and its Lean rotate and scale components, so pieces can no longer be moved or resized.
        yield return new WaitForSeconds(0.3f);
        for (int a = 0; a < GameObject.Find("Topping_Container").transform.childCount; a++)
        {

            GameObject.Find("Topping_Container").transform.GetChild(a).GetComponent<BoxCollider>().enabled = false;
            Destroy(GameObject.Find("Topping_Container").transform.GetChild(a).gameObject.GetComponent<Lean.Touch.LeanRotate>());
            Destroy(GameObject.Find("Topping_Container").transform.GetChild(a).gameObject.GetComponent<Lean.Touch.LeanScale>());
        }
    }
	// Update is called once per frame
	void Update () {
        if (!buttonsShown)
        {
            // Five bites end the round; buttonsShown makes sure the buttons animate in only once.
            if (GameManager.Instance.eat >= 5)
            {
                buttonsShown = true;
                iTween.MoveTo(GameObject.Find("Eat_Again"), iTween.Hash("x", 1.97f, "y", 2.7f));//animation for eatagain button
                iTween.MoveTo(GameObject.Find("Home_Button"), iTween.Hash("x", -2.47f, "y", 2.92f));//animation for home button
                iTween.MoveTo(GameObject.Find("Replay_Button"), iTween.Hash("x", -2.42f, "y", 1.57f));//animation for replay button
            }
        }
	}
    void eat_btn()
    {
        GameManager.Instance.eat++;
    }
    IEnumerator eat_again_btn()
    {
        GameObject.Find("Button_Sound").GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(0.3f);
        // Cake is not destroyed here, so the same decorated cake comes back, and Start resets the
        // bite count.
        Application.LoadLevel(Application.loadedLevel);
        ShowAds.Instance.ShowUnityAd();
    }
    IEnumerator home_btn()
    {
        ShowAds.Instance.ShowAdmobInterstitial();
        GameObject.Find("Button_Sound").GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(0.3f);
        // Scene5 kept Cake with DontDestroyOnLoad, so it has to be destroyed by hand or it would
        // carry into the loaded scene.
        Destroy(GameObject.Find("Cake"));
        ShowAds.Instance.InitializeAdmobInterstitial();
        Application.LoadLevel(0);
        
    }
    IEnumerator replay_btn()
    {
        ShowAds.Instance.ShowAdmobInterstitial();
        GameObject.Find("Button_Sound").GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(0.3f);
        Destroy(GameObject.Find("Cake"));
        ShowAds.Instance.InitializeAdmobInterstitial();
        Application.LoadLevel(1);
      
    }
}
