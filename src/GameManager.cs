/*
 * Runs a level's flow and on-screen interface. Start resets the shared static flags and several
 * PlayerPrefs keys, shows the start camera, and logs a screen view for the level. Update waits for
 * the first key press, then switches to the ninja camera and schedules startEnd two seconds later.
 * OnGUI draws a loading splash if a load was requested. Otherwise it draws one menu for game over,
 * level cleared or paused, checked in that order, or the in-game HUD and pause button when none is
 * set. Other scripts, such as GirlFriendLevel2Condition, end a level by setting the static flags.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
		/// <summary>
		/// Static, so other scripts can set these without a reference. Static values survive a
		/// scene load, so Start resets them for each level.
		/// </summary>
		public static bool GameOver;
		public static bool LevelCleared;
		public static bool GamePaused;
		/// <summary>
		/// Stays true until the first key press. While true, the level objective image is shown and
		/// the start camera stays active.
		/// </summary>
		bool pressKeyStart;
		/// <summary>
		/// OnGUI can run several times per frame. These flags let the PlayerPrefs and analytics
		/// writes for each state happen only once per scene.
		/// </summary>
		bool LevelClearedOnce;
		bool GameOverOnce;
		bool PauseOnce;

		/// <summary>
		/// Start resets this to zero, but the HUD's cash label reads the PlayerPrefs key "Cash",
		/// not this field.
		/// </summary>
		public static int Cash;
		public GUISkin gameSkin;
		public Texture gamePauseTex;
		public Texture gameOverTex;
		public Texture gameClearTex;
		public Texture levelObj;
		public Texture enemyHealthBar;
		public Texture playerHealthBar;
		public Texture energyBar;


		/// <summary>
		/// Set by Load. Once true, OnGUI draws only the splash and loading text until the scene
		/// changes.
		/// </summary>
		bool isLoading;
		public Texture splashImage;
		public Texture loadingText;

		public GameObject startCamera;
		public GameObject ninjaCamera;


		void Start ()
		{
		
			isLoading = false;
			GameOver = false;
			LevelCleared = false;
			GamePaused = false;
			pressKeyStart = true;
			startCamera.SetActive (true);
			ninjaCamera.SetActive (false);
			PlayerPrefs.SetInt ("Pause", 0);
			PlayerPrefs.SetInt ("LevelClear", 0);
			PlayerPrefs.SetInt ("GameOver", 0);
			PlayerPrefs.SetInt ("RewardVideo", 0);
			PlayerPrefs.SetInt ("Load", 0);

			LevelClearedOnce = true;
			GameOverOnce = true;
			PauseOnce = true;

			// Integer arithmetic. The later assignment further down replaces this value before any
			// GUI pass, so the font size comes from Screen.width * 10 / 500 (a 1000-pixel-wide
			// screen gives 20).
			gameSkin.customStyles [4].fontSize = Screen.width * 15 / 500;
			Cash = 0;
		
			PlayerPrefs.SetInt ("KnifeCount", 5);
			PlayerPrefs.SetInt ("ArrowCount", 5);
			gameSkin.customStyles [4].fontSize = Screen.width * 10 / 500;
			// Each matching name from Level1 to Level20 logs its own screen view. Any other scene
			// name logs nothing.
			if (Application.loadedLevelName == "Level1") {
				GoogleAnalyticsV3.instance.LogScreen ("Level 1");


			}
			if (Application.loadedLevelName == "Level2") {

				GoogleAnalyticsV3.instance.LogScreen ("Level 2");


			}
			if (Application.loadedLevelName == "Level3") {

				GoogleAnalyticsV3.instance.LogScreen ("Level 3");


			}
			if (Application.loadedLevelName == "Level4") {

				GoogleAnalyticsV3.instance.LogScreen ("Level 4");


			}
			if (Application.loadedLevelName == "Level5") {

				GoogleAnalyticsV3.instance.LogScreen ("Level 5");


			}
			if (Application.loadedLevelName == "Level6") {

				GoogleAnalyticsV3.instance.LogScreen ("Level 6");


			}
			if (Application.loadedLevelName == "Level7") {

				GoogleAnalyticsV3.instance.LogScreen ("Level 7");


			}
			if (Application.loadedLevelName == "Level8") {

				GoogleAnalyticsV3.instance.LogScreen ("Level 8");


			}
			if (Application.loadedLevelName == "Level9") {

				GoogleAnalyticsV3.instance.LogScreen ("Level 9");


			}
			if (Application.loadedLevelName == "Level10") {

				GoogleAnalyticsV3.instance.LogScreen ("Level 10");


			}
			if (Application.loadedLevelName == "Level11") {

				GoogleAnalyticsV3.instance.LogScreen ("Level 11");


			}
			if (Application.loadedLevelName == "Level12") {

				GoogleAnalyticsV3.instance.LogScreen ("Level 12");


			}
			if (Application.loadedLevelName == "Level13") {

				GoogleAnalyticsV3.instance.LogScreen ("Level 13");


			}
			if (Application.loadedLevelName == "Level14") {

				GoogleAnalyticsV3.instance.LogScreen ("Level 14");


			}
			if (Application.loadedLevelName == "Level15") {

				GoogleAnalyticsV3.instance.LogScreen ("Level 15");


			}
			if (Application.loadedLevelName == "Level16") {

				GoogleAnalyticsV3.instance.LogScreen ("Level 16");


			}
			if (Application.loadedLevelName == "Level17") {

				GoogleAnalyticsV3.instance.LogScreen ("Level 17");


			}
			if (Application.loadedLevelName == "Level18") {

				GoogleAnalyticsV3.instance.LogScreen ("Level 18");


			}
			if (Application.loadedLevelName == "Level19") {

				GoogleAnalyticsV3.instance.LogScreen ("Level 19");


			}
			if (Application.loadedLevelName == "Level20") {

				GoogleAnalyticsV3.instance.LogScreen ("Level 20");

			}
		}

		void Update ()
		{
			// Input.anyKeyDown is true only on the frame a key goes down. Clearing pressKeyStart
			// makes this block run once per scene.
			if (pressKeyStart && Input.anyKeyDown) {
				pressKeyStart = false;
				// Invoke finds the method by its name string, so renaming startEnd would silently
				// stop this call.
				Invoke ("startEnd", 2.0f);
				startCamera.SetActive (false);
				ninjaCamera.SetActive (true);


			}
		}



		void OnGUI ()
		{
			if (isLoading) {
				GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), splashImage);
				GUI.DrawTexture (new Rect (Screen.width * 0.15f, Screen.height * 0.85f, Screen.width * 0.5f, Screen.height * 0.1f), loadingText);
			} else {
				if (pressKeyStart) {
					GUI.DrawTexture (new Rect (Screen.width * 0.3f, Screen.height * 0.2f, Screen.width * 0.4f, Screen.height * 0.6f), levelObj);
				}
				// The checks are else-if, so only one menu shows at a time. Game over wins over
				// cleared, and cleared wins over paused.
				if (GameOver) {
					GUI.DrawTexture (new Rect (Screen.width * 0.25f, Screen.height * 0.15f, Screen.width * 0.5f, Screen.height * 0.8f), gameOverTex);
				
					// GUI.Button returns true in the pass where the click happens. Load follows
					// each LoadLevel so the splash covers the screen while the scene loads.
					if (GUI.Button (new Rect (Screen.width * 0.41f, Screen.height * 0.35f, Screen.width * 0.2f, Screen.height * 0.1f), string.Empty, gameSkin.customStyles [1])) {
					
						Application.LoadLevel (Application.loadedLevel);
						Load ();
						GoogleAnalyticsV3.instance.LogEvent ("Game Play", "Level" + Application.loadedLevel.ToString (), "Restart Button", 1);
				
				}
					if (GUI.Button (new Rect (Screen.width * 0.41f, Screen.height * 0.6f, Screen.width * 0.2f, Screen.height * 0.1f), string.Empty, gameSkin.customStyles [2])) {
						// Build index 1 is what every Menu button loads.
						Application.LoadLevel (1);
						Load ();
						GoogleAnalyticsV3.instance.LogEvent ("Game Play", "Level" + Application.loadedLevel.ToString (), "Menu Button", 1);
					}
					if (GameOverOnce) {
						GameOverOnce = false;
						PlayerPrefs.SetInt ("GameOver", 1);
						GoogleAnalyticsV3.instance.LogScreen ("Game Over");
					}
				} else if (LevelCleared) {
					// The LevelsCleared counter goes up once per clear, not on every GUI pass.
					if (LevelClearedOnce) {
						LevelClearedOnce = false;
						PlayerPrefs.SetInt ("LevelsCleared", PlayerPrefs.GetInt ("LevelsCleared") + 1);
						PlayerPrefs.SetInt ("LevelClear", 1);
						GoogleAnalyticsV3.instance.LogScreen ("Levels Cleared");
					}
					GUI.DrawTexture (new Rect (Screen.width * 0.25f, Screen.height * 0.15f, Screen.width * 0.5f, Screen.height * 0.8f), gameClearTex);
				
					// Level20 gets no Next button. On other levels, Next loads the following build
					// index.
					if (Application.loadedLevelName != "Level20") {
						if (GUI.Button (new Rect (Screen.width * 0.41f, Screen.height * 0.325f, Screen.width * 0.2f, Screen.height * 0.1f), string.Empty, gameSkin.customStyles [3])) {
						
							Application.LoadLevel (Application.loadedLevel + 1);
							Load ();
							GoogleAnalyticsV3.instance.LogEvent ("Game Play", "Level" + Application.loadedLevel.ToString (), "Next Button", 1);
					
						}
					}
					if (GUI.Button (new Rect (Screen.width * 0.41f, Screen.height * 0.5f, Screen.width * 0.2f, Screen.height * 0.1f), string.Empty, gameSkin.customStyles [1])) {
					
						Application.LoadLevel (Application.loadedLevel);
						Load ();
						GoogleAnalyticsV3.instance.LogEvent ("Game Play", "Level" + Application.loadedLevel.ToString (), "Restart Button", 1);
					
					}
					if (GUI.Button (new Rect (Screen.width * 0.41f, Screen.height * 0.675f, Screen.width * 0.2f, Screen.height * 0.1f), string.Empty, gameSkin.customStyles [2])) {
						Application.LoadLevel (1);
						Load ();
						GoogleAnalyticsV3.instance.LogEvent ("Game Play", "Level" + Application.loadedLevel.ToString (), "Menu Button", 1);
					}
				
					// This runs on every OnGUI pass while the cleared menu is shown. It stores the
					// highest level number cleared (Level n is build index n + 1), which the level
					// buttons read, so a replay of an earlier level locks nothing again.
					PlayerPrefs.SetInt ("LevelsDone", Mathf.Max (PlayerPrefs.GetInt ("LevelsDone"), Application.loadedLevel - 1));
				} else if (GamePaused) {
					GUI.DrawTexture (new Rect (Screen.width * 0.25f, Screen.height * 0.15f, Screen.width * 0.5f, Screen.height * 0.8f), gamePauseTex);
					if (GUI.Button (new Rect (Screen.width * 0.41f, Screen.height * 0.325f, Screen.width * 0.2f, Screen.height * 0.1f), string.Empty, gameSkin.customStyles [0])) {
						// The pause set timeScale to 0, so resuming must restore it to 1.
						Time.timeScale = 1;
						GamePaused = false;
						GoogleAnalyticsV3.instance.LogEvent ("Game Play", "Level" + Application.loadedLevel.ToString (), "Resume Button", 1);
					
					}
					if (GUI.Button (new Rect (Screen.width * 0.41f, Screen.height * 0.5f, Screen.width * 0.2f, Screen.height * 0.1f), string.Empty, gameSkin.customStyles [1])) {
						// Time.timeScale is not reset by a scene load. It is set back to 1 here so
						// the reloaded scene does not start frozen.
						Time.timeScale = 1f;
						Application.LoadLevel (Application.loadedLevel);
						Load ();
						GoogleAnalyticsV3.instance.LogEvent ("Game Play", "Level" + Application.loadedLevel.ToString (), "Restart Button", 1);
					}
					if (GUI.Button (new Rect (Screen.width * 0.41f, Screen.height * 0.675f, Screen.width * 0.2f, Screen.height * 0.1f), string.Empty, gameSkin.customStyles [2])) {
						Time.timeScale = 1f;
						Application.LoadLevel (1);
						Load ();
						GoogleAnalyticsV3.instance.LogEvent ("Game Play", "Level" + Application.loadedLevel.ToString (), "Menu Button", 1);
					}
					// Only the Pause key is written once. The menu itself is redrawn on every pass
					// while paused.
					if (PauseOnce) {
						PauseOnce = false;
						PlayerPrefs.SetInt ("Pause", 1);
					}
				}
				// The HUD and pause button appear only while no menu is showing.
				if (!GamePaused && !GameOver && !LevelCleared) {
					// Both the height and width use Screen.width, so the pause button is square.
					// Setting GamePaused stops this branch from running again on later passes in
					// the same frame.
					if (GUI.Button (new Rect (Screen.width * 0.0f, Screen.height * 0.0f, Screen.width * 0.1f, Screen.width * 0.1f), string.Empty, gameSkin.customStyles [5]) || Input.GetKeyDown (KeyCode.Escape)) {
						Time.timeScale = 0;
						GamePaused = true;
					}
					GUI.Label (new Rect (Screen.width * 0.65f, Screen.height * 0.001f, Screen.width * 0.1f, Screen.height * 0.1f), "Player Health", gameSkin.customStyles [4]);
					GUI.Label (new Rect (Screen.width * 0.3f, Screen.height * 0.001f, Screen.width * 0.1f, Screen.height * 0.1f), "Enemy Health", gameSkin.customStyles [4]);
					// These values are read from PlayerPrefs on every pass, so they update as soon
					// as another script writes the keys.
					GUI.Label (new Rect (Screen.width * 0.11f, Screen.height * 0.12f, Screen.width * 0.1f, Screen.height * 0.1f), "Energy: " + PlayerPrefs.GetInt ("EnergyBars"), gameSkin.customStyles [4]);
					GUI.Label (new Rect (Screen.width * 0.125f, Screen.height * 0.08f, Screen.width * 0.1f, Screen.height * 0.1f), PlayerPrefs.GetInt ("EnergyValue") + "%", gameSkin.customStyles [4]);
					GUI.Label (new Rect (Screen.width * 0.1f, Screen.height * 0.01f, Screen.width * 0.1f, Screen.height * 0.1f), "Cash: " + PlayerPrefs.GetInt ("Cash"), gameSkin.customStyles [4]);
				}
			}
		}

		/// <summary>
		/// Called only through Invoke by name, two seconds after the first key press. It clears a
		/// static flag on EnemyAttack.
		/// </summary>
		void startEnd ()
		{
			EnemyAttack.startWelcome = false;
		}

		/// <summary>
		/// Only raises the flag. The scene load itself is started by the caller.
		/// </summary>
		void Load ()
		{
			isLoading = true;
		}
}
