// Stand-in for the Unity engine, which is not rebuilt: objects, components and scripts, with the members these
// scripts call.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public override string ToString ()
		{
			return name;
		}

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			// Makes an empty object with only a Transform and the clone's name, whereas Unity's
			// Instantiate copies every component of the original.
			GameObject clone = new GameObject (original.name + "(Clone)");
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			return clone;
		}

		public static void Destroy (Object obj)
		{
			// Removes the object at once and takes only GameObjects, whereas Unity destroys at the
			// end of the frame and also accepts components.
			Scene.objects.Remove ((GameObject)obj);
		}

		public static void DontDestroyOnLoad (Object target)
		{
			Component component = target as Component;
			(component != null ? component.gameObject : (GameObject)target).kept = true;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform {
			get { return gameObject.transform; }
		}

		public AudioSource audio {
			get { return GetComponent<AudioSource> (); }
		}

		public T GetComponent<T> () where T : Component
		{
			return gameObject.GetComponent<T> ();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void Invoke (string methodName, float time)
		{
			Scene.invokes.Add ((Time.time + time, this, methodName));
		}

		public static void print (object message)
		{
			Debug.Log (message);
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component> ();
		internal bool kept;
		bool active = true;

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			Scene.objects.Add (this);
		}

		public bool activeSelf {
			get { return active; }
		}

		public void SetActive (bool value)
		{
			// Only flips the flag, whereas Unity also calls OnEnable or OnDisable on the object's
			// scripts.
			active = value;
		}

		// Public GUIStyle fields left null are created, as Unity's serializer does; then Awake runs.
		public T AddComponent<T> () where T : Component, new ()
		{
			T component = new T ();
			component.gameObject = this;
			if (component is Transform) {
				components.Remove (transform);
				transform = component as Transform;
			}
			components.Add (component);
			foreach (FieldInfo field in typeof (T).GetFields ())
				if (field.FieldType == typeof (GUIStyle) && field.GetValue (component) == null)
					field.SetValue (component, new GUIStyle ());
			Scene.Call (component, "Awake");
			return component;
		}

		public T GetComponent<T> () where T : Component
		{
			return GetComponents<T> ().FirstOrDefault ();
		}

		public T[] GetComponents<T> () where T : Component
		{
			return components.OfType<T> ().ToArray ();
		}

		public void SendMessage (string methodName, object value = null)
		{
			bool received = false;
			foreach (Component component in components.ToArray ())
				received |= Scene.Call (component, methodName, value);
			if (!received)
				Debug.Log ("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject FindGameObjectWithTag (string tag)
		{
			return Scene.objects.FindLast (o => o.active && o.tag == tag);
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;

		// There is no hierarchy, so local and world position are one.
		public Vector3 localPosition {
			get { return position; }
			set { position = value; }
		}

		public Vector3 eulerAngles {
			get { return rotation.eulerAngles; }
		}

		public void Rotate (Vector3 eulers)
		{
			rotation = rotation * Quaternion.Euler (eulers.x, eulers.y, eulers.z);
		}
	}

	public class RectTransform : Transform
	{
	}

	public class Collider : Component
	{
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public class AudioSource : Behaviour
	{
		public bool mute;

		public void PlayOneShot (AudioClip clip, float volumeScale)
		{
			Debug.Log ("PlayOneShot " + clip);
		}
	}

	public class AudioClip : Object
	{
	}

	public class Texture2D : Object
	{
	}
}
