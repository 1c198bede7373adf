// Stand-in for the Unity engine, written from its callers: objects, components and transforms.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		// Takes a game object and its children out at the end of the frame.
		public static void Destroy(Object obj)
		{
			Host.destroyed.Add((GameObject)obj);
		}

		// An active copy of the component's object and its components, at the given place and turn.
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			GameObject source = (original as Component).gameObject;
			GameObject copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
			foreach (Component c in source.components)
				if (c != source.transform)
					copy.Add((Component)c.MemberwiseClone());
			copy.transform.position = position;
			copy.transform.localScale = source.transform.localScale;
			copy.transform.eulerAngles = rotation.eulerAngles;
			return copy.GetComponent<T>();
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public bool activeSelf = true;
		public Transform transform;
		internal bool started;
		internal List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Host.objects.Add(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			return (T)Add(new T());
		}

		internal Component Add(Component component)
		{
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components)
				if (c is T found)
					return found;
			return default;
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
		}

		// Finds an active object that is still there.
		public static GameObject Find(string name)
		{
			return Host.objects.Find(o => o.activeSelf && o.name == name);
		}

		// Calls the method of that name, private ones too, on each script of the object.
		public void SendMessage(string methodName, object value = null)
		{
			foreach (Component c in components.ToArray())
			{
				MethodInfo method = c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (method != null)
					method.Invoke(c, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : new[] { value }, null);
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class MonoBehaviour : Component
	{
		public static void print(object message)
		{
			Console.WriteLine(message);
		}
	}

	public class Transform : Component
	{
		Vector3 worldPosition;
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Vector3 eulerAngles;

		// Moving a transform moves its children along.
		public Vector3 position
		{
			get { return worldPosition; }
			set
			{
				Vector3 delta = value - worldPosition;
				worldPosition = value;
				foreach (Transform child in children)
					child.position += delta;
			}
		}

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public Transform GetChild(int index)
		{
			return children[index];
		}

		public void Translate(float x, float y, float z)
		{
			position += new Vector3(x, y, z);
		}

		// Turns about z; the angle is kept in [0, 360).
		public void Rotate(float xAngle, float yAngle, float zAngle)
		{
			eulerAngles.z = ((eulerAngles.z + zAngle) % 360 + 360) % 360;
		}
	}
}
