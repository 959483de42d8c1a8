/*
 * Rocks the object about z: first tilted 5 degrees, then ping-pong rotated to -5 at a constant
 * speed.
 */
using UnityEngine;

public class ButtonEffect : MonoBehaviour
{
    
    void Start()
    {
     gameObject.transform.Rotate(new Vector3(0, 0, 5));
     iTween.RotateTo(gameObject, iTween.Hash("z", -5.0f, "loopType", iTween.LoopType.pingPong, "speed", 45f, "easeType", iTween.EaseType.linear));

    }

    void Update()
    {
        
    }

}
