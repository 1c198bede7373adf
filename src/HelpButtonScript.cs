/*
 * Sizes and places a help button from the orthographic main camera, recomputing its scale each
 * frame from the view's half-height.
 */
using UnityEngine;

public class HelpButtonScript : MonoBehaviour
{

	public static float bottom, top, left, right;
	private bool clickCB;

	// Use this for initialization
	void Start()
	{
		clickCB = false;
		top = Camera.main.orthographicSize;
		bottom = -top;
		right = Camera.main.aspect * top;
		left = -right;

		transform.localScale = new Vector3(top / 3.5f, top / 4, 1);
		transform.position = new Vector3(0, bottom / 1.4f, 1);
	}

	// Update is called once per frame
	void Update()
	{
		top = Camera.main.orthographicSize;
		transform.localScale = new Vector3(top / 3.5f, top / 4, 1);
		// Uses the bottom value from Start. With orthographicSize 5, y = -5/1.4 ≈ -3.57.
		transform.position = new Vector3(0, bottom / 1.4f, 1);
	}
}
