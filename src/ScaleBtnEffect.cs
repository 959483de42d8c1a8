/*
 * Pulses the object by ping-pong scaling x and y to 0.1 above their starting scale.
 */
using UnityEngine;

public class ScaleBtnEffect : MonoBehaviour
{
    void Start()
    {
      iTween.ScaleTo(gameObject, iTween.Hash("x", gameObject.transform.localScale.x + 0.1f, "y", gameObject.transform.localScale.y + 0.1f, "time", 0.5f, "easetype", iTween.EaseType.easeOutElastic, "loopType", iTween.LoopType.pingPong));
    }
}
