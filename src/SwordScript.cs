using UnityEngine;

/**
 * This class handles the behaviour of the sword swing
 * 
 * The script activities are:
 * 		When called at the beginning it resets the swing angle and marks the sword as inactive
 * 
 * 		At every fixed update cycle (FixedUpdate function) 
 * 		it rotates the sword unless the game is paused, and removes it once the swing is finished.
 * 
 * The other functions contained within this object:
 * 		getActive: provides whether a sword swing is in progress
 * 		OnTriggerEnter: removes a life from a goblin that the sword hits
 * 		
 * 
 */
public class SwordScript : MonoBehaviour
{
	//sets the speed of the rotation of the sword object
	private float speed = -6;
	//the angle the sword has rotated through so far
	float swingAngle;
	/// <summary>
	/// Static, so it reflects any live sword; all swords share it.
	/// </summary>
	static bool active;

	//sets the swing angle to zero and marks the sword as not active
	void Start()
	{
		swingAngle = 0;
		// Reset on spawn; the first FixedUpdate sets it true, so a just-spawned sword reads
		// inactive until then.
		active = false;
	}

	//The fixed update cycle ensures that the update is provided in consistent intervals
	//It rotates the object around the z axis while the swing angle is at most 120, and sets the active flag to true. When the angle
	//is greater than 120 the object sets the flag to false and removes itself from the game.
	void FixedUpdate()
	{
		if(GameObject.Find("Main Camera").GetComponent<CameraScript>().getPause()){
			return;
		}
		// Speed -6 per fixed step adds 6 degrees to swingAngle, so a swing lasts 21 steps (0 to 126)
		// before removal.
		if (swingAngle <= 120)
		{
			transform.Rotate(0, 0, speed);
			active = true;
			swingAngle -= speed;
		}
		else if(swingAngle > 120)
		{
			active = false;
			// The flag is cleared before destruction so the player can move and attack again.
			Destroy(gameObject);
		}
	}

	//Provides the get function to ensure the ability view if the object is still active and in play
	public bool getActive(){
		return active;
	}

	//checks to see if it has hit a goblin and removes a life
	void OnTriggerEnter(Collider other) {
		if(other.tag == "Goblin") {
			// Requires a GoblinMovement on every object tagged Goblin.
			other.transform.GetComponent<GoblinMovement> ().LoseLife ();
		}
	}
}
