// Stand-in for the Unity engine's UnityEngine API: only the members the game's scripts call, and
// the few the runner uses to build its scenes. It draws nothing: GUI calls become text lines, kept
// by Engine (Engine.cs, the part of the engine that runs the scripts).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class MonoBehaviour
	{
		public GameObject gameObject;
		internal bool started;

		/// <summary>
		/// Calls the method of this name after time seconds of scaled time.
		/// </summary>
		public void Invoke (string methodName, float time)
		{
			Engine.invokes.Add (new Engine.Call { target = this, method = methodName, time = Time.time + time });
		}
	}

	public class GameObject
	{
		public string name;
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		internal List<MonoBehaviour> components = new List<MonoBehaviour> ();

		/// <summary>
		/// A new object belongs to the scene being built or run.
		/// </summary>
		public GameObject (string name)
		{
			this.name = name;
			Engine.objects.Add (this);
		}

		public void SetActive (bool value)
		{
			activeSelf = value;
		}

		public T AddComponent<T> () where T : MonoBehaviour, new ()
		{
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public T GetComponent<T> () where T : class
		{
			return components.Find (c => c is T) as T;
		}

		/// <summary>
		/// The active object of this name in the current scene, or null.
		/// </summary>
		public static GameObject Find (string name)
		{
			return Engine.objects.Find (o => o.activeSelf && o.name == name);
		}
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public class Texture
	{
		public string name;
	}

	public class GUIStyle
	{
		public string name;
		public int fontSize;
	}

	public class GUISkin
	{
		public GUIStyle[] customStyles;
	}

	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2 (float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Rect
	{
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect (float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains (Vector2 point)
		{
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}

		public override string ToString ()
		{
			return string.Format ("[{0:0} {1:0} {2:0} {3:0}]", x, y, width, height);
		}
	}

	public static class GUI
	{
		public static void DrawTexture (Rect position, Texture image)
		{
			Engine.Draw ("texture " + image.name, position);
		}

		public static void Label (Rect position, string text, GUIStyle style)
		{
			Engine.Draw ("label \"" + text + "\"", position);
		}

		/// <summary>
		/// True in the pass that holds a click inside position; the click is then used up.
		/// </summary>
		public static bool Button (Rect position, string text, GUIStyle style)
		{
			Engine.Draw ("button " + style.name, position);
			if (Engine.click == null || !position.Contains (Engine.click.Value)) {
				return false;
			}
			Engine.click = null;
			return true;
		}
	}

	public static class GUIUtility
	{
		/// <summary>
		/// Nothing is drawn as pixels here, so nothing turns.
		/// </summary>
		public static void RotateAroundPivot (float angle, Vector2 pivotPoint)
		{
		}
	}

	public enum KeyCode
	{
		None,
		Escape,
		Space
	}

	public static class Input
	{
		public static bool anyKeyDown { get { return Engine.key != KeyCode.None || Engine.clicked; } }

		public static bool GetKeyDown (KeyCode key)
		{
			return Engine.key == key;
		}
	}

	public static class Screen
	{
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
	}

	public static class Mathf
	{
		public static int Max (int a, int b)
		{
			return Math.Max (a, b);
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
		/// <summary>
		/// Scaled seconds since the run started.
		/// </summary>
		public static float time { get; internal set; }
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get; internal set; }

		/// <summary>
		/// The scene is replaced at the end of the current frame.
		/// </summary>
		public static void LoadLevel (int index)
		{
			Engine.nextLevel = index;
		}

		public static void Quit ()
		{
			Console.WriteLine ("Application.Quit");
			Engine.quit = true;
		}

		public static void OpenURL (string url)
		{
			Console.WriteLine ("Application.OpenURL " + url);
		}
	}

	/// <summary>
	/// Kept in memory for the whole run.
	/// </summary>
	public static class PlayerPrefs
	{
		internal static Dictionary<string, int> ints = new Dictionary<string, int> ();

		public static int GetInt (string key)
		{
			int value;
			return ints.TryGetValue (key, out value) ? value : 0;
		}

		public static void SetInt (string key, int value)
		{
			ints [key] = value;
		}
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}
}
