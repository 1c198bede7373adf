/*
 * Turns this object into a mouse pointer that sits ten units along the main camera's ray through
 * the cursor. While its trigger overlaps a tagged button, a Fire1 press acts on it: Resume calls
 * hidePause on the Main Camera's CameraScript, Respawn reloads this scene, Play, Help and Back
 * load a named scene, and Finish quits.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CursorScript : MonoBehaviour {
	
	private Ray mousePos;
	/// <summary>
	/// Set after a scene load so that a held Fire1 does not trigger again. Any overlapping frame
	/// where Fire1 reads 0 clears it.
	/// </summary>
	private bool clickCB;

	// Use this for initialization
	void Start()
	{
		clickCB = false;
	}
	
	// Update is called once per frame
	void Update()
	{
		mousePos = Camera.main.ScreenPointToRay(Input.mousePosition);
		// GetPoint(10) keeps the pointer at a fixed depth of 10 along the cursor ray.
		transform.position = mousePos.GetPoint(10); 
	}

	void OnTriggerStay(Collider other) {
		if (other.tag.Equals ("Resume")) {
			if (Input.GetAxis ("Fire1") == 0) {
				clickCB = false;
			} else if (!clickCB && Input.GetAxis ("Fire1") == 1) {
				GameObject.Find ("Main Camera").GetComponent<CameraScript> ().hidePause ();
			}
		} else if (other.tag.Equals ("Respawn")) {
			if (Input.GetAxis ("Fire1") == 0) {
				clickCB = false;
			} else if (!clickCB && Input.GetAxis ("Fire1") == 1) {
				SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
				clickCB = true;
			}
		} else if (other.tag.Equals ("Finish")) {
			if (Input.GetAxis ("Fire1") == 0) {
				clickCB = false;
			} else if (!clickCB && Input.GetAxis ("Fire1") == 1) {
				Application.Quit ();
			}
		} 
		if(other.tag.Equals("Play")){
			if(Input.GetAxis("Fire1") == 0){
				clickCB = false;
			} else if (!clickCB && Input.GetAxis ("Fire1") == 1) {
				SceneManager.LoadScene ("FirstLevel");
				clickCB = true;
			}
		} else if(other.tag.Equals("Help")){
			if(Input.GetAxis("Fire1") == 0){
				clickCB = false;
			} else if(!clickCB && Input.GetAxis ("Fire1") == 1){
				SceneManager.LoadScene ("HelpScreen");
				clickCB = true;
			}
		} else if(other.tag.Equals("Back")){
			if(Input.GetAxis("Fire1") == 0){
				clickCB = false;
			} else if(!clickCB && Input.GetAxis ("Fire1") == 1){
				SceneManager.LoadScene ("MainMenu");
				clickCB = true;
			}
		}
	}
}
