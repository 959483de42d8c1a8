/*
 * Moves the object named character right and up for as long as this object is held down, and stops
 * once its local x reaches rightMax.
 */
using UnityEngine;

public class MoveRight : MonoBehaviour {

	bool move;
	public float rightMax;
	public float speed;
	public Rigidbody2D rb;
	public float jump;
	void Start () {
	}
	void OnMouseDown()
	{  GameObject.Find ("clickSound").GetComponent<AudioSource> ().Play ();
		move = true; 
	}
	void OnMouseUp()
	{
		move = false;
	}
	// Update is called once per frame
	void Update () {
	
		if(move == true)
		{
		if(GameObject.Find ("character").transform.localPosition.x < rightMax)
		{
				// Resetting the rotation first makes the local up and right axes that Translate
				// uses line up with the world axes.
				GameObject.Find ("character").transform.eulerAngles = new Vector3(0,0,0);
				GameObject.Find ("character").transform.Translate(Vector3.up * Time.deltaTime * jump);
			GameObject.Find ("character").transform.Translate(Vector3.right* Time.deltaTime * speed);
		}
		}
	}
}
