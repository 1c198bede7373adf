/*
 * Drives the example scenes through Host.Step with xUnit and checks what the scripts do to
 * positions, animator values, scores, scene loads and quitting. The static constructor registers
 * the scenes once, and each test starts with Load, which queues a scene and runs the frame that
 * builds and starts it. Frames holds the axes only for the frames it runs, while Escape goes
 * straight into Input.keysDown and lasts one frame. The expected numbers follow from deltaTime
 * 0.02, camera size 5 over an 800 by 600 screen, and the layout in Scenes.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The scripts keep static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
	static GameTests()
	{
		Scenes.Register();
	}

	// Loads a scene and runs its first frame.
	static void Load(string scene)
	{
		SceneManager.LoadScene(scene);
		Frames(1);
	}

	// Runs frames with the axes held.
	static void Frames(int count, float horizontal = 0, float vertical = 0, float fire = 0)
	{
		Input.axes["Horizontal"] = horizontal;
		Input.axes["Vertical"] = vertical;
		Input.axes["Fire1"] = fire;
		for (int i = 0; i < count; i++)
			Host.Step();
		// Clearing the axes keeps them from leaking into later calls or later tests.
		Input.axes.Clear();
	}

	static Transform Find(string name)
	{
		return GameObject.Find(name).transform;
	}

	static string Scene => SceneManager.GetActiveScene().name;

	static string Score => GameObject.Find("Score").GetComponent<UnityEngine.UI.Text>().text;

	// Moves the mouse over a pixel, lets the cursor touch what lies there, clicks, and runs the frame
	// that carries out a load.
	static void Click(float x, float y)
	{
		Input.mousePosition = new Vector3(x, y, 0);
		Frames(2);
		Frames(1, fire: 1);
		Frames(1);
	}

	// Puts the player on an object for a frame, then back at the start for a frame.
	static void Touch(string name)
	{
		// Returning to the origin on the second frame ends the overlap. A later Touch of the same
		// object therefore gets OnTriggerEnter again rather than OnTriggerStay.
		Find("Player").position = Find(name).position;
		Frames(1);
		Find("Player").position = Vector3.zero;
		Frames(1);
	}

	static Animator AnimatorOf(string name)
	{
		return GameObject.Find(name).GetComponent<Animator>();
	}

	static bool Quits(System.Action action)
	{
		bool quit = false;
		System.Action quitting = () => quit = true;
		Application.quitting += quitting;
		action();
		Application.quitting -= quitting;
		return quit;
	}

	[Fact]
	public void MenuLayoutFollowsCameraSizeAndPlaysMusic()
	{
		Load("MainMenu");
		Transform play = Find("PlayButton"), help = Find("HelpButton");
		Assert.Equal(5 / 3.4f, play.localScale.x, 4);
		Assert.Equal(5 / 3.8f, play.localScale.y, 4);
		Assert.Equal((0f, -1.25f, 1f), (play.position.x, play.position.y, play.position.z));
		Assert.Equal(5 / 3.5f, help.localScale.x, 4);
		Assert.Equal(5 / 4f, help.localScale.y, 4);
		Assert.Equal(-5 / 1.4f, help.position.y, 4);
		Camera.main.orthographicSize = 8;
		Frames(1);
		Assert.Equal(8 / 3.4f, play.localScale.x, 4);
		Assert.Equal(8 / 4f, help.localScale.y, 4);
		Assert.Equal(-1.25f, play.position.y);
		Assert.Equal(-5 / 1.4f, help.position.y, 4);
		AudioSource audio = play.GetComponent<AudioSource>();
		Assert.True(audio.isPlaying);
		Assert.Equal("soundMenu", audio.clip.name);
	}

	[Fact]
	public void CursorClicksMenuButtons()
	{
		Load("MainMenu");
		// Pixel (400, 225) maps to x (0.5 - 0.5) * 2 * 5 * 4/3 = 0 and y (225/600 - 0.5) * 10 =
		// -1.25, which is the PlayButton's centre.
		Input.mousePosition = new Vector3(400, 225, 0);
		Frames(1);
		Assert.Equal((0f, -1.25f, 0f), (Find("Cursor").position.x, Find("Cursor").position.y, Find("Cursor").position.z));
		// Pixel (100, 500) maps to about (-5, 3.33), away from both buttons, so the scene stays
		// MainMenu.
		Click(100, 500);
		Assert.Equal("MainMenu", Scene);
		Click(400, 225);
		Assert.Equal("FirstLevel", Scene);
		Load("MainMenu");
		// y = (86/600 - 0.5) * 10 is about -3.567, inside the HelpButton at -5/1.4, or about
		// -3.571.
		Click(400, 86);
		Assert.Equal("HelpScreen", Scene);
		// y = (90/600 - 0.5) * 10 = -3.5 is the BackButton's centre.
		Click(400, 90);
		Assert.Equal("MainMenu", Scene);
	}

	[Fact]
	public void PlayerWalksWithTheAxes()
	{
		Load("FirstLevel");
		Transform player = Find("Player");
		Animator anim = player.GetComponent<Animator>();
		Frames(1, horizontal: 1);
		Assert.Equal(11 * 0.02f, player.position.x, 4);
		Assert.Equal(10, anim.GetFloat("Speed"));
		Frames(1, horizontal: -1);
		Assert.Equal(0, player.position.x, 4);
		Assert.Equal(-10, anim.GetFloat("Speed"));
		Frames(1, vertical: -1);
		Assert.Equal(-11 * 0.02f, player.position.y, 4);
		Assert.Equal((0f, -10f), (anim.GetFloat("Speed"), anim.GetFloat("YSpeed")));
		Frames(1);
		Assert.Equal(-11 * 0.02f, player.position.y, 4);
		Assert.Equal((0f, 0f), (anim.GetFloat("Speed"), anim.GetFloat("YSpeed")));
	}

	[Fact]
	public void CameraFollowsPlayerInsideItsBand()
	{
		Load("FirstLevel");
		Transform camera = Find("Main Camera"), player = Find("Player");
		Assert.Equal((0f, 0f, -10f), (camera.position.x, camera.position.y, camera.position.z));
		Assert.Equal("Gems Collected: 0", Score);
		for (int i = 0; i < 10; i++)
		{
			float x = player.position.x;
			Frames(1, horizontal: 1);
			Assert.True(player.position.x > x);
			Assert.Equal(player.position.x, camera.position.x);
		}
		player.position = new Vector3(4.9f, 4.9f, 0);
		Frames(1);
		player.position = new Vector3(7, 7, 0);
		Frames(1);
		Assert.Equal((4.9f, 4.9f, -10f), (camera.position.x, camera.position.y, camera.position.z));
		CameraScript cameraScript = camera.GetComponent<CameraScript>();
		cameraScript.xDist(8);
		cameraScript.yDist(6);
		Frames(1);
		Assert.Equal((7f, 4.9f), (camera.position.x, camera.position.y));
	}

	[Fact]
	public void PauseMenuStopsTheLevelAndClicks()
	{
		Load("FirstLevel");
		Transform pause = Find("PauseMenu"), player = Find("Player"), goblin = Find("Goblin");
		Input.keysDown.Add(KeyCode.Escape);
		Frames(1);
		Assert.True(pause.GetComponent<SpriteRenderer>().enabled);
		// The pause menu moved to y 0, so its buttons now sit at y 1.5, 0 and -1.5.
		Assert.Equal((0f, 0f, -3f), (pause.position.x, pause.position.y, pause.position.z));
		foreach (string button in new[] { "Resume", "Restart", "Quit" })
			Assert.True(GameObject.Find(button).GetComponent<BoxCollider>().enabled);
		float goblinX = goblin.position.x;
		Frames(5, horizontal: 1);
		Assert.Equal((0f, goblinX), (player.position.x, goblin.position.x));
		Input.keysDown.Add(KeyCode.Escape);
		Frames(1);
		Assert.False(pause.GetComponent<SpriteRenderer>().enabled);
		Assert.False(GameObject.Find("Quit").GetComponent<BoxCollider>().enabled);
		Frames(1, fire: 1);
		Transform sword = Find("Sword(Clone)");
		Input.keysDown.Add(KeyCode.Escape);
		Frames(1);
		float swordTurn = sword.eulerAngles.z;
		Frames(5);
		Assert.Equal(swordTurn, sword.eulerAngles.z);
		// Twenty-five frames outlast a swing, which in SwordSwingsAndHitsGoblins is gone after 22
		// frames.
		Frames(25);
		Input.keysDown.Add(KeyCode.Escape);
		Frames(1);
		// y = (390/600 - 0.5) * 10 = 1.5 lands on Resume.
		Click(400, 390);
		Assert.False(pause.GetComponent<SpriteRenderer>().enabled);
		Frames(25);
		Input.keysDown.Add(KeyCode.Escape);
		Frames(1);
		// y = 0 lands on Restart, and the reload builds a new Player object.
		Click(400, 300);
		Assert.NotEqual(player, Find("Player"));
		Assert.Equal("FirstLevel", Scene);
		Input.keysDown.Add(KeyCode.Escape);
		Frames(1);
		// y = (210/600 - 0.5) * 10 = -1.5 lands on Quit.
		Assert.True(Quits(() => Click(400, 210)));
	}

	[Fact]
	public void GemsAreCountedAndRemoved()
	{
		Load("FirstLevel");
		for (int gems = 1; gems <= 3; gems++)
		{
			Touch("Gem");
			Assert.Equal("Gems Collected: " + gems, Score);
		}
		Assert.Null(GameObject.Find("Gem"));
	}

	[Fact]
	public void GoblinPatrolsBetweenMarkers()
	{
		Load("FirstLevel");
		Transform goblin = Find("Goblin");
		float x = goblin.position.x;
		Frames(1);
		// The goblin moves 0.04 a frame from x -6. Its box first overlaps the marker at -9 once x
		// drops below -8.25, about 57 frames in, which falls within the 61-frame run.
		Assert.Equal(x - 2 * 0.02f, goblin.position.x, 4);
		Frames(60);
		Assert.False(AnimatorOf("Goblin").GetBool("Left"));
		x = goblin.position.x;
		Frames(1);
		Assert.True(goblin.position.x > x);
		Frames(120);
		Assert.True(AnimatorOf("Goblin").GetBool("Left"));
		x = goblin.position.x;
		Frames(1);
		Assert.True(goblin.position.x < x);
	}

	[Fact]
	public void SwordSwingsAndHitsGoblins()
	{
		Load("FirstLevel");
		Transform player = Find("Player");
		Frames(1, fire: 1);
		Transform sword = Find("Sword(Clone)");
		Assert.Equal(65, sword.eulerAngles.z, 3);
		Frames(1, horizontal: 1, fire: 1);
		Assert.Equal((0f, 59f), (player.position.x, sword.eulerAngles.z));
		Frames(20, fire: 1);
		// The sword turns by -6 degrees a frame, kept in [0, 360): 59 - 20 * 6 = -61, which is
		// stored as 299.
		Assert.Equal(299, sword.eulerAngles.z, 3);
		Frames(1, fire: 1);
		Assert.Null(GameObject.Find("Sword(Clone)"));

		Frames(1, horizontal: -1);
		Frames(1, fire: 1);
		// The swings start 90 degrees apart by facing: 65 right, 155 up, 245 left and 335 down.
		Assert.Equal(245, Find("Sword(Clone)").eulerAngles.z, 3);
		Frames(25);
		Frames(1, vertical: 1, fire: 1);
		Assert.Equal(155, Find("Sword(Clone)").eulerAngles.z, 3);
		Frames(25);
		Frames(1, vertical: -1, fire: 1);
		Assert.Equal(335, Find("Sword(Clone)").eulerAngles.z, 3);
		Frames(25);

		for (int lives = 2; lives >= 0; lives--)
		{
			// The player stands 1.5 to the right of the goblin for each swing. Lives is read only
			// while the goblin still exists, since the third hit removes it.
			player.position = Find("Goblin").position + new Vector3(1.5f, 0, 0);
			Frames(1, fire: 1);
			Frames(25);
			if (lives > 0)
				Assert.Equal(lives, AnimatorOf("GoblinHearts").GetFloat("Lives"));
		}
		Assert.Null(GameObject.Find("Goblin"));
	}

	[Fact]
	public void GoblinTakesPlayerLivesThenTheLevelReloads()
	{
		Load("FirstLevel");
		Touch("Gem");
		for (int lives = 2; lives >= 1; lives--)
		{
			Touch("Goblin");
			Assert.Equal(lives, AnimatorOf("Hearts").GetFloat("Lives"));
		}
		Transform player = Find("Player");
		// The third loss reloads the level, so Player, Score and all three gems are new objects.
		Touch("Goblin");
		Assert.NotEqual(player, Find("Player"));
		Assert.Equal("Gems Collected: 0", Score);
		Assert.Equal(3, Host.objects.FindAll(o => o.name == "Gem").Count);
	}

	[Fact]
	public void KillBoxSendsPlayerToTheLastCheckpoint()
	{
		Load("FirstLevel");
		Transform player = Find("Player");
		player.position = new Vector3(3, -4, 0);
		Frames(1);
		Assert.Equal((0f, 0f), (player.position.x, player.position.y));
		player.position = Find("Checkpoint").position;
		Frames(1);
		player.position = new Vector3(3, -4, 0);
		Frames(1);
		Assert.Equal((8f, 0f), (player.position.x, player.position.y));
	}

	[Fact]
	public void PortalLeadsThroughTheLevels()
	{
		Load("FirstLevel");
		// With no gems collected, touching the portal leaves the scene unchanged.
		Touch("Portal");
		Assert.Equal("FirstLevel", Scene);
		System.IO.TextWriter stdout = System.Console.Out;
		var output = new System.IO.StringWriter();
		System.Console.SetOut(output);
		// After ThirdLevel the portal leads to MainMenu, so the loop loads FirstLevel again before
		// the last pass.
		foreach (var (next, clip) in new[] { ("2Level", "soundLevel1"), ("ThirdLevel", "soundLevel2"), ("MainMenu", "soundLevel3"), ("2Level", "soundLevel1") })
		{
			if (Scene == "MainMenu")
				Load("FirstLevel");
			Assert.Equal(clip, Find("Player").GetComponent<AudioSource>().clip.name);
			for (int i = 0; i < 3; i++)
				Touch("Gem");
			Touch("Portal");
			Assert.Equal(next, Scene);
		}
		System.Console.SetOut(stdout);
		// One line is printed at each portal passage.
		Assert.Equal("1\n2\n3\n1\n", output.ToString().Replace("\r", ""));
	}

	[Fact]
	public void PlayerRidesTheMoverUntilItsNextUpdate()
	{
		Load("FirstLevel");
		Transform player = Find("Player"), mover = new GameObject("Mover").transform;
		player.GetComponent<PlayerScript>().OnMover(mover);
		mover.Translate(0, 2, 0);
		Assert.Equal(2f, player.position.y);
		Frames(1);
		// The next frame detaches the player, so later moves of the mover no longer carry it.
		Assert.Null(player.parent);
		mover.Translate(0, 2, 0);
		Assert.Equal(2f, player.position.y);
	}

	[Fact]
	public void SceneChangerLoadsAndQuits()
	{
		Load("MainMenu");
		// The changer is an extra object in the active MainMenu scene, and the load clears it with
		// the rest.
		SceneChanger changer = new GameObject("Changer").AddComponent<SceneChanger>();
		changer.ChangeScene("HelpScreen");
		Frames(1);
		Assert.Equal("HelpScreen", Scene);
		Assert.True(Quits(changer.Exit));
	}
}
