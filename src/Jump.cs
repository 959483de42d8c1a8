using DG.Tweening;
using UnityEngine;

public class Jump : MonoBehaviour
{
    public float jumpx = 0f;
    public float jumpy = 0f;
    public float jumpz = 0f;
    public int jumppower = 1;
    public int No_ofJumps = 1;
    public int Delay = 1;
    public float time = .5f;

    // Start is called before the first frame update
    void Start()
    {
        // The target is an absolute world position, not an offset. The jump starts after Delay
        // whole seconds.
        gameObject.transform.DOJump(new Vector3(jumpx,jumpy,jumpz), jumppower, No_ofJumps, time).SetDelay(Delay);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
