/*
 * Runs the cake-decorating step. Each icon method opens one of five pick panels, and the matching
 * coroutine applies the card named by GetName.clickedCardName as a glaze sprite, a background or a
 * new topping piece, then counts the pick. Update watches the five counters and fires the win
 * effects once all of them are non-zero. The chosen background is stored in GameManager for the
 * next scene, and next_btn keeps the Cake object alive across the load so that scene can find it.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;using UnityEngine.UI;
public class Scene5 : MonoBehaviour {
    /// <summary>
    /// Five picker panels: each *_icon method hides the other four and shows one, so at most one is
    /// open after an icon press. pref_obj is the prefab cloned for every topping, fruit and
    /// chocolate piece.
    /// </summary>
    public GameObject melt_box, bg_box, topping_box, fruit_box, chocolate_box, pref_obj;
    /// <summary>
    /// Holds only the latest clone. Each pick overwrites it, and earlier pieces live on as children
    /// of Topping_Container.
    /// </summary>
    GameObject piece;
    /// <summary>
    /// Played once, on the win in Update.
    /// </summary>
    public GameObject part;
    /// <summary>
    /// Played on every background pick in bg_btn.
    /// </summary>
    public GameObject part2;
    public ScrollRect buttons;
    /// <summary>
    /// One count for each kind of pick; the win check needs every one to be at least 1.
    /// </summary>
    int meltCount = 0, bgCount = 0, toppingCount = 0, fruitCount = 0, chocolateCount = 0;
    bool won;
	// Use this for initialization
	void Start () {

        Input.multiTouchEnabled = true;
        // Slides the button strip from 0 to 1 over 0.5 s, after a 0.5 s wait.
        StartCoroutine(AutoScroll(buttons, 0.0f, 1f, 0.5f));
    }

    IEnumerator AutoScroll(ScrollRect scrollRect, float startPosition, float endPosition, float duration)
    {
        yield return new WaitForSeconds(0.5f);

        print("L");
        float t = 0f;
        while (t < 1f)
        {
            // t grows by the frame's share of duration. At 60 fps and 0.5 s each step is about
            // 0.033, so the scroll takes about 30 frames. Lerp clamps t, so the last frame lands
            // exactly on endPosition even when t passes 1.
            t += Time.deltaTime / duration;
            scrollRect.horizontalNormalizedPosition = Mathf.Lerp(startPosition, endPosition, t);
            yield return null;//Method returned IEnumerator in every frame
        }
    }
	// Update is called once per frame
	void Update () {
        if (!won)
        {
            // The counters only grow, so picking the glaze twice does not stand in for an empty
            // category. At least one pick of each of the five kinds is needed.
            if (meltCount >= 1 && bgCount >= 1 && toppingCount >= 1 && fruitCount >= 1 && chocolateCount >= 1)
            {
                // won latches after the first success so the particles, sound and button move
                // play once, even though the counters keep rising.
                won = true;
                part.GetComponent<ParticleSystem>().Play();
                GameObject.Find("Winning_Sound").GetComponent<AudioSource>().Play();
                iTween.MoveTo(GameObject.Find("Next_Button"), iTween.Hash("x", 2.69f, "y", 1.7f));
            }
           
        }
	}
    IEnumerator next_btn()
    {
        GameObject.Find("Button_Sound").GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(0.3f);
        // Cake is marked to survive the load; Scene6 looks it up by name and makes it the tap
        // target for eating.
        DontDestroyOnLoad(GameObject.Find("Cake"));
        Application.LoadLevel(Application.loadedLevel + 1);
    }
    public void melt_icon()
    {
        GameObject.Find("Panel_Button_Sound").GetComponent<AudioSource>().Play();
        bg_box.SetActive(false);
        topping_box.SetActive(false);
        fruit_box.SetActive(false);
        chocolate_box.SetActive(false);
        melt_box.SetActive(true);
    }
    IEnumerator melt_btn()
    {
        GameObject.Find("Box_Button_Sound").GetComponent<AudioSource>().Play();
        // The sprite switches before the wait, so the choice shows at once, while the panel closes
        // 0.2 s later.
        GameObject.Find("Melt_Chocolate_on_Cake").GetComponent<tk2dSprite>().SetSprite(GetName.clickedCardName);
        yield return new WaitForSeconds(0.2f);
        melt_box.SetActive(false);
        // Each known glaze name gets its own scale and offset, and DOLocalMove with a 0 duration
        // puts it there at once. A name that matches none of Melt1 to Melt9 keeps whatever scale
        // and position the last match left.
        if (GetName.clickedCardName == "Melt9")
        {
            GameObject.Find("Melt_Chocolate_on_Cake").transform.localScale = Vector2.one;
            GameObject.Find("Melt_Chocolate_on_Cake").transform.DOLocalMove(new Vector2(0.0117763f, 0.9109232f), 0);
        }
        if (GetName.clickedCardName == "Melt1")
        {
            GameObject.Find("Melt_Chocolate_on_Cake").transform.localScale = new Vector2(1.1f, 1);
            GameObject.Find("Melt_Chocolate_on_Cake").transform.DOLocalMove(new Vector2(0.0592726f, 0.6259444f), 0); 
        }
        if (GetName.clickedCardName == "Melt2")
        {
            GameObject.Find("Melt_Chocolate_on_Cake").transform.localScale = Vector2.one;
            GameObject.Find("Melt_Chocolate_on_Cake").transform.DOLocalMove(new Vector2(0.0592726f, 0.6259444f), 0);
        }
        if (GetName.clickedCardName == "Melt3")
        {
            GameObject.Find("Melt_Chocolate_on_Cake").transform.localScale = new Vector2(1.1f, 1);
            GameObject.Find("Melt_Chocolate_on_Cake").transform.DOLocalMove(new Vector2(0.0592726f, 0.6259444f), 0); 
        }
        if (GetName.clickedCardName == "Melt4")
        {
            GameObject.Find("Melt_Chocolate_on_Cake").transform.localScale = Vector2.one;
            GameObject.Find("Melt_Chocolate_on_Cake").transform.DOLocalMove(new Vector2(0.0467535f, 0.7010601f), 0);
        }
        if (GetName.clickedCardName == "Melt5")
        {
            GameObject.Find("Melt_Chocolate_on_Cake").transform.localScale = Vector2.one;
            GameObject.Find("Melt_Chocolate_on_Cake").transform.DOLocalMove(new Vector2(0.1196472f, 0.6698198f), 0);
        }
        if (GetName.clickedCardName == "Melt6")
        {
            GameObject.Find("Melt_Chocolate_on_Cake").transform.localScale = Vector2.one;
            GameObject.Find("Melt_Chocolate_on_Cake").transform.DOLocalMove(new Vector2(0.056158f, 1.150525f), 0);
        }
        if (GetName.clickedCardName == "Melt7")
        {
            GameObject.Find("Melt_Chocolate_on_Cake").transform.localScale = Vector2.one;
            GameObject.Find("Melt_Chocolate_on_Cake").transform.DOLocalMove(new Vector2(0.0833677f, 0.5700505f), 0);
        }
        if (GetName.clickedCardName == "Melt8")
        {
            GameObject.Find("Melt_Chocolate_on_Cake").transform.localScale = Vector2.one;
            GameObject.Find("Melt_Chocolate_on_Cake").transform.DOLocalMove(new Vector2(0.0924374f, 0.6970292f), 0); 
        }
        // Alpha is forced to 1 on every glaze pick, and meltCount counts every pick, not distinct
        // glazes.
        GameObject.Find("Melt_Chocolate_on_Cake").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1);
        meltCount++;
    }

    public void bg_icon()
    {
        GameObject.Find("Panel_Button_Sound").GetComponent<AudioSource>().Play();
        melt_box.SetActive(false);
        topping_box.SetActive(false);
        fruit_box.SetActive(false);
        chocolate_box.SetActive(false);
        bg_box.SetActive(true);
    }
    IEnumerator bg_btn()
    {
        GameObject.Find("Box_Button_Sound").GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(0.2f);
        bg_box.SetActive(false);
        // The background changes after the 0.2 s wait. Its name is also saved in
        // GameManager.Instance.bg, which Scene6 reads to show the same background.
        GameObject.Find("BG").GetComponent<tk2dSprite>().SetSprite(GetName.clickedCardName);
        part2.GetComponent<ParticleSystem>().Play();
        GameObject.Find("Winning_Sound1").GetComponent<AudioSource>().Play();
        GameManager.Instance.bg = GetName.clickedCardName;
        bgCount++;
    }
    public void topping_icon()
    {
        GameObject.Find("Panel_Button_Sound").GetComponent<AudioSource>().Play();
        melt_box.SetActive(false);
        bg_box.SetActive(false);
        fruit_box.SetActive(false);
        chocolate_box.SetActive(false);
        topping_box.SetActive(true);
    }
    IEnumerator top_btn()
    {
        GameObject.Find("Box_Button_Sound").GetComponent<AudioSource>().Play();
        // The landing spot is drawn before the wait: X between -1.86 and 1.98, and Y between the
        // bounds 0.28 and -0.5.
        float PosX = UnityEngine.Random.Range(-1.86f, 1.98f);
        float PosY = UnityEngine.Random.Range(0.28f, -0.5f);
        yield return new WaitForSeconds(0.2f);
        topping_box.SetActive(false);
        // Each pick clones a new piece that starts at a fixed point high on screen and tweens to
        // the random spot in 0.2 s.
        piece = Instantiate(pref_obj);
        piece.transform.position = new Vector3(0.169002f, 6.161102f, 0);
        piece.GetComponent<tk2dSprite>().SetSprite(GetName.clickedCardName);
        piece.transform.DOLocalMove(new Vector2(PosX, PosY), 0.2f);
        // The parent is set in the same frame, before the tween runs, so the random target is a
        // local position inside Topping_Container; Scene6 later walks that container's children.
        piece.transform.parent = GameObject.Find("Topping_Container").transform;
        // Collider size differs by kind: 1.3 x 1.07 for toppings, 2.67 x 1.3 for fruit and 2.3 x
        // 1.57 for chocolate.
        piece.GetComponent<BoxCollider>().size = new Vector2(1.3f, 1.07f);
        toppingCount++;
        // Enabled after any topping, fruit or chocolate pick; nothing in this class hides it
        // again.
        GameObject.Find("ROTATE").GetComponent<SpriteRenderer>().enabled = true;
    }

    public void fruit_icon()
    {
        GameObject.Find("Panel_Button_Sound").GetComponent<AudioSource>().Play();
        melt_box.SetActive(false);
        bg_box.SetActive(false);
        topping_box.SetActive(false);
        chocolate_box.SetActive(false);
        fruit_box.SetActive(true);
    }
    IEnumerator fruit_btn()
    {
        GameObject.Find("Box_Button_Sound").GetComponent<AudioSource>().Play();
        float PosX = UnityEngine.Random.Range(-1.86f, 1.98f);
        float PosY = UnityEngine.Random.Range(0.28f, -0.5f);
        yield return new WaitForSeconds(0.2f);
        fruit_box.SetActive(false);
        piece = Instantiate(pref_obj);
        piece.transform.position = new Vector3(0.169002f, 6.161102f, 0);
        // Fruit pieces are set to half scale and chocolate pieces to 0.6, while toppings keep the
        // prefab's scale.
        piece.transform.localScale = new Vector2(0.5f, 0.5f);
        piece.GetComponent<tk2dSprite>().SetSprite(GetName.clickedCardName);
        piece.transform.DOLocalMove(new Vector2(PosX, PosY), 0.2f);
        piece.transform.parent = GameObject.Find("Topping_Container").transform;
        piece.GetComponent<BoxCollider>().size = new Vector2(2.67f, 1.3f);
        fruitCount++;
        GameObject.Find("ROTATE").GetComponent<SpriteRenderer>().enabled = true;
    }

    public void chocolate_icon()
    {
        GameObject.Find("Panel_Button_Sound").GetComponent<AudioSource>().Play();
        melt_box.SetActive(false);
        bg_box.SetActive(false);
        topping_box.SetActive(false);
        fruit_box.SetActive(false);
        chocolate_box.SetActive(true);
    }
    IEnumerator choc_btn()
    {
        GameObject.Find("Box_Button_Sound").GetComponent<AudioSource>().Play();
        float PosX = UnityEngine.Random.Range(-1.86f, 1.98f);
        float PosY = UnityEngine.Random.Range(0.28f, -0.5f);
        yield return new WaitForSeconds(0.2f);
        chocolate_box.SetActive(false);
        piece = Instantiate(pref_obj);
        piece.transform.position = new Vector3(0.169002f, 6.161102f, 0);
        piece.transform.localScale = new Vector2(0.6f, 0.6f);
        piece.GetComponent<tk2dSprite>().SetSprite(GetName.clickedCardName);
        piece.transform.DOLocalMove(new Vector2(PosX, PosY), 0.2f);
        piece.transform.parent = GameObject.Find("Topping_Container").transform;
        piece.GetComponent<BoxCollider>().size = new Vector2(2.3f, 1.57f);
        chocolateCount++;
        GameObject.Find("ROTATE").GetComponent<SpriteRenderer>().enabled = true;
    }
}
