using UnityEngine;
using UnityEngine.UI;
public class PinchZoom : MonoBehaviour {

	private string name;

	
	private Vector3 _mouseReference;
	private Vector3 _mouseOffset;
	private bool _isRotating;

	private float ScaleLimit = 1;
	private float _sensitivity = 1f;

	private Vector3 _rotation = Vector3.zero;
	
	void OnMouseDown() {
		name = gameObject.name;
		print ("name  = " + name);
		_isRotating = true;
		_mouseReference = Input.mousePosition;
	}
	
	void FixedUpdate() {





		// Only an object named "1" that was last pressed responds; OnMouseUp sets name to "-", so
		// releasing ends the pinch.
		if (name == "1")
		{
			print ("name  = i n fix =  " + name);
			if (Input.touchCount == 2)
		{
			Touch  t1 = Input.GetTouch(0);
			Touch  t2 = Input.GetTouch(1);
			
			Vector2 t1p = t1.position - t1.deltaPosition;
			
			Vector2 t2p = t2.position - t2.deltaPosition;
			
			float   A1 = (t1p - t2p).magnitude;
			
			float   A2 = (t1.position - t2.position).magnitude;
			
			// A is how much the finger gap shrank this step: positive when pinching in (scale
			// -0.1), negative when spreading (scale +0.1).
			float   A = A1 - A2;
			GameObject.Find("text").GetComponent<Text>().text = A.ToString();

			if(gameObject.transform.localScale.x >= ScaleLimit)
			{	
				if(A>0)
				{
					gameObject.transform.localScale = new Vector2(gameObject.transform.localScale.x - 0.1f,gameObject.transform.localScale.y-0.1f);}

				if(A<0)
				{
					gameObject.transform.localScale = new Vector2(gameObject.transform.localScale.x + 0.1f,gameObject.transform.localScale.y+0.1f);
				}


			}
			// Scale is snapped to just above the limit, so the shrink branch stays usable; e.g.
			// 1.05 pinched to 0.95 returns to 1.05.
			if(gameObject.transform.localScale.x < ScaleLimit)
			{
				gameObject.transform.localScale = new Vector2(ScaleLimit + 0.05f,ScaleLimit + 0.05f);

			}
		}



	}}
	
	void OnMouseUp() {
		name = "-";
		print ("up" + name);
		_isRotating = false;
	}
}
