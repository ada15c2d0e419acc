// Stand-in for Unity's engine: not Unity, only the members the game's scripts call, with a plain
// player loop (Awake, Start, Update found by name) that the host drives through Host. It prints
// what a player would see or hear that it cannot show: a sound played, a scene loaded.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
#region Objects
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static implicit operator bool (Object obj)
		{
			return (object)obj != null && !obj.destroyed;
		}
		//=============================
		/// <summary>
		/// Copies a GameObject and its components with their fields as they are; the copy joins the scene.
		/// </summary>
		public static Object Instantiate (Object original)
		{
			GameObject prefab = (GameObject)original;
			GameObject copy = new GameObject(prefab.name + "(Clone)");
			copy.components.Clear();
			foreach(Component component in prefab.components){
				copy.Add((Component)component.MemberwiseClone());
			}
			return copy;
		}
		/// <summary>
		/// The rotation argument is ignored in this stub, unlike Unity, which gives the copy that
		/// rotation.
		/// </summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = (GameObject)Instantiate(original);
			copy.transform.position = position;
			return copy;
		}
		//=============================
		public static void Destroy (Object obj)
		{
			// Destruction here is immediate, takes only a GameObject and sends only OnDisable;
			// Unity defers it to the end of the frame, also accepts components, and sends
			// OnDestroy too.
			GameObject gameObject = (GameObject)obj;
			Host.Scene.Remove(gameObject);
			gameObject.destroyed = true;
			foreach(Component component in gameObject.components){
				component.destroyed = true;
				Host.Send(component, "OnDisable");
			}
		}
	}
	//=============================
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool prefab;

		public GameObject (string name)
		{
			this.name = name;
			Host.Scene.Add(this);
			AddComponent<Transform>();
			// A new GameObject here also gets a Renderer, unlike Unity, where it gets only a
			// Transform.
			AddComponent<Renderer>();
		}
		public Transform transform {
			get{ return GetComponent<Transform>(); }
		}
		public T AddComponent<T> () where T : Component, new()
		{
			return (T)Add(new T());
		}
		internal Component Add (Component component)
		{
			component.gameObject = this;
			component.name = name;
			components.Add(component);
			if(!prefab){
				Host.Send(component, "Awake");
			}
			return component;
		}
		public T GetComponent<T> () where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}
		public void SendMessage (string methodName)
		{
			// This stub ignores a method that no component has, unlike Unity's default
			// SendMessage, which reports an error when nothing receives it.
			foreach(Component component in components.ToArray()){
				Host.Send(component, methodName);
			}
		}
	}
	//=============================
	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform {
			get{ return gameObject.transform; }
		}
		public Renderer renderer {
			get{ return gameObject.GetComponent<Renderer>(); }
		}
		public T GetComponent<T> () where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}
	public class Behaviour : Component
	{
		public bool enabled = true;
		internal bool started;
	}
	public class MonoBehaviour : Behaviour
	{
		public bool useGUILayout = true;
	}
	/// <summary>
	/// No parent: localPosition is position.
	/// </summary>
	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 eulerAngles;
		public Vector3 localPosition {
			get{ return position; }
			set{ position = value; }
		}
		public void Rotate (Vector3 angles)
		{
			// Rotate here only adds the angles, unwrapped, unlike Unity, which composes the
			// rotations and reports eulerAngles from 0 to 360.
			eulerAngles += angles;
		}
	}
	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
	}
	public class Material : Object
	{
		public Color color = new Color(1, 1, 1, 1);
	}
	public class AudioClip : Object {}
	public class AudioSource : Behaviour
	{
		public static void PlayClipAtPoint (AudioClip clip, Vector3 position)
		{
			Debug.Log("sound: " + clip.name);
		}
	}
	#endregion

#region Values
	public struct Vector3
	{
		public float x, y, z;
		public static readonly Vector3 zero = new Vector3(0, 0, 0);
		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
		public static Vector3 operator + (Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}
		public static Vector3 operator - (Vector3 a, Vector3 b)
		{
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}
		public override string ToString ()
		{
			return string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", x, y, z);
		}
	}
	public struct Quaternion {}
	public struct Color
	{
		public float r, g, b, a;
		public Color (float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}
	public enum KeyCode { None, Escape }
	public enum RuntimePlatform { WindowsPlayer, IPhonePlayer }
	#endregion

#region Static services
	public static class Mathf
	{
		public static int RoundToInt (float f)
		{
			return (int)Math.Round(f);
		}
		public static float Lerp (float a, float b, float t)
		{
			return a + (b - a) * Math.Clamp(t, 0f, 1f);
		}
	}
	public static class Time
	{
		public static float deltaTime, unscaledDeltaTime, timeScale = 1;
	}
	public static class Input
	{
		internal static KeyCode down;
		public static bool GetKeyDown (KeyCode key)
		{
			return down == key;
		}
	}
	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.WindowsPlayer;
		public static string loadedLevelName = string.Empty;
		/// <summary>
		/// Empties the scene; the host builds the next one.
		/// </summary>
		public static void LoadLevel (string name)
		{
			foreach(GameObject gameObject in Host.Scene.ToArray()){
				Object.Destroy(gameObject);
			}
			loadedLevelName = name;
			Debug.Log("scene loaded: " + name);
		}
	}
	/// <summary>
	/// Kept in memory only.
	/// </summary>
	public static class PlayerPrefs
	{
		private static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		public static bool HasKey (string key)
		{
			return values.ContainsKey(key);
		}
		public static string GetString (string key)
		{
			return values.TryGetValue(key, out object value) ? (string)value : string.Empty;
		}
		public static int GetInt (string key)
		{
			return values.TryGetValue(key, out object value) ? (int)value : 0;
		}
		public static void SetString (string key, string value)
		{
			values[key] = value;
		}
		public static void SetInt (string key, int value)
		{
			values[key] = value;
		}
		public static void DeleteAll ()
		{
			values.Clear();
		}
	}
	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine(message);
		}
	}
	#endregion

#region Host
	/// <summary>
	/// For the host only (the example and the tests), doing what Unity's player does.
	/// </summary>
	public static class Host
	{
		public static readonly List<GameObject> Scene = new List<GameObject>();

		/// <summary>
		/// An object that stays out of the player loop until Instantiate copies it.
		/// </summary>
		public static GameObject Prefab (string name)
		{
			GameObject prefab = new GameObject(name);
			Scene.Remove(prefab);
			prefab.prefab = true;
			return prefab;
		}
		//=============================
		/// <summary>
		/// One frame: Start for each behaviour not started yet, then Update for each.
		/// </summary>
		public static void Frame (float seconds)
		{
			Time.unscaledDeltaTime = seconds;
			Time.deltaTime = seconds * Time.timeScale;
			Behaviour[] live = Scene.SelectMany(obj => obj.components).OfType<Behaviour>().ToArray();
			foreach(Behaviour behaviour in live){
				if(behaviour && behaviour.enabled && !behaviour.started){
					behaviour.started = true;
					Send(behaviour, "Start");
				}
			}
			foreach(Behaviour behaviour in live){
				if(behaviour && behaviour.enabled){
					Send(behaviour, "Update");
				}
			}
		}
		public static void Press (KeyCode key, float seconds)
		{
			Input.down = key;
			Frame(seconds);
			Input.down = KeyCode.None;
		}
		//=============================
		internal static void Send (object target, string methodName)
		{
			MethodInfo method = target.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if(method != null){
				method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, null, null);
			}
		}
	}
	#endregion
}
