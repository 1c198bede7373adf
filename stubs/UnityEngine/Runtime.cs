// Stand-in for the Unity engine, written from its callers: input, time, quitting and scene loading.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode
	{
		Escape
	}

	// Set by the host: axes by name, the keys down this frame, the mouse position in pixels.
	public static class Input
	{
		public static Dictionary<string, float> axes = new Dictionary<string, float>();
		public static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		public static Vector3 mousePosition;

		public static float GetAxis(string axisName)
		{
			return axes.TryGetValue(axisName, out float value) ? value : 0;
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return keysDown.Contains(key);
		}
	}

	public static class Time
	{
		public static float deltaTime = 0.02f;
	}

	public static class Application
	{
		public static event Action quitting;

		public static void Quit()
		{
			quitting?.Invoke();
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public int buildIndex;
		public string name;
	}

	// A load is carried out at the start of the next frame; an unknown name loads nothing.
	public static class SceneManager
	{
		public static void LoadScene(string sceneName)
		{
			Host.pending = Host.scenes.FindIndex(s => s.name == sceneName);
		}

		public static void LoadScene(int sceneBuildIndex)
		{
			Host.pending = sceneBuildIndex;
		}

		public static Scene GetActiveScene()
		{
			return new Scene { buildIndex = Host.active, name = Host.active < 0 ? null : Host.scenes[Host.active].name };
		}
	}
}
