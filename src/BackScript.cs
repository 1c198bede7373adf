using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Has no behaviour; scene navigation for Back is done by CursorScript.
/// </summary>
public class BackScript : MonoBehaviour
{

	// Use this for initialization
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{

	}
}
