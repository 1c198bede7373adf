using UnityEngine;

/**
 * This class is attached to the Gem objects
 * 
 * It has no behaviour of its own; gems are collected by the player on contact.
 */
public class GemScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
