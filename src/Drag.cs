/*
 * Lets the player drag a scene object with the mouse and drives recipe steps by the object's name.
 * On press it records the start position, fires ActionDownEvent, plays the pick sound and pauses
 * that object's DOTween scale tween by id. On release it snaps the object back, fires
 * ActionUpEvent and resumes the tween. While dragging, each ingredient compares the cursor with
 * the bounds of its matching "_Indication" object; on a hit it notifies Scene2, Scene3 or Scene4
 * and destroys the indicator. The Blender instead plays a mixing animation while inside a fixed
 * area, and all sounds, indicators and scene objects are found by name.
 */
using DG.Tweening;
using System;
using UnityEngine;

// Make sure there's a Collider to click on!
[RequireComponent(typeof(BoxCollider))]
public class Drag : MonoBehaviour
{
    /// <summary>
    /// Only its z is read, and nothing here assigns it, so screen-to-world conversion always uses
    /// depth 0.
    /// </summary>
    Vector3 screenPoint;
    /// <summary>
    /// Gap between the object and the cursor's world point at press. Adding it while dragging keeps
    /// the grab point: with the object at (1, 2) and the cursor at (0.8, 2.1), offset is (0.2,
    /// -0.1).
    /// </summary>
    Vector3 offset;
    public event Action ActionDownEvent;
    public event Action ActionMoveEvent;
    public event Action ActionUpEvent;
    /// <summary>
    /// Position at press; OnMouseUp moves the object back here, so a drag that does not end the
    /// step returns the item to its place.
    /// </summary>
    Vector3 pos;
    /// <summary>
    /// 0 until the Blender first enters the mixing area, then 1 for the life of this component; it
    /// chooses between starting and resuming the mixture animation, and whether leaving the area
    /// pauses it.
    /// </summary>
    private int mixStarted;

    void Start()
    {
        // One pointer only, so a second finger cannot produce extra mouse events.
        Input.multiTouchEnabled = false;
    }
    void OnMouseDown()
    {
        // Store the point where the mouse button went down
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
        Cursor.visible = true;
        pos = gameObject.transform.position;
        // The event is null until something subscribes, so it is only invoked when there are
        // listeners.
        if (ActionDownEvent != null)
        {
            ActionDownEvent();
        }
        // Requires an object named Pick_Sound with an AudioSource; GameObject.Find returns null
        // otherwise and the call throws.
        GameObject.Find("Pick_Sound").GetComponent<AudioSource>().Play();

        // Each item pauses only its own idle scale tween, selected by DOTween id, so it stops
        // pulsing while held; OnMouseUp plays the same id again.
        if (transform.name == "Flour")
        {
            DOTween.Pause("flour_scale");
        }
        if (transform.name == "Sugar")
        {
            DOTween.Pause("sugar_scale");
        }
        if (transform.name == "Chocolate")
        {
            DOTween.Pause("chocolate_scale");
        }
        if (transform.name == "Milk")
        {
            DOTween.Pause("milk_scale");
        }
        if (transform.name == "Egg")
        {
            DOTween.Pause("egg_scale");
        }
        // Holding the Blender hides both of its indicator sprites by setting alpha to 0, tilts it
        // to -90 degrees, starts its sound, calls b_anim and clears h on Scene2. OnMouseUp
        // reverses each of these.
        if (transform.name == "Blender")
        {
            DOTween.Pause("blender_scale");
            DOTween.Pause("blender");
            GameObject.Find("Blender_Indication").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0);
            GameObject.Find("B_Indication").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0);
            iTween.RotateTo(gameObject, iTween.Hash("z", -90f));
            GameObject.Find("Blender_Sound").GetComponent<AudioSource>().Play();
            FindObjectOfType<Scene2>().b_anim();
            FindObjectOfType<Scene2>().h = false;
            
        }
        if (transform.name == "Bowl")
        {
            DOTween.Pause("bowl_scale");
        }
        if (transform.name == "Mold")
        {
            DOTween.Pause("mold_scale");
        }

    }

    /// <summary>
    /// Unity calls this every frame while the button stays down after OnMouseDown on this collider.
    /// </summary>
    void OnMouseDrag()
    {
        Vector3 cursorPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);

        Vector3 cursorPosition = Camera.main.ScreenToWorldPoint(cursorPoint) + offset;
        transform.position = cursorPosition;

        if (ActionMoveEvent != null)
        {
            ActionMoveEvent();
        }
       

        // The hit test uses the cursor position, not the object's, against the indicator's
        // axis-aligned renderer bounds with strict comparisons. For bounds x 1..2 and y -1..0, a
        // cursor at (1.5, -0.5) counts as a drop, and one exactly on x = 1 does not.
        if (transform.name == "Flour")
        {
            if (cursorPosition.x > GameObject.Find("Flour_Indication").transform.GetComponent<Renderer>().bounds.min.x)
            {
                if (cursorPosition.x < GameObject.Find("Flour_Indication").transform.GetComponent<Renderer>().bounds.max.x)
                {
                    if (cursorPosition.y > GameObject.Find("Flour_Indication").transform.GetComponent<Renderer>().bounds.min.y)
                    {
                        if (cursorPosition.y < GameObject.Find("Flour_Indication").transform.GetComponent<Renderer>().bounds.max.y)
                        {
                            // Scene2 is told first, the indicator is destroyed next, and only then
                            // is the item's name passed to drag_function.
                            FindObjectOfType<Scene2>().dragdestroy(gameObject);
                            Destroy(GameObject.Find("Flour_Indication"));
                            FindObjectOfType<Scene2>().drag_function(transform.name);
                        }
                    }
                }
            }
        }
        if (transform.name == "Sugar")
        {
            if (cursorPosition.x > GameObject.Find("Sugar_Indication").transform.GetComponent<Renderer>().bounds.min.x)
            {
                if (cursorPosition.x < GameObject.Find("Sugar_Indication").transform.GetComponent<Renderer>().bounds.max.x)
                {
                    if (cursorPosition.y > GameObject.Find("Sugar_Indication").transform.GetComponent<Renderer>().bounds.min.y)
                    {
                        if (cursorPosition.y < GameObject.Find("Sugar_Indication").transform.GetComponent<Renderer>().bounds.max.y)
                        {
                            FindObjectOfType<Scene2>().dragdestroy(gameObject);
                            Destroy(GameObject.Find("Sugar_Indication"));
                            FindObjectOfType<Scene2>().drag_function(transform.name);
                        }
                    }
                }
            }

        }
        if (transform.name == "Chocolate")
        {
            if (cursorPosition.x > GameObject.Find("Chocolate_Indication").transform.GetComponent<Renderer>().bounds.min.x)
            {
                if (cursorPosition.x < GameObject.Find("Chocolate_Indication").transform.GetComponent<Renderer>().bounds.max.x)
                {
                    if (cursorPosition.y > GameObject.Find("Chocolate_Indication").transform.GetComponent<Renderer>().bounds.min.y)
                    {
                        if (cursorPosition.y < GameObject.Find("Chocolate_Indication").transform.GetComponent<Renderer>().bounds.max.y)
                        {
                            FindObjectOfType<Scene2>().dragdestroy(gameObject);
                            Destroy(GameObject.Find("Chocolate_Indication"));
                            FindObjectOfType<Scene2>().drag_function(transform.name);
                        }
                    }
                }
            }
        }
        if (transform.name == "Milk")
        {
            if (cursorPosition.x > GameObject.Find("Milk_Indication").transform.GetComponent<Renderer>().bounds.min.x)
            {
                if (cursorPosition.x < GameObject.Find("Milk_Indication").transform.GetComponent<Renderer>().bounds.max.x)
                {
                    if (cursorPosition.y > GameObject.Find("Milk_Indication").transform.GetComponent<Renderer>().bounds.min.y)
                    {
                        if (cursorPosition.y < GameObject.Find("Milk_Indication").transform.GetComponent<Renderer>().bounds.max.y)
                        {
                            FindObjectOfType<Scene2>().dragdestroy(gameObject);
                            Destroy(GameObject.Find("Milk_Indication"));
                            FindObjectOfType<Scene2>().drag_function(transform.name);
                        }
                    }
                }
            }
        }
        // Egg shares the same bounds test but calls egg_drag rather than drag_function.
        if (transform.name == "Egg")
        {
            if (cursorPosition.x > GameObject.Find("Egg_Indication").transform.GetComponent<Renderer>().bounds.min.x)
            {
                if (cursorPosition.x < GameObject.Find("Egg_Indication").transform.GetComponent<Renderer>().bounds.max.x)
                {
                    if (cursorPosition.y > GameObject.Find("Egg_Indication").transform.GetComponent<Renderer>().bounds.min.y)
                    {
                        if (cursorPosition.y < GameObject.Find("Egg_Indication").transform.GetComponent<Renderer>().bounds.max.y)
                        {
                            FindObjectOfType<Scene2>().dragdestroy(gameObject);
                            Destroy(GameObject.Find("Egg_Indication"));
                            FindObjectOfType<Scene2>().egg_drag();
                        }
                    }
                }
            }
        }

        // The Blender tests the object's own position, not the cursor, against the fixed area x in
        // (-0.93, 1.32) and y in (-0.99, -0.05). Inside, the mixture becomes fully opaque;
        // outside, the animation pauses only once mixing has begun.
        if (transform.name == "Blender")
        {
            if (transform.position.x > -0.93f && transform.position.x < 1.32f && transform.position.y < -0.05f && transform.position.y > -0.99f)
            {
                GameObject.Find("Mixture").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);

                // On the first entry the four in-bowl ingredient sprites are hidden and the
                // animation starts; each later entry only resumes it.
                if (mixStarted == 0)
                {
                    GameObject.Find("Flour_in_Bowl").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0);
                    GameObject.Find("Sugar_in_Bowl").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0);
                    GameObject.Find("Chocolate_in_Bowl").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0);
                    GameObject.Find("Milk_in_Bowl").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0);
                    GameObject.Find("Mixture").GetComponent<tk2dSpriteAnimator>().Play();
                    mixStarted = 1;
                }
                else
                {
                    GameObject.Find("Mixture").GetComponent<tk2dSpriteAnimator>().Resume();
                }
            }
            else
            {
                if (mixStarted == 1)
                {
                    GameObject.Find("Mixture").GetComponent<tk2dSpriteAnimator>().Pause();

                }
            }
            // The clamp runs after the area test, so that test sees the unclamped position.
            // Dragging to x = 1.4 fails the test and pauses mixing, then the object is placed at x
            // = 1.17.
            if (gameObject.transform.position.x > 1.17f)
            {
                // The Vector2 becomes a Vector3 with z = 0, so each clamp also moves the object to
                // depth 0.
                gameObject.transform.position = new Vector2(1.17f, gameObject.transform.position.y);
            }
            if (gameObject.transform.position.x < -0.55f)
            {
                gameObject.transform.position = new Vector2(-0.55f, gameObject.transform.position.y);
            }
            // Only a lower y limit of -0.98 exists; y has no upper limit here.
            if(gameObject.transform.position.y<-0.98f)
            {
                gameObject.transform.position = new Vector2(gameObject.transform.position.x, -0.98f);
            }
        }

        // Bowl and Mold repeat the bounds test but report to Scene3 and Scene4 respectively.
        if (transform.name == "Bowl")
        {
            
            if (cursorPosition.x > GameObject.Find("Bowl_Indication").transform.GetComponent<Renderer>().bounds.min.x)
            {
                if (cursorPosition.x < GameObject.Find("Bowl_Indication").transform.GetComponent<Renderer>().bounds.max.x)
                {
                    if (cursorPosition.y > GameObject.Find("Bowl_Indication").transform.GetComponent<Renderer>().bounds.min.y)
                    {
                        if (cursorPosition.y < GameObject.Find("Bowl_Indication").transform.GetComponent<Renderer>().bounds.max.y)
                        {
                            FindObjectOfType<Scene3>().dragdestroy(gameObject);
                            Destroy(GameObject.Find("Bowl_Indication"));
                            FindObjectOfType<Scene3>().bowl_drag();
                        }
                    }
                }
            }

        }
        if (transform.name == "Mold")
        {
            if (cursorPosition.x > GameObject.Find("Mold_Indication").transform.GetComponent<Renderer>().bounds.min.x)
            {
                if (cursorPosition.x < GameObject.Find("Mold_Indication").transform.GetComponent<Renderer>().bounds.max.x)
                {
                    if (cursorPosition.y > GameObject.Find("Mold_Indication").transform.GetComponent<Renderer>().bounds.min.y)
                    {
                        if (cursorPosition.y < GameObject.Find("Mold_Indication").transform.GetComponent<Renderer>().bounds.max.y)
                        {
                            FindObjectOfType<Scene4>().dragdestroy(gameObject);
                            Destroy(GameObject.Find("Mold_Indication"));
                            FindObjectOfType<Scene4>().mold_drag();
                        }
                    }
                }
            }
        }

    }

    /// <summary>
    /// On release every object snaps back to pos, even after a successful drop, before its own
    /// tween is resumed.
    /// </summary>
    void OnMouseUp()
    {
        Cursor.visible = true;
        gameObject.transform.position = pos;
        if (ActionUpEvent != null)
        {
            ActionUpEvent();
        }
        GameObject.Find("Leave_Sound").GetComponent<AudioSource>().Play();

        if (transform.name == "Flour")
        {
            DOTween.Play("flour_scale");
        }
        if (transform.name == "Sugar")
        {
            DOTween.Play("sugar_scale");
        }
        if (transform.name == "Chocolate")
        {
            DOTween.Play("chocolate_scale");
        }
        if (transform.name == "Milk")
        {
            DOTween.Play("milk_scale");
        }
        if (transform.name == "Egg")
        {
            DOTween.Play("egg_scale");
        }
        // Undoes the press state: h is set back to true, the indicators return to half alpha,
        // rotation goes back to 0 and the sound stops.
        if (transform.name == "Blender")
        {
            FindObjectOfType<Scene2>().h = true;
            DOTween.Play("blender_scale");
            DOTween.Play("blender");
            GameObject.Find("Blender_Indication").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0.5f);
            GameObject.Find("B_Indication").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0.5f);
            iTween.RotateTo(gameObject, iTween.Hash("z", 0f));
            GameObject.Find("Blender_Sound").GetComponent<AudioSource>().Stop();
        }
        if (transform.name == "Bowl")
        {
            DOTween.Play("bowl_scale");
        }
        if (transform.name == "Mold")
        {
            DOTween.Play("mold_scale");
        }
    }
}
