/*
 * Registers the scenes, queues MainMenu and runs one Host.Step to build it. It then reads commands
 * until input ends or Application.Quit raises quitting. Each line sets the input, runs its frames
 * and prints each active object with its position, turn, animator values and component states.
 */
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;

// The host: loads MainMenu and runs each line of standard input as frames, printing the scene after it.
CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
Scenes.Register();
bool quit = false;
Application.quitting += () => quit = true;
SceneManager.LoadScene("MainMenu");
// LoadScene only marks the scene pending, so this step is what builds it before the first print.
Host.Step();
Print();
string line;
while (!quit && (line = Console.ReadLine()) != null)
{
	string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	int frames = 1;
	// Axes are cleared for each line, so a direction holds only during the frames of its own line.
	Input.axes.Clear();
	for (int i = 0; i < words.Length; i++)
	{
		switch (words[i])
		{
			case "left": Input.axes["Horizontal"] = -1; break;
			case "right": Input.axes["Horizontal"] = 1; break;
			case "up": Input.axes["Vertical"] = 1; break;
			case "down": Input.axes["Vertical"] = -1; break;
			case "fire": Input.axes["Fire1"] = 1; break;
			// Host.Step clears keysDown after Update, so Escape acts only in the first frame,
			// whatever the frame count.
			case "esc": Input.keysDown.Add(KeyCode.Escape); break;
			case "mouse": Input.mousePosition = new Vector3(float.Parse(words[++i]), float.Parse(words[++i]), 0); break;
			// Any other word is read as the frame count, and with several the last one wins, so
			// "right 10" holds right for ten frames.
			default: frames = int.Parse(words[i]); break;
		}
	}
	for (int f = 0; f < frames && !quit; f++)
		Host.Step();
	Print();
}
Console.WriteLine(quit ? "Quit." : "End of input.");

// The active scene and, for each active object, its place and the state that the scripts set.
static void Print()
{
	Console.WriteLine("Scene " + SceneManager.GetActiveScene().name);
	foreach (GameObject o in Host.objects)
	{
		if (!o.activeSelf)
			continue;
		Transform t = o.transform;
		string s = $"  {o.name} {t.position.x:0.##} {t.position.y:0.##}";
		if (t.eulerAngles.z != 0)
			s += $" turn {t.eulerAngles.z:0.##}";
		foreach (var value in o.GetComponent<Animator>()?.values ?? new())
			s += $" {value.Key}={value.Value}";
		if (o.GetComponent<SpriteRenderer>() is SpriteRenderer sprite)
			s += sprite.enabled ? " sprite on" : " sprite off";
		if (o.GetComponent<BoxCollider>() is BoxCollider box && !box.enabled)
			s += " collider off";
		if (o.GetComponent<UnityEngine.UI.Text>() is UnityEngine.UI.Text text)
			s += $" \"{text.text}\"";
		if (o.GetComponent<AudioSource>() is AudioSource audio && audio.isPlaying)
			s += " playing " + audio.clip.name;
		Console.WriteLine(s);
	}
}
