/*
 * Scales and positions a play button from the main camera's orthographic size and starts the menu
 * music through this object's AudioSource.
 */
using UnityEngine;

public class PlayButtonScript : MonoBehaviour
{

	public static float bottom, top, left, right;
	public bool clickCB;
	public AudioClip soundMenu;

	// Use this for initialization
	void Start()
	{
		clickCB = false;
		top = Camera.main.orthographicSize;
		bottom = -top;
		right = Camera.main.aspect * top;
		left = -right;

		transform.localScale = new Vector3(top / 3.4f, top / 3.8f, 1);
		// With orthographicSize 5, bottom is -5, so the button sits at y = -1.25.
		transform.position = new Vector3(0, bottom/4, 1);
		PlaySound(soundMenu);
	}

	// Update is called once per frame
	void Update()
	{
		top = Camera.main.orthographicSize;
		transform.localScale = new Vector3(top /3.4f, top / 3.8f, 1);
		transform.position = new Vector3(0, bottom/4, 1);
	}

	void PlaySound(AudioClip soundName) {
		AudioSource audio = GetComponent<AudioSource>();
		// Plays only when nothing is playing or a different clip is loaded, so a clip that is
		// already playing is not restarted.
		if(!audio.isPlaying || audio.clip != soundName)
		{
			audio.clip = soundName;
			audio.Play();
		}
	}
}
