// Stand-in for the Unity engine: the handles by which a host registers its scenes and runs frames.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Host
	{
		public static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<GameObject> destroyed = new List<GameObject>();
		internal static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
		internal static int pending = -1, active = -1;
		static HashSet<(GameObject, GameObject)> touching = new HashSet<(GameObject, GameObject)>();

		// Build indexes follow the order in which the scenes are added.
		public static void AddScene(string name, Action build)
		{
			scenes.Add((name, build));
		}

		// One frame: a pending scene load, Start, FixedUpdate, the trigger messages, Update, then the removals.
		public static void Step()
		{
			if (pending >= 0)
			{
				objects.Clear();
				touching.Clear();
				active = pending;
				pending = -1;
				scenes[active].build();
			}
			List<GameObject> live = objects.FindAll(o => o.activeSelf);
			foreach (GameObject o in live)
				if (!o.started)
				{
					o.started = true;
					o.SendMessage("Start");
				}
			// Unlike Unity, where FixedUpdate runs on its own fixed step zero or more times a
			// frame, it runs exactly once per frame here.
			foreach (GameObject o in live)
				o.SendMessage("FixedUpdate");
			HashSet<(GameObject, GameObject)> now = new HashSet<(GameObject, GameObject)>();
			for (int i = 0; i < live.Count; i++)
				for (int j = i + 1; j < live.Count; j++)
				{
					GameObject a = live[i], b = live[j];
					BoxCollider ca = a.GetComponent<BoxCollider>(), cb = b.GetComponent<BoxCollider>();
					if (ca == null || cb == null || !ca.enabled || !cb.enabled || !Overlap(a.transform, b.transform))
						continue;
					string message = touching.Contains((a, b)) ? "OnTriggerStay" : "OnTriggerEnter";
					now.Add((a, b));
					a.SendMessage(message, cb);
					b.SendMessage(message, ca);
				}
			// A pair that stops overlapping simply drops out, and no OnTriggerExit is sent, unlike
			// Unity.
			touching = now;
			foreach (GameObject o in live)
				o.SendMessage("Update");
			Input.keysDown.Clear();
			foreach (GameObject o in destroyed)
				Remove(o.transform);
			destroyed.Clear();
		}

		static bool Overlap(Transform a, Transform b)
		{
			return Math.Abs(a.position.x - b.position.x) < (a.localScale.x + b.localScale.x) / 2
				&& Math.Abs(a.position.y - b.position.y) < (a.localScale.y + b.localScale.y) / 2;
		}

		static void Remove(Transform t)
		{
			objects.Remove(t.gameObject);
			foreach (Transform child in t.children)
				Remove(child);
		}
	}
}
