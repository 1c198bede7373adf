using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneChanger : MonoBehaviour {

	/*Starts scene based on given scene name*/
	public void ChangeScene(string sceneName) {
		// The name must match a scene included in the build.
		SceneManager.LoadScene(sceneName);
	}

	/*Quits*/
	public void Exit() {
		// Has no effect in the editor; only a built player exits.
		Application.Quit ();
	}
}
