/*
 * Walks a goblin sideways at speed units per second and freezes it while the camera reports pause.
 * Touching a Change trigger flips its direction and the Left animator flag. It has three lives,
 * shown by the child heart animator, and destroys itself at zero.
 */
using UnityEngine;

public class GoblinMovement : MonoBehaviour {

	public float speed = -0.01f;
	Vector3 velocity =  Vector3.zero;

	public Animator anim;
	public Transform hearts;
	Animator heartsAnim;
	int lives;

	float xval;

	// Use this for initialization
	void Start () {
		xval = speed;
		lives = 3;
		anim = GetComponent<Animator>();
		// The heart display must be the second child, at index 1.
		hearts = transform.GetChild(1);
		heartsAnim = hearts.GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () {
		
		if(GameObject.Find("Main Camera").GetComponent<CameraScript>().getPause()){
			return;
		}
		velocity = new Vector3 (xval, 0, 0);

		transform.Translate (speed * Time.deltaTime, 0, 0);
	}

	void OnTriggerEnter(Collider other) {
		if (other.tag == "Change") {
			speed = -speed;
			if (speed > 0) {
				anim.SetBool ("Left", false);
			} else {
				anim.SetBool ("Left", true);
			}
		}
	}

	public void LoseLife() {
		lives--;
		heartsAnim.SetFloat ("Lives", lives);
		if (lives <= 0) {
			Destroy (gameObject);
		}
	}
}
