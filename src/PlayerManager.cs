/*
 * Defines a component whose Start and Update do nothing.
 */
using UnityEngine;

public class PlayerManager : MonoBehaviour {


	void Start () {
	
	}
	
	void Update () {
	
	}
}
