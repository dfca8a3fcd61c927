// The runner: plays Unity's part for the game's scripts. It builds the scenes in code, as the scene
// files would hold them, starts at build index 1 and reads one command a line from standard input.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Runner
{
	static void Main ()
	{
		Start ();
		string line;
		while (!Engine.quit && (line = Console.ReadLine ()) != null) {
			if (line.Trim () != string.Empty) {
				Command (line);
			}
		}
	}

	public static void Start ()
	{
		Engine.Launch (BuildScene, 1);
		Engine.Frame ();
		Console.Write (Engine.Render ());
	}

	/// <summary>
	/// Runs one command, then prints the last frame drawn. An input gets its frame and the one after
	/// it, which shows what the input changed.
	/// </summary>
	public static void Command (string line)
	{
		string[] word = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		switch (word [0]) {
		case "click":
			Engine.Frame (new Vector2 (float.Parse (word [1]), float.Parse (word [2])));
			break;
		case "key":
			Engine.Frame (null, Enum.Parse<KeyCode> (word [1]));
			break;
		case "wait":
			for (int i = 1; i < float.Parse (word [1]) / Engine.frameTime; i++) {
				Engine.Frame ();
			}
			break;
		case "touch":
			Engine.Collide (GameObject.Find (word [1]), GameObject.Find (word [2]));
			break;
		// The level's fight scripts, not part of this code, end a fight through these flags.
		case "lose":
			GameManager.GameOver = true;
			break;
		case "win":
			GameManager.LevelCleared = true;
			break;
		default:
			Console.WriteLine ("commands: click X Y, key Escape|Space, wait S, touch A B, lose, win");
			return;
		}
		Engine.Frame ();
		Console.Write (Engine.Render ());
	}

	/// <summary>
	/// Build index 1 is the menu scene, 2 to 21 the levels Level1 to Level20.
	/// </summary>
	static string BuildScene (int index)
	{
		if (index == 1) {
			MenuManager menu = new GameObject ("MenuManager").AddComponent<MenuManager> ();
			menu.menuSkin = Skin (44);
			Textures (menu);
			menu.musicObject = new GameObject ("music");
			menu.moreAppLink = "https://play.google.com/store/apps/developer?id=Example";
			menu.bundleIDreview = "com.example.swordgame";
			menu.facebookLink = "https://www.facebook.com/example";
			menu.instagramLink = "https://www.instagram.com/example";
			menu.twitterLink = "https://twitter.com/example";
			menu.WeaponPrice = new int[] { 0, 500, 1000, 2500 };
			menu.ClothPrice = new int[] { 0, 400, 1000 };
			NinjaSelectionMenu ninja = new GameObject ("ninjaSelection").AddComponent<NinjaSelectionMenu> ();
			ninja.weapons = Enumerable.Range (0, 4).Select (i => new GameObject ("weapon" + i)).ToArray ();
			ninja.ninjaCloths = Enumerable.Range (0, 3).Select (i => new GameObject ("cloth" + i)).ToArray ();
			return "Menu";
		}
		GameManager game = new GameObject ("GameManager").AddComponent<GameManager> ();
		game.gameSkin = Skin (6);
		Textures (game);
		game.startCamera = new GameObject ("startCamera");
		game.ninjaCamera = new GameObject ("ninjaCamera");
		new GameObject ("Enemy").AddComponent<EnemyAttack> ();
		new GameObject ("Player").tag = "Player";
		if (index == 3) {
			new GameObject ("GirlFriend").AddComponent<GirlFriendLevel2Condition> ();
		}
		return "Level" + (index - 1);
	}

	// Blank custom styles, named by their index.
	static GUISkin Skin (int styles)
	{
		return new GUISkin { customStyles = Enumerable.Range (0, styles).Select (i => new GUIStyle { name = i.ToString () }).ToArray () };
	}

	// Blank placeholder textures, named after the fields they fill.
	static void Textures (MonoBehaviour behaviour)
	{
		foreach (FieldInfo field in behaviour.GetType ().GetFields ().Where (f => f.FieldType == typeof (Texture))) {
			field.SetValue (behaviour, new Texture { name = field.Name });
		}
	}
}
