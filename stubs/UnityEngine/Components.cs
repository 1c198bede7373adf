// Stand-in for the Unity engine, written from its callers: the components that the scripts use.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
	}

	// Its box is the position plus or minus localScale / 2 in x and y.
	public class BoxCollider : Collider
	{
	}

	public class CharacterController : Collider
	{
		public void Move(Vector3 motion)
		{
			transform.position += motion;
		}
	}

	public class SpriteRenderer : Component
	{
		public bool enabled = true;
	}

	public class Animator : Component
	{
		// The values set, by name, in the order first set.
		public Dictionary<string, object> values = new Dictionary<string, object>();

		public void SetFloat(string name, float value)
		{
			values[name] = value;
		}

		public void SetBool(string name, bool value)
		{
			values[name] = value;
		}

		public float GetFloat(string name)
		{
			return values.TryGetValue(name, out object value) ? (float)value : 0;
		}

		public bool GetBool(string name)
		{
			return values.TryGetValue(name, out object value) && (bool)value;
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Component
	{
		public AudioClip clip;
		public bool isPlaying;

		public void Play()
		{
			isPlaying = clip != null;
		}
	}

	// An orthographic camera over an 800 x 600 screen.
	public class Camera : Component
	{
		public float orthographicSize = 5;
		public float aspect = 800f / 600;

		public static Camera main
		{
			get
			{
				foreach (GameObject o in Host.objects)
					if (o.activeSelf && o.GetComponent<Camera>() != null)
						return o.GetComponent<Camera>();
				return null;
			}
		}

		// A ray along +z from the point of the camera's near plane under the pixel.
		public Ray ScreenPointToRay(Vector3 pos)
		{
			Vector3 p = transform.position;
			float x = (pos.x / 800 - 0.5f) * 2 * orthographicSize * aspect;
			float y = (pos.y / 600 - 0.5f) * 2 * orthographicSize;
			return new Ray(new Vector3(p.x + x, p.y + y, p.z), new Vector3(0, 0, 1));
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text;
	}
}
