/*
 * Each scene is a build method that creates its objects through Make, which names, tags, places
 * and scales them and may give them a box collider the size of that scale. Register pairs names
 * with these methods, so build indexes 0 to 4 follow its order, and all three levels reuse Level.
 * Host calls a build only when it carries out a pending load, after clearing the previous objects.
 * Script fields are set here, before the first frame runs each object's Start, so Start already
 * sees them.
 */
using UnityEngine;
using UnityEngine.UI;

// Builds the game's five scenes in code, from the objects that the scripts look up or act on.
public static class Scenes
{
	// In build order.
	public static void Register()
	{
		Host.AddScene("MainMenu", MainMenu);
		Host.AddScene("HelpScreen", HelpScreen);
		Host.AddScene("FirstLevel", Level);
		Host.AddScene("2Level", Level);
		Host.AddScene("ThirdLevel", Level);
	}

	public static void MainMenu()
	{
		Camera();
		GameObject play = Make("PlayButton", 0, 0, 1, 1, "Play", true);
		play.AddComponent<AudioSource>();
		play.AddComponent<PlayButtonScript>().soundMenu = Clip("soundMenu");
		Make("HelpButton", 0, 0, 1, 1, "Help", true).AddComponent<HelpButtonScript>();
		Cursor();
	}

	public static void HelpScreen()
	{
		Camera();
		Make("BackButton", 0, -3.5f, 3, 1, "Back", true).AddComponent<BackScript>();
		Cursor();
	}

	// The three levels share one layout: gems, a checkpoint and the portal lie to the right of the
	// player, a goblin walks to the left, and the kill box lies below.
	public static void Level()
	{
		GameObject hearts = Make("Hearts", -5, 4, 1, 1, "Untagged", false);
		hearts.AddComponent<Animator>();
		GameObject sword = Make("Sword", 0, 0, 2.5f, 2.5f, "Untagged", true);
		sword.AddComponent<SwordScript>();
		// The template is inactive, so Host sends it no messages and GameObject.Find skips it.
		// Instantiate builds a new GameObject, which starts active, so the copies named
		// Sword(Clone) are live.
		sword.SetActive(false);

		GameObject player = Make("Player", 0, 0, 1, 1, "Player", true);
		player.AddComponent<CharacterController>();
		player.AddComponent<Animator>();
		player.AddComponent<AudioSource>();
		PlayerScript playerScript = player.AddComponent<PlayerScript>();
		playerScript.heart = hearts.GetComponent<Animator>();
		playerScript.Sword = sword.transform;
		playerScript.soundLevel1 = Clip("soundLevel1");
		playerScript.soundLevel2 = Clip("soundLevel2");
		playerScript.soundLevel3 = Clip("soundLevel3");

		GameObject score = Make("Score", -4, 4, 1, 1, "Untagged", false);
		CameraScript cameraScript = Camera().AddComponent<CameraScript>();
		cameraScript.player = player.transform;
		cameraScript.scoreText = score.AddComponent<Text>();

		// The menu waits at y 20, out of view. The buttons are parented to it, and setting a
		// parent's position shifts each child by the same delta. Their offsets of +1.5, 0 and -1.5
		// are therefore kept wherever the menu is moved, for example to y 0.
		GameObject pause = Make("PauseMenu", 0, 20, 4, 5, "Untagged", false);
		pause.AddComponent<SpriteRenderer>();
		Make("Resume", 0, 21.5f, 3, 1, "Resume", true).transform.parent = pause.transform;
		Make("Restart", 0, 20, 3, 1, "Respawn", true).transform.parent = pause.transform;
		Make("Quit", 0, 18.5f, 3, 1, "Finish", true).transform.parent = pause.transform;
		Cursor();

		// Gems lie at x 2, 4 and 6 and all share one name, so GameObject.Find returns the first
		// one still in Host.objects.
		for (int i = 1; i <= 3; i++)
			Make("Gem", 2 * i, 0, 0.5f, 0.5f, "Gem", true).AddComponent<GemScript>();
		Make("Checkpoint", 8, 0, 0.5f, 1, "Untagged", true).AddComponent<CheckpointScript>();
		Make("Portal", 10, 0, 1, 2, "Portal", true);
		// The box spans x -15 to 15 and y -4.5 to -3.5, below everything else in the layout.
		Make("KillBox", 0, -4, 30, 1, "Untagged", true).AddComponent<KillBoxScript>();

		Make("Change", -9, 0, 0.5f, 1, "Change", true);
		Make("Change", -3, 0, 0.5f, 1, "Change", true);
		GameObject goblin = Make("Goblin", -6, 0, 1, 1, "Goblin", true);
		goblin.AddComponent<Animator>();
		// GoblinBody and GoblinHearts are children, so they move with the goblin, and Host's
		// recursive removal takes them out with it.
		Make("GoblinBody", -6, 0, 1, 1, "Untagged", false).transform.parent = goblin.transform;
		GameObject goblinHearts = Make("GoblinHearts", -6, 1, 1, 1, "Untagged", false);
		goblinHearts.AddComponent<Animator>();
		goblinHearts.transform.parent = goblin.transform;
		goblin.AddComponent<GoblinMovement>().speed = -2;
	}

	/// <summary>
	/// With a collider, the box equals the scale. A 3 by 1 button at (0, -3.5) covers x -1.5 to 1.5
	/// and y -4 to -3.
	/// </summary>
	static GameObject Make(string name, float x, float y, float scaleX, float scaleY, string tag, bool collider)
	{
		GameObject o = new GameObject(name) { tag = tag };
		o.transform.position = new Vector3(x, y, 0);
		o.transform.localScale = new Vector3(scaleX, scaleY, 1);
		if (collider)
			o.AddComponent<BoxCollider>();
		return o;
	}

	static GameObject Camera()
	{
		GameObject camera = Make("Main Camera", 0, 0, 1, 1, "MainCamera", false);
		// Make sets z to 0, so the camera is moved back afterwards. ScreenPointToRay starts its
		// rays at this z.
		camera.transform.position = new Vector3(0, 0, -10);
		camera.AddComponent<Camera>();
		return camera;
	}

	// The cursor sits under the mouse and clicks what it touches.
	static void Cursor()
	{
		Make("Cursor", 0, 0, 0.1f, 0.1f, "Untagged", true).AddComponent<CursorScript>();
	}

	// A blank placeholder named for what it stands for.
	static AudioClip Clip(string name)
	{
		return new AudioClip { name = name };
	}
}
