using UnityEngine;
using UnityEngine.SceneManagement;

/**
 * This class handles the behaviour of the player, controlling its physics, attack and animation
 * 
 * The script activities are:
 * 		When called at the beginning it sets all the values to the desired start and initialises the colldier, 
 * 		animation and sets the checpoint of the player to the start position.
 * 
 * 		At every frame update cycle (Update function) 
 * 		It checks to see if the game is paused and only continues if it is not. 
 * 		It then checks to see if the player has presses the button to move, and provides the movment acordingly. 
 * 		If the player turns then the direction is changed, if the player presses the button of attack then the player attacks.
 * 
 * The other functions contained within this object:
 * 		PlaySound: play the sounds for the level
 * 		OnMover: attaches the player to a moving object
 * 		ResetPos: resets the players position to the initial or the last checkpoint
 * 		SetCheckpoint : sets a point in the game that returns the player to it if they die
 * 		OnTriggerEnter: checks to see if an object has entered it, use to determine what an object has touched. 
 * 				handles the contact with a gem and a goblin, if the player collects the amount of gems required in a level and 
 * 				they enter the portal it will transport them to the next level. 
 */
public class PlayerScript : MonoBehaviour
{

	//sets the speed and jumping speed of the player
	public float speed = 10.0f;
	/// <summary>
	/// Recomputed every frame from input before being used.
	/// </summary>
	private Vector3 velocity = Vector3.zero;
	public float jumpSpeed = 12.0f;
	//gets the animator of the player
	public Animator anim;
	public Animator heart;
	/// <summary>
	/// Kept as a float because it is passed straight to the heart Animator's "Lives" parameter.
	/// </summary>
	float lives;

	//collider
	CharacterController controller;

	//setting movement behaviour
	float xval;
	float yval;
	Vector3 checkpoint;
	float groundedVal;
	
	//sword object
	public Transform Sword;

	//sword changes
	bool fireCB;
	bool faceRight;
	bool usingX;
	bool faceUp;
	bool usingY;

	int GemsCollected;
	/// <summary>
	/// Never set above zero here, so the cooldown check always passes.
	/// </summary>
	float swordCooldown;

	/// <summary>
	/// Static so the level counter survives scene loads; it starts at 0 on first run.
	/// </summary>
	static float currScene;
	static string scene;

	public AudioClip soundLevel1;
	public AudioClip soundLevel2;
	public AudioClip soundLevel3;

	//initialise the settings
	void Start()
	{
		fireCB = false;
		faceRight = true;
		faceUp = true;
		usingX = false;
		usingY = false;
		GemsCollected = 0;
		groundedVal = 0;
		xval = 0;
		yval = 0;
		lives = 3;

		//init controller anim
		anim = GetComponent<Animator>();
		controller = GetComponent<CharacterController>();

		//sets checkpoint to start location
		checkpoint = new Vector3(transform.position.x, transform.position.y, transform.position.z);
		
		//sets level characteristics and music
		if(currScene>2){
			currScene = 0; 
		}
		// scene is the level loaded on reaching the portal: 0 goes to "2Level", 1 to "ThirdLevel",
		// 2 back to "MainMenu".
		if(currScene == 0) {
			scene = "2Level";
			PlaySound(soundLevel1);
		} else if(currScene == 1) {
			scene = "ThirdLevel";
			PlaySound(soundLevel2);
		} else if(currScene == 2) {
			scene = "MainMenu";
			PlaySound(soundLevel3);
		}
	}

	//This update or frame refresh process is responsible for the updates associated with all processews and rendering
	void Update()
	{

		//check for pause process
		if(GameObject.Find("Main Camera").GetComponent<CameraScript>().getPause()){
			// While paused no input, sword or movement is processed.
			return;
		}
		
		//set the input for left and right
		float xValue = Input.GetAxis("Horizontal");
		float yValue = Input.GetAxis("Vertical");

		//reset the values for up down and left right to 0
		if (xValue == 0)
		{
			xval = 0;
			usingX = false;
		}

		if (yValue == 0)
		{
			yval = 0;
			usingY = false;
		}

		//check to see if the player is moving left, right, up down and no movement
		if (xValue > 0)
		{
			xval = speed;
			usingX = true;
		}
		else if (xValue < 0)
		{
			xval = -speed;
			usingX = true;
		}
		else
		{
			xval = 0;
		}

		if (yValue > 0)
		{
			yval = speed;
			usingY = true;
		}
		else if (yValue < 0)
		{
			yval = -speed;
			usingY = true;
		}
		else
		{
			yval = 0;
		}

		//animation control
		if (yval > 0){
			anim.SetFloat ("YSpeed", yval);
		} else if (yval < 0){
			anim.SetFloat ("YSpeed", yval);
		} else if (xval > 0){
			anim.SetFloat ("Speed", xval);
		}else if (xval < 0){
			anim.SetFloat ("Speed", xval);
		} 

		if(yval == 0) {
			anim.SetFloat ("YSpeed", yval);
		}

		if(xval == 0) {
			anim.SetFloat ("Speed", xval);
		}

		//update the velocity value
		velocity = new Vector3(xValue + xval, yValue + yval, 0);
		
		//set wewhat direction the player is facing as well as sword direction 
		//left and right
		if (velocity.x > 0) faceRight = true;
		else if (velocity.x < 0) faceRight = false;
		//up and down
		if (velocity.y > 0) faceUp = true;
		else if (velocity.y < 0) faceUp = false;

		//sword updates
		if(Input.GetAxis("Fire1") == 0) {
			// fireCB latches the attack button so holding Fire1 spawns only one sword per press.
			fireCB = false;
		} else if(!fireCB && Input.GetAxis("Fire1") == 1) { //attacks
			//position to respawn the sword
			if(!Sword.GetComponent<SwordScript>().getActive() && swordCooldown==0) { //if player attacks and the sword is not active, respawn the sword in the direction the player is facing
				Vector3 v = transform.position;
				// Horizontal swings take priority; an up or down swing only happens with no
				// horizontal input.
				if(faceRight && !usingY) { //if the player is facing right and not moving up or down, respawn the sword to the right of the player
					// Each direction uses a start angle 90 degrees apart, since the swing then
					// rotates a fixed arc.
					Instantiate(Sword, v, Quaternion.Euler(new Vector3(0,0,65)));
				}else if(!faceRight && !usingY) { //if the player is facing left and not moving up or down, respawn the sword to the left of the player
					Instantiate(Sword, v, Quaternion.Euler(new Vector3(0,0,245)));
				}else if(faceUp && !usingX){ //if the player is facing up and not moving left or right, respawn the sword above the player
					Instantiate(Sword, v, Quaternion.Euler(new Vector3(0,0,155)));
				}else if(!faceUp && !usingX){ //if the player is facing down and not moving left or right, respawn the sword below the player
					Instantiate(Sword, v, Quaternion.Euler(new Vector3(0,0,335)));
				}
			fireCB = true;
			}
		}

		//if player is on orbital object (brick moving in Y) move as it moves
		groundedVal -= Time.deltaTime;
		if(groundedVal < 0)
		{
			transform.parent = null;
		}

		//enable collider
		controller.enabled = true;
		
		//move player unless sword is active
		if(!Sword.GetComponent<SwordScript>().getActive()) {
			// The player stands still while a sword swing is active.
			controller.Move(velocity * Time.deltaTime);
		}

		controller.enabled = false;

		if(swordCooldown > 0)
			swordCooldown--;
	}

	//sounds for the level
	void PlaySound(AudioClip soundName)
	{
		AudioSource audio = GetComponent<AudioSource>();
		if(!audio.isPlaying || audio.clip != soundName)
		{
			audio.clip = soundName;
			audio.Play();
		}
	}

	//moves controlelr to new position and then reenables it
	public void ResetPos()
	{
		// Disabling the CharacterController before moving the transform stops it from undoing the
		// teleport.
		controller.enabled = false;
		transform.position = checkpoint;
		controller.enabled = true;
	}

	//sets the checkpoint position the player returns to
	public void SetCheckpoint(Vector3 position)
	{
		checkpoint = position;
	}

	//attaches the player to a moving object so it moves along with it
	public void OnMover(Transform mover)
	{
		transform.parent = mover;
	}

	void OnTriggerEnter(Collider other) {
		//gem collection
		if(other.tag == "Gem") {
			GemsCollected++;
			GameObject.Find ("Main Camera").GetComponent<CameraScript> ().addPoint(GemsCollected);
			// The gem is destroyed at once so its trigger cannot count again.
			Destroy (other.gameObject);
		}
		//goblin hits player, player loses a life
		if(other.tag == "Goblin") {
			lives--;
			heart.SetFloat ("Lives", lives);
			// Reaching zero lives reloads the current level, which also resets gems and lives.
			if (lives == 0.0f) {
				SceneManager.LoadScene (SceneManager.GetActiveScene ().buildIndex);
			}
		}
		//once 3 gems are collected, you can progress to the next level using the portal
		if(other.tag == "Portal") {
			// Without three gems the portal does nothing.
			if (GemsCollected >= 3) {
				SceneManager.LoadScene (scene);
				// Incremented after LoadScene is called; the new scene loads later, so its Start
				// sees the new value.
				currScene = currScene + 1;
				print (currScene);
			}
		}	
	}
}
