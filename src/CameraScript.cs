using UnityEngine;
using UnityEngine.UI;
/**
 * This class handles the behaviour of the camera imaging
 * 
 * The script activities are:
 * 		When called at the beginning it finds the location of the player object in the 
 * 		game world, locates the text boxes, ensures the the pause menu is not displaying.
 * 
 * 		At every frame update cycle (Update function):
 * 		it checks to see if the player has moved if it has it updates the new location of 
 * 		the player and sets that as its new destination. It also checks to see if the esc 
 * 		key has been pressed and finally wither calls for the display of the pause menu 
 * 		or call to hide the pause menu.
 * 
 * The other functions contained within this object:
 * 		getPause: provides the visibility status of the pause object
 * 		showPause: sets the visibility of the pause object and the associated functionality of the menu
 * 		hidePause: hids the object from view and removes the functionality of the menu when displayed
 * 		xdist: used to provide the x boundary of where the camera should stop moving in the x axis
 * 		ydist: used to provide the y boundry of where the camera should stop moving in the y axis
 * 		getLocation, provides the transform of the camera
 * 		addPoint, provides the functionaly to update the text box to display the gems collected property	
 * 
 */
public class CameraScript : MonoBehaviour {

	/// <summary>
	/// Must be assigned in the scene; Start and Update read it with no null check.
	/// </summary>
	public Transform player;

	//how much of a delay delay when the camera follows the player
	public float smoothTime = 0.6f; 

	//The initial velocities
	private float xVelocity;
	private float yVelocity;

	//initial x and y values
	private float yVal;

	//initial new position
	private float newPositiony;
	private float newPositionx;

	//camera distance holder
	public float camDistY = 5;
	public float camDistX = 5;

	//Score 
	public Text scoreText;

	//Pause
	private bool pause;

	void Start () {

		// Snap straight onto the player at start, keeping the camera's own z so it stays in front
		// of the scene.
		transform.position = new Vector3(player.transform.position.x, player.transform.position.y, transform.position.z);

		//set the y val equal to the playesr start position
		yVal = player.transform.position.y;

		//diplay the number of gems collected (gem collection started at 0)
		scoreText.text = "Gems Collected: " + 0.ToString();	
	
		//pause system
		pause = false;
		// These four objects are looked up by name, so renaming any of them in the scene breaks
		// the pause menu at start.
		GameObject.Find ("PauseMenu").GetComponent<SpriteRenderer> ().enabled = false;
		GameObject.Find ("Resume").GetComponent<BoxCollider> ().enabled = false;
		GameObject.Find ("Restart").GetComponent<BoxCollider> ().enabled = false;
		GameObject.Find ("Quit").GetComponent<BoxCollider> ().enabled = false;

	}

	// Update is called once per frame
	void Update () {
		// The camera only takes the player's x while it lies strictly inside plus or minus
		// camDistX; outside that band the last value is kept, so the view stops at the edge. With
		// camDistX 5, a player at x 7 leaves the camera at its last x inside the band.
		if (player.position.x < camDistX && player.position.x > -camDistX)
        {
           newPositionx = player.transform.position.x;
        }
		if (player.position.y < camDistY && player.position.y > -camDistY)
        {
            newPositiony = player.transform.position.y;
        }
        // Both axes are set here every frame, and smoothTime, xVelocity and yVelocity are never
        // read, so the follow has no delay.
        transform.position = new Vector3(newPositionx, newPositiony, transform.position.z);

		if (Input.GetKeyDown(KeyCode.Escape)) {
			// Escape toggles the flag; the two checks below then show or hide the menu every
			// frame, not just when the flag changes.
			pause = !pause;
		}

		if (pause) {
			showPause ();
		}

		// Checked after showPause on purpose as a second if, so exactly one of the two runs each
		// frame.
		if (!pause) {
			hidePause ();
		}
	}

	//get pause
	public bool getPause()
    {
		return pause;
    }

	//bring up the pause menu assets
    public void showPause()
    {
        // z of -3 places the menu in front of the level so its colliders can be reached by the
        // cursor.
        GameObject.Find("PauseMenu").transform.position = new Vector3(transform.position.x, transform.position.y, -3);
        GameObject.Find("PauseMenu").GetComponent<SpriteRenderer>().enabled = true;

        GameObject.Find ("Resume").GetComponent<BoxCollider> ().enabled = true;
		GameObject.Find ("Restart").GetComponent<BoxCollider> ().enabled = true;
		GameObject.Find ("Quit").GetComponent<BoxCollider> ().enabled = true;

    }

	//hide the pause menu
    public void hidePause()
    {
		// Clearing the flag here lets the Resume button unpause, since the next Update then takes
		// the hide branch.
		pause = false;
        GameObject.Find("PauseMenu").GetComponent<SpriteRenderer>().enabled = false;
        GameObject.Find ("Resume").GetComponent<BoxCollider> ().enabled = false;
        GameObject.Find ("Restart").GetComponent<BoxCollider> ().enabled = false;
        GameObject.Find ("Quit").GetComponent<BoxCollider> ().enabled = false;
    }

	//values of a X distnace
	public void xDist(float xdist)
    {
        // Takes effect on the next Update, which only moves the camera while the player is inside
        // the new band.
        camDistX = xdist;

    }

	//values of a Y distnace
	public void yDist(float ydist)
    {
        camDistY = ydist;

    }

	//get the transform of the camera
	public Transform getLocation ()
	{
		return transform;
	}

	//update the gems collected
	public void addPoint(float score){
		// Takes the running total, not an increment, so callers pass the full count.
		scoreText.text = "Gems Collected: " + score.ToString();
	}

}
