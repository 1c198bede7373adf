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
		Input.axes.Clear();
	}

	static Transform Find(string name)
	{
		return GameObject.Find(name).transform;
	}

	[Fact]
	public void CameraFollowsPlayer()
	{
		Load("FirstLevel");
		Transform camera = Find("Main Camera"), player = Find("Player");
		Assert.Equal((0f, 0f, -10f), (camera.position.x, camera.position.y, camera.position.z));
		for (int i = 0; i < 10; i++)
		{
			float x = player.position.x;
			Frames(1, horizontal: 1);
			Assert.True(player.position.x > x);
			Assert.Equal(player.position.x, camera.position.x);
		}
	}
}
