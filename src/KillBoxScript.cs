using UnityEngine;

/**
 * This class handles the behaviour of the kill box trigger
 * 
 * The script activities are:
 * 		When called at the beginning and at every frame update cycle it does not do anything
 * 
 * The other functions contained within this object:
 * 		Is called when it collides with another trigger object
 * 		If the triggered object is the player then move the player to the last resting location of the player or the previous checkpoint 
 * 		
 * 
 */
public class KillBoxScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Falling into the box sends the player back to the latest checkpoint, or the start if none
	/// was touched.
	/// </summary>
	private void OnTriggerEnter(Collider other) {
		if(other.transform.tag.Equals("Player"))
		{
			// Requires a PlayerScript on any object tagged Player.
			other.transform.GetComponent<PlayerScript>().ResetPos();
		}
	}
}
