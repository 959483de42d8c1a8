/*
 * Drags the object inside a fixed rectangle, and enables its LeanRotate and LeanScale components
 * only while it is held, so gestures can rotate and scale it during the press.
 */
using System;
using Lean.Touch;
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class Drag1 : MonoBehaviour
{
    Vector3 screenPoint;
    Vector3 offset;
    private int a;
    public event Action ActionDownEvent;
    public event Action ActionMoveEvent;
    public event Action ActionUpEvent;
    Vector3 pos;
    void OnMouseDown()
    {
        // The offset keeps the grabbed point under the cursor instead of snapping the object's
        // centre onto it.
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
        Cursor.visible = true;
        
        // Pressing hides the sprite named ROTATE; nothing here shows it again.
        GameObject.Find("ROTATE").GetComponent<SpriteRenderer>().enabled =false;
        GetComponent<LeanRotate>().enabled =true;
        GetComponent<LeanScale>().enabled =true;

        if (ActionDownEvent != null)
        {
            ActionDownEvent();
        }
    }

    void OnMouseDrag()
    {
        Vector3 cursorPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);

        Vector3 cursorPosition = Camera.main.ScreenToWorldPoint(cursorPoint) + offset;
        transform.position = cursorPosition;

        if (ActionMoveEvent != null)
        {
            ActionMoveEvent();
        }

        // Clamps x to [-2.03, 2.16] and y to [-2.03, 0.48]; a drag to (3, 1) ends at (2.16, 0.48).
        // Each Vector2 assignment also sets z to 0.
        if(gameObject.transform.position.x > 2.16f)
        {
            gameObject.transform.position = new Vector2(2.16f, gameObject.transform.position.y);
        }
        if(gameObject.transform.position.x < -2.03f)
        {
            gameObject.transform.position = new Vector2(-2.03f, gameObject.transform.position.y);
        }
        if(gameObject.transform.position.y > 0.48f)
        {
            gameObject.transform.position = new Vector2(gameObject.transform.position.x, 0.48f);
        }
        if(gameObject.transform.position.y < -2.03f)
        {
            gameObject.transform.position = new Vector2(gameObject.transform.position.x, -2.03f);
        }

    }

    void OnMouseUp()
    {
        Cursor.visible = true;
        // Rotate and scale gestures stop on release until the next press turns them on again.
        GetComponent<LeanRotate>().enabled =false;
        GetComponent<LeanScale>().enabled =false;

        if (ActionUpEvent != null)
        {
            ActionUpEvent();
        }
    }
}
