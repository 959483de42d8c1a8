/*
 * Shakes this object's position and scale once at start, both using the same duration, strength,
 * vibrato and randomness.
 */
using UnityEngine;
using DG.Tweening;
public class shake : MonoBehaviour
{
    public int time;
    public float strengt;
    public int vibrato;
    public float randomness;
    void Start()
    {
        gameObject.transform.DOShakePosition(time, strengt, vibrato, randomness);
        gameObject.transform.DOShakeScale(time, strengt, vibrato, randomness);

    }
    void Update()
    {

    }
}
