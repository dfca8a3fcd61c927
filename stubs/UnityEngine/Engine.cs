// Stand-in for the part of the Unity engine that runs the scripts: scene loading by build index,
// the frame loop (Start once, Update, due Invokes, OnGUI), collisions, and a text renderer that
// keeps each frame's GUI calls as lines.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public const float frameTime = 1f / 16;

		internal class Call
		{
			public MonoBehaviour target;
			public string method;
			public float time;
		}

		/// <summary>
		/// The objects of the current scene.
		/// </summary>
		public static List<GameObject> objects = new List<GameObject> ();
		/// <summary>
		/// The GUI calls of the last frame drawn.
		/// </summary>
		public static List<string> drawn = new List<string> ();
		public static bool quit;
		internal static List<Call> invokes = new List<Call> ();
		internal static int nextLevel;
		internal static Vector2? click;
		internal static bool clicked;
		internal static KeyCode key;
		static Func<int, string> buildScene;
		static bool repaint;

		/// <summary>
		/// Starts a new run at build index first. buildScene makes the objects of a build index and
		/// returns the scene's name.
		/// </summary>
		public static void Launch (Func<int, string> buildScene, int first)
		{
			Engine.buildScene = buildScene;
			PlayerPrefs.ints.Clear ();
			Time.time = 0;
			Time.timeScale = 1;
			AudioListener.volume = 1;
			quit = false;
			Load (first);
		}

		static void Load (int index)
		{
			objects.Clear ();
			invokes.Clear ();
			nextLevel = -1;
			Application.loadedLevel = index;
			Application.loadedLevelName = buildScene (index);
		}

		/// <summary>
		/// Runs one frame with an optional click (pixels from the top left) and key. A frame with a
		/// click has an input pass of OnGUI before the one that draws, as Unity's GUI events do.
		/// </summary>
		public static void Frame (Vector2? click = null, KeyCode key = KeyCode.None)
		{
			Engine.click = click;
			clicked = click != null;
			Engine.key = key;
			foreach (MonoBehaviour behaviour in Behaviours ().Where (b => !b.started)) {
				behaviour.started = true;
				Send (behaviour, "Start");
			}
			foreach (MonoBehaviour behaviour in Behaviours ()) {
				Send (behaviour, "Update");
			}
			foreach (Call call in invokes.Where (c => c.time <= Time.time).ToList ()) {
				invokes.Remove (call);
				Send (call.target, call.method);
			}
			if (clicked) {
				GUIPass (false);
			}
			Engine.click = null;
			GUIPass (true);
			Time.time += frameTime * Time.timeScale;
			if (nextLevel >= 0) {
				Console.Write (Render ());
				Load (nextLevel);
			}
		}

		static void GUIPass (bool repaint)
		{
			Engine.repaint = repaint;
			if (repaint) {
				drawn.Clear ();
			}
			foreach (MonoBehaviour behaviour in Behaviours ()) {
				Send (behaviour, "OnGUI");
			}
		}

		internal static void Draw (string what, Rect position)
		{
			if (repaint) {
				drawn.Add (what + " " + position);
			}
		}

		/// <summary>
		/// Delivers OnCollisionEnter to the behaviours of both objects.
		/// </summary>
		public static void Collide (GameObject a, GameObject b)
		{
			foreach (MonoBehaviour behaviour in a.components) {
				Send (behaviour, "OnCollisionEnter", new Collision { gameObject = b });
			}
			foreach (MonoBehaviour behaviour in b.components) {
				Send (behaviour, "OnCollisionEnter", new Collision { gameObject = a });
			}
		}

		/// <summary>
		/// The last frame drawn as text: its GUI lines, the active objects, time scale and volume.
		/// </summary>
		public static string Render ()
		{
			return string.Format ("-- {0} (build index {1}) at {2:0.###} s\n{3}active objects: {4}\ntime scale {5}, listener volume {6}\n",
				Application.loadedLevelName, Application.loadedLevel, Time.time,
				string.Concat (drawn.Select (line => line + "\n")),
				string.Join (", ", objects.Where (o => o.activeSelf).Select (o => o.name)),
				Time.timeScale, AudioListener.volume);
		}

		static List<MonoBehaviour> Behaviours ()
		{
			return objects.Where (o => o.activeSelf).SelectMany (o => o.components).ToList ();
		}

		static void Send (MonoBehaviour behaviour, string message, params object[] args)
		{
			MethodInfo method = behaviour.GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null) {
				method.Invoke (behaviour, BindingFlags.DoNotWrapExceptions, null, method.GetParameters ().Length == 0 ? null : args, null);
			}
		}
	}
}
