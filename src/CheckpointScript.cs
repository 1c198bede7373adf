using UnityEngine;

/**
 * This class handles the behaviour of the checkpoint trigger
 * 
 * The script activities are:
 * 		When called at the beginning and at every frame update cycle it does not do anything
 * 
 * The other functions contained within this object:
 * 		Is called when it collides with another trigger object
 * 		If the triggered object is the player then update the new rest point to this location
 * 		
 * 
 */
public class CheckpointScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Entering a checkpoint simply replaces the stored respawn point, so the last one touched
	/// always wins.
	/// </summary>
	private void OnTriggerEnter(Collider other) {
		if(other.transform.tag.Equals("Player"))
		{
			// Requires a PlayerScript on any object tagged Player, or this call throws.
			other.transform.GetComponent<PlayerScript>().SetCheckpoint(transform.position);
		}
	}
}
