using UnityEngine;
using UnityEngine.UI;
public class PinchZoom : MonoBehaviour {

	private string pressedName;

	
	private Vector3 _mouseReference;
	private Vector3 _mouseOffset;
	private bool _isRotating;

	private float ScaleLimit = 1;
	private float _sensitivity = 1f;

	private Vector3 _rotation = Vector3.zero;
	
	void OnMouseDown() {
		pressedName = gameObject.name;
		print ("name  = " + pressedName);
		_isRotating = true;
		_mouseReference = Input.mousePosition;
	}
	
	void FixedUpdate() {





		// Only an object named "1" that was last pressed responds; OnMouseUp sets pressedName to
		// "-", so releasing ends the pinch.
		if (pressedName == "1")
		{
			print ("name  = i n fix =  " + pressedName);
			if (Input.touchCount == 2)
		{
			Touch  t1 = Input.GetTouch(0);
			Touch  t2 = Input.GetTouch(1);
			
			Vector2 t1p = t1.position - t1.deltaPosition;
			
			Vector2 t2p = t2.position - t2.deltaPosition;
			
			float   previousGap = (t1p - t2p).magnitude;
			
			float   currentGap = (t1.position - t2.position).magnitude;
			
			// shrink is how much the finger gap shrank this step: positive when pinching in (scale
			// -0.1), negative when spreading (scale +0.1).
			float   shrink = previousGap - currentGap;
			GameObject.Find("text").GetComponent<Text>().text = shrink.ToString();

			if(gameObject.transform.localScale.x >= ScaleLimit)
			{	
				if(shrink>0)
				{
					gameObject.transform.localScale = new Vector2(gameObject.transform.localScale.x - 0.1f,gameObject.transform.localScale.y-0.1f);}

				if(shrink<0)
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
		pressedName = "-";
		print ("up" + pressedName);
		_isRotating = false;
	}
}
