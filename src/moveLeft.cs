/*
 * Moves the object named character while this object is held down: a press plays the click sound
 * and sets a flag, release clears it, and each flagged frame moves the character upward and toward
 * negative x.
 */
using UnityEngine;
public class moveLeft : MonoBehaviour
{
    private bool move;
    public float leftMax;
    public float speed;
    public Rigidbody2D rb;
    public float jump;
    // Use this for initialization
    void Start()
    {

    }

    void OnMouseDown()
    {
        GameObject.Find("clickSound").GetComponent<AudioSource>().Play();
        move = true;
    }
    void OnMouseUp()
    {
        move = false;

    }
    // Update is called once per frame
    void Update()
    {

        if (move == true)
        {
            if (GameObject.Find("character").transform.localPosition.x > leftMax)
            {
                // A 180 degree turn about y flips the local right axis, so the next Translate
                // moves the character toward negative x until its local x reaches leftMax.
                GameObject.Find("character").transform.eulerAngles = new Vector3(0, 180, 0);
                GameObject.Find("character").transform.Translate(Vector3.up * Time.deltaTime * jump);
                GameObject.Find("character").transform.Translate(Vector3.right * Time.deltaTime * speed);
            } //if
        } //if
    } //fun
} //cls
