/*
 * Drives a main-menu scene drawn with Unity's immediate-mode GUI. It has a main menu, a settings
 * panel, an exit dialog, a weapon shop, a cloth shop and a level picker, and boolean flags that
 * OnGUI reads on every pass choose which of them is shown. Start seeds and applies saved
 * preferences, Update opens the exit dialog on Escape, and OnGUI draws the flagged screen and
 * flips the flags when buttons are pressed. The Play path runs from weapon selection to cloth
 * selection to level selection, which loads a scene and switches OnGUI to a splash screen. Cash,
 * unlocks, chosen items, audio switches and level progress all live in PlayerPrefs, and the shops
 * browse through static indices on NinjaSelectionMenu.
 */
using UnityEngine;

public class MenuManager : MonoBehaviour {
	
	/// <summary>
	/// Button looks come from fixed indices into customStyles, up to index 43, so the skin needs at
	/// least 44 custom styles. Reordering that array changes which picture each button shows, and
	/// style 25 is shared by every text label.
	/// </summary>
	public GUISkin menuSkin;
	/// <summary>
	/// Turned on or off to follow the "Music" preference, where 0 means on and 1 means off.
	/// </summary>
	public GameObject musicObject;
	public Texture background;
	public Texture mainMenuTex;
	public Texture levelsTex;
	public Texture settingsTex;
	public Texture exitTex;
	/// <summary>
	/// Shown in a corner of the level picker after a locked level button is pressed, until
	/// LockFalse clears lockstatus.
	/// </summary>
	public Texture lockedTex;
	/// <summary>
	/// Passed unchanged to Application.OpenURL by the More Apps button; bundleIDreview is appended
	/// to a fixed share address by the Share button.
	/// </summary>
	public string moreAppLink;
	public string bundleIDreview;
	public string facebookLink;
	public string instagramLink;
	public string twitterLink;
	/// <summary>
	/// Static, so it is shared by every instance and readable from other scripts; Start sets it
	/// back to true whenever this component starts.
	/// </summary>
	public static bool isMenu;
	/// <summary>
	/// OnGUI checks the four screen flags in the order menu, levels, settings, exit, so if more
	/// than one is true only the first is drawn; every transition in this class clears the flag of
	/// the screen it leaves.
	/// </summary>
	private bool isSettings;
	private bool isLevels;
	private				bool isExit;
	/// <summary>
	/// Set when a locked level is pressed, and cleared by LockFalse, by leaving the level picker,
	/// or by Escape.
	/// </summary>
	private				bool lockstatus;
	/// <summary>
	/// The two shop flags sit outside the else-if chain in OnGUI, so a shop is drawn in addition to
	/// whichever screen flag is true; the Play path clears isMenu first so the shop appears alone.
	/// </summary>
	private				bool weaponSelection;
	private				bool clothSelection;
	private				int weaponIndex;
	private				int clothIndex;
	public GUISkin 		leaderguiSkin;
	public Texture 			featureLocked;
	/// <summary>
	/// Indexed by the shop's browse index, so it needs an entry for every weapon that the
	/// NinjaSelectionMenu component lists; ClothPrice plays the same part for the ninjaCloths list.
	/// </summary>
	public int[]				WeaponPrice;
	public int[ ]				ClothPrice;
	


        /// <summary>
        /// Drawn full screen in place of the menu once Load has set isLoading.
        /// </summary>
        public  Texture              splashImage;
        public  Texture              loadingText;

        bool      isLoading;
        float     rotAngle;
        Vector2   pivotPoint;
	
	// Use this for initialization
	
        void      Start ()
        {

                // Cleared here so the menu, not the splash, is drawn when the scene opens.
                isLoading = false;

		// The session is started before the first screen is logged; every LogEvent call in this
		// class goes through the same GoogleAnalyticsV3.instance.
		GoogleAnalyticsV3.instance.StartSession();
		GoogleAnalyticsV3.instance.LogScreen("Main Menu");

		// Label font size scales with screen width using integer math. For example, a width of
		// 1000 gives 20000 / 500 = 40, and a width of 480 gives 9600 / 500 = 19 after truncation.
		menuSkin.customStyles[25].fontSize = Screen.width * 20 / 500;
		// Invoke delays run on scaled time, so restoring a scale of 1 also keeps the two-second
		// LockFalse timer at normal speed.
		Time.timeScale = 1; 
		isMenu = true;
		isSettings = false;
		isLevels = false;
		isExit = false;
		lockstatus = false;
		
		// PlayerPrefs.GetInt returns 0 for a missing key, so a first run counts as music on; any
		// stored value other than 0 or 1 leaves the object as it was placed in the scene.
		if (PlayerPrefs.GetInt("Music") == 0)
		{
			musicObject.SetActive(true);
		}
		else if (PlayerPrefs.GetInt("Music") == 1)
		{
			musicObject.SetActive(false);
		}
		
		// Same convention for sound: 0 plays at full listener volume, 1 mutes, and a missing key
		// counts as 0.
		if (PlayerPrefs.GetInt("Sound") == 0)
		{
			AudioListener.volume = 1;
		}
		else if (PlayerPrefs.GetInt("Sound") == 1)
		{
			AudioListener.volume = 0;
		}
		
		// OnceOnly reads 0 only before the first seeding, which makes item 0 of each shop owned
		// and starts the balance at 1000. WeaponSelected and ClothSelected also read 0 when
		// missing, so those owned items start out as the selected ones.
		if (PlayerPrefs.GetInt("OnceOnly") == 0)
		{
			PlayerPrefs.SetInt("ClothUnlocked0", 1);
			PlayerPrefs.SetInt("WeaponUnlocked0", 1);
			PlayerPrefs.SetInt("OnceOnly", 1);
			PlayerPrefs.SetInt("Cash", 1000);
			
		}
		
		
		
	}
	
	void Update ()
	{
		
		// Escape opens the exit dialog from any screen, including a shop or the level picker, by
		// clearing every other flag, and logs that the dialog opened.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			isExit = true;
			isMenu = false;
			isSettings = false;
			isLevels = false;
			lockstatus = false; 
			weaponSelection = false;
			clothSelection = false;
			GoogleAnalyticsV3.instance.LogEvent("Gladiator Game", "Main Menu", "Exit Dialog", 1);
		}

	}
	
	/// <summary>
	/// Runs for each GUI event, so the button tests and PlayerPrefs reads below repeat several
	/// times per frame; a button's action runs only on the pass that registers its click.
	/// </summary>
	void OnGUI ()
	{
                // Once a level load has started, only the splash and loading text are drawn and no
                // buttons exist, so the menu takes no further input.
                if (isLoading) {

                        GUI.DrawTexture (new Rect (0f, 0f, Screen.width, Screen.height), splashImage);     
                        GUI.DrawTexture (new Rect (Screen.width * 0.15f, Screen.height * 0.85f, Screen.width * 0.5f, Screen.height * 0.1f), loadingText);     

                        // The pivot sits at 85% of the width and at 80% of the height plus 5% of
                        // the width; on a 1280 by 720 screen that is (1088, 576 + 64) = (1088,
                        // 640).
                        pivotPoint = new Vector2 (Screen.width * 0.85f, Screen.height * 0.8f + Screen.width * 0.05f);
                        // Rotates the GUI matrix for anything drawn after this call in the same
                        // pass.
                        GUIUtility.RotateAroundPivot (rotAngle, pivotPoint);

                } else {

                        // Skipped while a shop is open, so no full-screen texture covers what lies
                        // behind the shop screens.
                        if (weaponSelection == false && clothSelection == false) {
                                GUI.DrawTexture (new Rect (0f, 0f, Screen.width, Screen.height), background);

                        }

                        // The balance is read fresh on each pass, so a purchase shows here at
                        // once.
                        GUI.Label (new Rect (Screen.width * 0.8f, Screen.height * 0.01f, Screen.width * 0.2f, Screen.height * 0.1f), "Cash: " + PlayerPrefs.GetInt ("Cash"), menuSkin.customStyles [25]);


                        if (isMenu == true) {

                                GUI.DrawTexture (new Rect (0f, 0f, Screen.width, Screen.height), mainMenuTex);
                                GUI.Label (new Rect (Screen.width * 0.45f, Screen.height * 0.015f, Screen.width * 0.3f, Screen.height * 0.2f), "Menu", menuSkin.customStyles [25]);
                                // Clearing isMenu is what removes the main menu from behind the
                                // shop, because the shop is drawn on its own flag.
                                if (GUI.Button (new Rect (Screen.width * 0.6f, Screen.height * 0.28f, Screen.width * 0.2f, Screen.height * 0.1f), string.Empty, menuSkin.customStyles [0])) {
                                        weaponSelection = true;
                                        isMenu = false;
                                        GoogleAnalyticsV3.instance.LogEvent("Gladiator Game", "Main Menu", "Play Button", 1);
                                }

                                if (GUI.Button (new Rect (Screen.width * 0.6f, Screen.height * 0.405f, Screen.width * 0.2f, Screen.height * 0.1f), string.Empty, menuSkin.customStyles [2])) {
                                        isSettings = true; 
                                        isMenu = false;	
                                        GoogleAnalyticsV3.instance.LogEvent("Gladiator Game", "Main Menu", "Settings Dialog", 1);
                                }

                                if (GUI.Button (new Rect (Screen.width * 0.6f, Screen.height * 0.53f, Screen.width * 0.2f, Screen.height * 0.1f), string.Empty, menuSkin.customStyles [3])) {
                                        // The four right-hand buttons are logged to analytics;
                                        // apart from Play and Settings they open a URL and leave
                                        // the menu state unchanged.
                                        Application.OpenURL (moreAppLink);
                                        GoogleAnalyticsV3.instance.LogEvent("Gladiator Game", "Main Menu", "More Apps Button", 1);
                                }
			
                                if (GUI.Button (new Rect (Screen.width * 0.6f, Screen.height * 0.655f, Screen.width * 0.2f, Screen.height * 0.1f), string.Empty, menuSkin.customStyles [1])) {
                                        // The bundle ID is concatenated as it is, with no
                                        // escaping.
                                        Application.OpenURL ("https://www.facebook.com/sharer/sharer.php?u=https://play.google.com/store/apps/details?id=" + bundleIDreview);
                                        GoogleAnalyticsV3.instance.LogEvent("Gladiator Game", "Main Menu", "Share Button", 1);
                                }
				
                                // The three left-hand social buttons only open their configured
                                // links and, unlike the right-hand column, log no event.
                                if (GUI.Button (new Rect (Screen.width * 0.2f, Screen.height * 0.28f, Screen.width * 0.2f, Screen.height * 0.1f), string.Empty, menuSkin.customStyles [30])) {
                                        Application.OpenURL (facebookLink);
                                }
				
                                if (GUI.Button (new Rect (Screen.width * 0.2f, Screen.height * 0.405f, Screen.width * 0.2f, Screen.height * 0.1f), string.Empty, menuSkin.customStyles [31])) {
                                        Application.OpenURL (instagramLink);
                                }
				
                                if (GUI.Button (new Rect (Screen.width * 0.2f, Screen.height * 0.53f, Screen.width * 0.2f, Screen.height * 0.1f), string.Empty, menuSkin.customStyles [32])) {
                                        Application.OpenURL (twitterLink);
                                }
				

                        } else if (isLevels == true) {

                                // Twenty level buttons form four columns, at 7.5%, 30%, 52.5% and
                                // 75% of the width, each with five rows from 20% to 70% of the
                                // height in steps of 12.5%. The button at position k, counting
                                // from 0 down each column in turn, loads scene k + 2 and needs
                                // LevelsDone of at least k.
                                GUI.DrawTexture (new Rect (0f, 0f, Screen.width, Screen.height), levelsTex);
                                GUI.Label (new Rect (Screen.width * 0.4f, Screen.height * 0.015f, Screen.width * 0.3f, Screen.height * 0.2f), "Level Selection", menuSkin.customStyles [25]);
                                // The first level has no progress check and always loads scene 2.
                                if (GUI.Button (new Rect (Screen.width * 0.075f, Screen.height * 0.2f, Screen.width * 0.2f, Screen.height * 0.1f), string.Empty, menuSkin.customStyles [5])) {
                                        // Load only switches OnGUI to the splash screen; the scene
                                        // change itself comes from LoadLevel.
                                        Application.LoadLevel (2);
                                        Load();
                                }
			
                                if (GUI.Button (new Rect (Screen.width * 0.075f, Screen.height * 0.325f, Screen.width * 0.2f, Screen.height * 0.1f), string.Empty, menuSkin.customStyles [6])) {
                                        // For example, with LevelsDone at 1 this loads scene 3; at
                                        // 0 it shows the locked notice instead.
                                        if (PlayerPrefs.GetInt ("LevelsDone") >= 1) {
                                                Application.LoadLevel (3);
                                                Load();
                                        } else {
                                                lockstatus = true;
                                        }
                                        // Scheduled on every press, locked or not, so the notice
                                        // is always gone within two seconds of being shown.
                                        Invoke ("LockFalse", 2);
                                }
			
                                if (GUI.Button (new Rect (Screen.width * 0.075f, Screen.height * 0.45f, Screen.width * 0.2f, Screen.height * 0.1f), string.Empty, menuSkin.customStyles [7])) {
                                        if (PlayerPrefs.GetInt ("LevelsDone") >= 2) {
                                                Application.LoadLevel (4);
                                                Load();
                                        } else {
                                                lockstatus = true;
                                        }
                                        Invoke ("LockFalse", 2);
                                }
			
                                if (GUI.Button (new Rect (Screen.width * 0.075f, Screen.height * 0.575f, Screen.width * 0.2f, Screen.height * 0.1f), string.Empty, menuSkin.customStyles [8])) {
                                        if (PlayerPrefs.GetInt ("LevelsDone") >= 3) {
                                                Application.LoadLevel (5);
                                                Load();
                                        } else {
                                                lockstatus = true;
                                        }
                                        Invoke ("LockFalse", 2);
                                }
			
                                if (GUI.Button (new Rect (Screen.width * 0.075f, Screen.height * 0.7f, Screen.width * 0.2f, Screen.height * 0.1f), string.Empty, menuSkin.customStyles [9])) {
                                        if (PlayerPrefs.GetInt ("LevelsDone") >= 4) {
                                                Application.LoadLevel (6);
                                                Load();
                                        } else {
                                                lockstatus = true;
                                        }
                                        Invoke ("LockFalse", 2);
                                }
			
                                // The second column starts here: its top button needs LevelsDone
                                // of 5 and loads scene 7.
                                if (GUI.Button (new Rect (Screen.width * 0.3f, Screen.height * 0.2f, Screen.width * 0.2f, Screen.height * 0.1f), string.Empty, menuSkin.customStyles [17])) {
                                        if (PlayerPrefs.GetInt ("LevelsDone") >= 5) {
                                                Application.LoadLevel (7);
                                                Load();
                                        } else {
                                                lockstatus = true;
                                        }
                                        Invoke ("LockFalse", 2);
                                }
			
                                if (GUI.Button (new Rect (Screen.width * 0.3f, Screen.height * 0.325f, Screen.width * 0.2f, Screen.height * 0.1f), string.Empty, menuSkin.customStyles [18])) {
                                        if (PlayerPrefs.GetInt ("LevelsDone") >= 6) {
                                                Application.LoadLevel (8);
                                                Load();
                                        } else {
                                                lockstatus = true;
                                        }
                                        Invoke ("LockFalse", 2);
                                }
			
                                if (GUI.Button (new Rect (Screen.width * 0.3f, Screen.height * 0.45f, Screen.width * 0.2f, Screen.height * 0.1f), string.Empty, menuSkin.customStyles [19])) {
                                        if (PlayerPrefs.GetInt ("LevelsDone") >= 7) {
                                                Application.LoadLevel (9);
                                                Load();
                                        } else {
                                                lockstatus = true;
                                        }
                                        Invoke ("LockFalse", 2);
                                }
			
                                if (GUI.Button (new Rect (Screen.width * 0.3f, Screen.height * 0.575f, Screen.width * 0.2f, Screen.height * 0.1f), string.Empty, menuSkin.customStyles [20])) {
                                        if (PlayerPrefs.GetInt ("LevelsDone") >= 8) {
                                                Application.LoadLevel (10);
                                                Load();
                                        } else {
                                                lockstatus = true;
                                        }
                                        Invoke ("LockFalse", 2);
                                }
			
                                if (GUI.Button (new Rect (Screen.width * 0.3f, Screen.height * 0.7f, Screen.width * 0.2f, Screen.height * 0.1f), string.Empty, menuSkin.customStyles [21])) {
                                        if (PlayerPrefs.GetInt ("LevelsDone") >= 9) {
                                                Application.LoadLevel (11);
                                                Load();
                                        } else {
                                                lockstatus = true;
                                        }
                                        Invoke ("LockFalse", 2);
                                }
			
                                // The third column starts here: LevelsDone of 10 loads scene 12.
                                if (GUI.Button (new Rect (Screen.width * 0.525f, Screen.height * 0.2f, Screen.width * 0.2f, Screen.height * 0.1f), string.Empty, menuSkin.customStyles [34])) {
                                        if (PlayerPrefs.GetInt ("LevelsDone") >= 10) {
                                                Application.LoadLevel (12);
                                                Load();
                                        } else {
                                                lockstatus = true;
                                        }
                                        Invoke ("LockFalse", 2);
                                }
			
                                if (GUI.Button (new Rect (Screen.width * 0.525f, Screen.height * 0.325f, Screen.width * 0.2f, Screen.height * 0.1f), string.Empty, menuSkin.customStyles [35])) {
                                        if (PlayerPrefs.GetInt ("LevelsDone") >= 11) {
                                                Application.LoadLevel (13);
                                                Load();
                                        } else {
                                                lockstatus = true;
                                        }
                                        Invoke ("LockFalse", 2);
                                }
			
                                if (GUI.Button (new Rect (Screen.width * 0.525f, Screen.height * 0.45f, Screen.width * 0.2f, Screen.height * 0.1f), string.Empty, menuSkin.customStyles [36])) {
                                        if (PlayerPrefs.GetInt ("LevelsDone") >= 12) {
                                                Application.LoadLevel (14);
                                                Load();
                                        } else {
                                                lockstatus = true;
                                        }
                                        Invoke ("LockFalse", 2);
                                }
			
                                if (GUI.Button (new Rect (Screen.width * 0.525f, Screen.height * 0.575f, Screen.width * 0.2f, Screen.height * 0.1f), string.Empty, menuSkin.customStyles [37])) {
                                        if (PlayerPrefs.GetInt ("LevelsDone") >= 13) {
                                                Application.LoadLevel (15);
                                                Load();
                                        } else {
                                                lockstatus = true;
                                        }
                                        Invoke ("LockFalse", 2);
                                }
			
                                if (GUI.Button (new Rect (Screen.width * 0.525f, Screen.height * 0.7f, Screen.width * 0.2f, Screen.height * 0.1f), string.Empty, menuSkin.customStyles [38])) {
                                        if (PlayerPrefs.GetInt ("LevelsDone") >= 14) {
                                                Application.LoadLevel (16);
                                                Load();
                                        } else {
                                                lockstatus = true;
                                        }
                                        Invoke ("LockFalse", 2);
                                }
			
                                // The fourth column starts here: LevelsDone of 15 loads scene 17.
                                if (GUI.Button (new Rect (Screen.width * 0.75f, Screen.height * 0.2f, Screen.width * 0.2f, Screen.height * 0.1f), string.Empty, menuSkin.customStyles [39])) {
                                        if (PlayerPrefs.GetInt ("LevelsDone") >= 15) {
                                                Application.LoadLevel (17);
                                                Load();
                                        } else {
                                                lockstatus = true;
                                        }
                                        Invoke ("LockFalse", 2);
                                }
			
                                if (GUI.Button (new Rect (Screen.width * 0.75f, Screen.height * 0.325f, Screen.width * 0.2f, Screen.height * 0.1f), string.Empty, menuSkin.customStyles [40])) {
                                        if (PlayerPrefs.GetInt ("LevelsDone") >= 16) {
                                                Application.LoadLevel (18);
                                                Load();
                                        } else {
                                                lockstatus = true;
                                        }
                                        Invoke ("LockFalse", 2);
                                }
			
                                if (GUI.Button (new Rect (Screen.width * 0.75f, Screen.height * 0.45f, Screen.width * 0.2f, Screen.height * 0.1f), string.Empty, menuSkin.customStyles [41])) {
                                        if (PlayerPrefs.GetInt ("LevelsDone") >= 17) {
                                                Application.LoadLevel (19);
                                                Load();
                                        } else {
                                                lockstatus = true;
                                        }
                                        Invoke ("LockFalse", 2);
                                }
			
                                if (GUI.Button (new Rect (Screen.width * 0.75f, Screen.height * 0.575f, Screen.width * 0.2f, Screen.height * 0.1f), string.Empty, menuSkin.customStyles [42])) {
                                        if (PlayerPrefs.GetInt ("LevelsDone") >= 18) {
                                                Application.LoadLevel (20);
                                                Load();
                                        } else {
                                                lockstatus = true;
                                        }
                                        Invoke ("LockFalse", 2);
                                }
			
                                // The last level needs LevelsDone of 19 and loads scene 21.
                                if (GUI.Button (new Rect (Screen.width * 0.75f, Screen.height * 0.7f, Screen.width * 0.2f, Screen.height * 0.1f), string.Empty, menuSkin.customStyles [43])) {
                                        if (PlayerPrefs.GetInt ("LevelsDone") >= 19) {
                                                Application.LoadLevel (21);
                                                Load();
                                        } else {
                                                lockstatus = true;
                                        }
                                        Invoke ("LockFalse", 2);
                                }
			
                                // Back leads to the cloth shop rather than the main menu,
                                // retracing the Play sequence one step.
                                if (GUI.Button (new Rect (Screen.width * 0.8f, Screen.height * 0.88f, Screen.width * 0.2f, Screen.height * 0.1f), string.Empty, menuSkin.customStyles [10])) {
                                        isLevels = false;
                                        lockstatus = false;
                                        clothSelection = true;
                                }
			
			
                                // Drawn after the buttons so the notice sits above anything in its
                                // corner.
                                if (lockstatus == true) {
                                        GUI.DrawTexture (new Rect (Screen.width * 0.8f, Screen.height * 0.75f, Screen.width * 0.16f, Screen.height * 0.08f), lockedTex);
                                }
			
                        } else if (isSettings == true) {

                                // The settings panel covers only the middle of the screen, so the
                                // background drawn above stays visible around it.
                                GUI.DrawTexture (new Rect (Screen.width * 0.275f, Screen.height * 0.125f, Screen.width * 0.4f, Screen.height * 0.7f), settingsTex);
			
                                // The button's style shows the current state: 14 while music is on
                                // and 13 while it is off. A press writes the opposite value and
                                // switches the music object in the same step, matching what Start
                                // would do on the next launch.
                                if (PlayerPrefs.GetInt ("Music") == 0) {
                                        if (GUI.Button (new Rect (Screen.width * 0.38f, Screen.height * 0.3f, Screen.width * 0.2f, Screen.height * 0.1f), string.Empty, menuSkin.customStyles [14])) {
                                                PlayerPrefs.SetInt ("Music", 1);
                                                musicObject.SetActive (false);
                                        }
			
                                } else if (PlayerPrefs.GetInt ("Music") == 1) {
					
                                        if (GUI.Button (new Rect (Screen.width * 0.38f, Screen.height * 0.3f, Screen.width * 0.2f, Screen.height * 0.1f), string.Empty, menuSkin.customStyles [13])) {
                                                PlayerPrefs.SetInt ("Music", 0);
                                                musicObject.SetActive (true);
                                        }
                                }
			
                                // Sound uses styles 15 and 16 in the same way. For both switches,
                                // a stored value other than 0 or 1 draws no button at all.
                                if (PlayerPrefs.GetInt ("Sound") == 0) {
                                        if (GUI.Button (new Rect (Screen.width * 0.38f, Screen.height * 0.475f, Screen.width * 0.2f, Screen.height * 0.1f), string.Empty, menuSkin.customStyles [15])) {
                                                // The listener volume follows at once, as in
                                                // Start.
                                                PlayerPrefs.SetInt ("Sound", 1);
                                                AudioListener.volume = 0;
					
                                        }
			
                                } else if (PlayerPrefs.GetInt ("Sound") == 1) {
					
                                        if (GUI.Button (new Rect (Screen.width * 0.38f, Screen.height * 0.475f, Screen.width * 0.2f, Screen.height * 0.1f), string.Empty, menuSkin.customStyles [16])) {
                                                PlayerPrefs.SetInt ("Sound", 0);
                                                AudioListener.volume = 1;
					
                                        }
                                }
			
                                // Back returns to the main menu.
                                if (GUI.Button (new Rect (Screen.width * 0.38f, Screen.height * 0.62f, Screen.width * 0.2f, Screen.height * 0.1f), string.Empty, menuSkin.customStyles [10])) {
                                        isSettings = false;
                                        isMenu = true;
                                }
						
                        } else if (isExit == true) {

                                // The exit dialog uses the same panel rectangle as settings.
                                GUI.DrawTexture (new Rect (Screen.width * 0.275f, Screen.height * 0.125f, Screen.width * 0.4f, Screen.height * 0.7f), exitTex);
			
                                // Confirm quits first and logs afterwards; Application.Quit is
                                // ignored in the editor, where the event still gets logged.
                                if (GUI.Button (new Rect (Screen.width * 0.38f, Screen.height * 0.3f, Screen.width * 0.2f, Screen.height * 0.1f), string.Empty, menuSkin.customStyles [11])) {
                                        Application.Quit ();
                                        GoogleAnalyticsV3.instance.LogEvent("Gladiator Game", "Main Menu", "Exit Dialog", 1);
                                }
			
                                // Cancel returns to the main menu, from where Escape can reopen
                                // this dialog.
                                if (GUI.Button (new Rect (Screen.width * 0.38f, Screen.height * 0.475f, Screen.width * 0.2f, Screen.height * 0.1f), string.Empty, menuSkin.customStyles [12])) {
                                        isExit = false;
                                        isMenu = true;
                                }
			
                                // Opens a store page whose address is written out here rather than
                                // built from bundleIDreview.
                                if (GUI.Button (new Rect (Screen.width * 0.38f, Screen.height * 0.65f, Screen.width * 0.2f, Screen.height * 0.1f), string.Empty, menuSkin.customStyles [22])) {
                                        Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.swordgame");
                                }
						
                        }
		
                        // The shops are drawn after the screen chosen above, so their buttons and
                        // labels appear on top of it.
                        if (weaponSelection == true) {
                                WeaponMenu ();
                        }
                        if (clothSelection == true) {
                                ClothMenu ();
                        }
                }
	}
	
	/// <summary>
	/// Shows the weapon at NinjaSelectionMenu.weaponIndex and lets the player browse, buy and
	/// select. Browsing only moves the static index; ownership lives in the WeaponUnlocked keys
	/// suffixed with the index, and the choice lives in WeaponSelected. Each step reads PlayerPrefs
	/// again, so a purchase earlier in the same pass already changes the checks after it.
	/// </summary>
	void WeaponMenu()
	{
		
		GUI.Label(new Rect (Screen.width*0.4f, Screen.height*0.05f,  Screen.width*0.3f, Screen.height*0.2f), "Weapon Selection", menuSkin.customStyles[25]);
		
		// Index 0 never shows a price, since that item is made owned on the first run.
		if (NinjaSelectionMenu.weaponIndex != 0) 
		{
			if (PlayerPrefs.GetInt("WeaponUnlocked" + NinjaSelectionMenu.weaponIndex.ToString()) == 0)
			{
				GUI.Label(new Rect (Screen.width*0.275f, Screen.height*0.82f,  Screen.width*0.3f, Screen.height*0.2f), "Price: $" + WeaponPrice[NinjaSelectionMenu.weaponIndex].ToString(), menuSkin.customStyles[25]);
			}
		}
		
		
		// The next arrow disappears at the last weapon and the previous arrow at 0, which keeps
		// the index between 0 and weapons.Length - 1 if it starts there. This needs a scene object
		// named ninjaSelection that carries a NinjaSelectionMenu.
		if (NinjaSelectionMenu.weaponIndex < GameObject.Find("ninjaSelection").GetComponent<NinjaSelectionMenu>().weapons.Length - 1)
		{
			if (GUI.Button(new Rect (Screen.width*0.757f, Screen.height* 0.55f, Screen.width*0.2f, Screen.height*0.2f), string.Empty, menuSkin.customStyles[26]))
			{
				NinjaSelectionMenu.weaponIndex++;
			}
		}
		
		if (NinjaSelectionMenu.weaponIndex != 0) 
		{
			if (GUI.Button(new Rect (Screen.width*0.05f, Screen.height*0.55f, Screen.width*0.2f, Screen.height*0.2f), string.Empty, menuSkin.customStyles[27]))
			{
				NinjaSelectionMenu.weaponIndex--;
			}
		}
		
			// Buying needs cash of at least the price. For example, with 1000 cash and a price of
			// 400 the weapon unlocks and cash drops to 600; with 300 cash the press does nothing
			// and shows no message.
			if (PlayerPrefs.GetInt("WeaponUnlocked" + NinjaSelectionMenu.weaponIndex.ToString()) == 0)
			{
				if (GUI.Button(new Rect (Screen.width*0.05f, Screen.height*0.8675f, Screen.width*0.2f, Screen.height*0.1f), string.Empty, menuSkin.customStyles[28]))
				{
					if (PlayerPrefs.GetInt("Cash")>= WeaponPrice[NinjaSelectionMenu.weaponIndex])
					{
						PlayerPrefs.SetInt("WeaponUnlocked" + NinjaSelectionMenu.weaponIndex.ToString(), 1);
						PlayerPrefs.SetInt("Cash", PlayerPrefs.GetInt("Cash") - WeaponPrice[NinjaSelectionMenu.weaponIndex]);
					}
				} 
			}
		
		// Select appears only for an owned weapon that is not already chosen, so the chosen one
		// shows the Selected label instead.
		if (PlayerPrefs.GetInt("WeaponUnlocked" + NinjaSelectionMenu.weaponIndex.ToString()) == 1)
		{
			if (NinjaSelectionMenu.weaponIndex != PlayerPrefs.GetInt("WeaponSelected"))
			{
				if (GUI.Button(new Rect (Screen.width*0.5f, Screen.height*0.7f, Screen.width*0.2f, Screen.height*0.1f), string.Empty, menuSkin.customStyles[29]))
				{
						PlayerPrefs.SetInt("WeaponSelected", NinjaSelectionMenu.weaponIndex);
				}
				
			}
		}
		
		// The locked overlay covers the item for any index whose unlock key is still 0.
		if (PlayerPrefs.GetInt("WeaponUnlocked" + NinjaSelectionMenu.weaponIndex.ToString()) == 0)
			{
					GUI.DrawTexture(new Rect (Screen.width*0.35f, Screen.height*0.25f,  Screen.width*0.3f, Screen.height*0.5f), featureLocked);
			}
		
		
		
		if (PlayerPrefs.GetInt("WeaponSelected") == NinjaSelectionMenu.weaponIndex )
		{
			GUI.Label(new Rect (Screen.width*0.4f, Screen.height*0.6f,  Screen.width*0.2f, Screen.height*0.1f), "Selected", menuSkin.customStyles[25]);
		}
		
		
		// Both exits reset the static indices to the saved choices, so they name the selected
		// items again rather than the last ones browsed.
		if (GUI.Button(new Rect (Screen.width*0.025f, Screen.height*0.04f, Screen.width*0.2f, Screen.height*0.1f), string.Empty, menuSkin.customStyles[23])) 
		{
			weaponSelection = false;
			isMenu = true;
			NinjaSelectionMenu.weaponIndex = PlayerPrefs.GetInt("WeaponSelected");
			NinjaSelectionMenu.clothIndex = PlayerPrefs.GetInt("ClothSelected");
		}
		
		// Next moves on to the cloth shop.
		if (GUI.Button(new Rect (Screen.width*0.775f, Screen.height*0.8675f, Screen.width*0.2f, Screen.height*0.1f), string.Empty, menuSkin.customStyles[24])) 
		{
			clothSelection = true;
			weaponSelection = false;
			NinjaSelectionMenu.weaponIndex = PlayerPrefs.GetInt("WeaponSelected");
			NinjaSelectionMenu.clothIndex = PlayerPrefs.GetInt("ClothSelected");
		}
		
		
	}
	
	/// <summary>
	/// Mirrors WeaponMenu for cloths, using the ClothUnlocked keys, ClothSelected, ClothPrice and
	/// the ninjaCloths list; its arrows sit higher on screen than the weapon arrows.
	/// </summary>
	void ClothMenu()
	{
		GUI.Label(new Rect (Screen.width*0.4f, Screen.height*0.05f,  Screen.width*0.3f, Screen.height*0.2f), "Cloth Selection", menuSkin.customStyles[25]);
		
		if (NinjaSelectionMenu.clothIndex != 0) 
		{
			if (PlayerPrefs.GetInt("ClothUnlocked" + NinjaSelectionMenu.clothIndex.ToString()) == 0)
			{
				GUI.Label(new Rect (Screen.width*0.275f, Screen.height*0.82f,  Screen.width*0.3f, Screen.height*0.2f), "Price: $" + ClothPrice[NinjaSelectionMenu.clothIndex].ToString(), menuSkin.customStyles[25]);
			}
		}
		
		// Bounds the index by the ninjaCloths list in the same way the weapon shop bounds it by
		// weapons.
		if (NinjaSelectionMenu.clothIndex < GameObject.Find("ninjaSelection").GetComponent<NinjaSelectionMenu>().ninjaCloths.Length - 1)
		{
			if (GUI.Button(new Rect (Screen.width*0.75f, Screen.height* 0.45f, Screen.width*0.2f, Screen.height*0.2f), string.Empty, menuSkin.customStyles[26]))
			{
				NinjaSelectionMenu.clothIndex++;
			}
		}
		
		if (NinjaSelectionMenu.clothIndex != 0) 
		{
			if (GUI.Button(new Rect (Screen.width*0.05f, Screen.height*0.45f, Screen.width*0.2f, Screen.height*0.2f), string.Empty, menuSkin.customStyles[27]))
			{
				NinjaSelectionMenu.clothIndex--;
			}
		}
		
			if (PlayerPrefs.GetInt("ClothUnlocked" + NinjaSelectionMenu.clothIndex.ToString()) == 0)
			{
				if (GUI.Button(new Rect (Screen.width*0.05f, Screen.height*0.8675f, Screen.width*0.2f, Screen.height*0.1f), string.Empty, menuSkin.customStyles[28]))
				{
					// Same cash check and deduction as for weapons; cash below the price leaves
					// every preference unchanged.
					if (PlayerPrefs.GetInt("Cash")>= ClothPrice[NinjaSelectionMenu.clothIndex])
					{
						PlayerPrefs.SetInt("ClothUnlocked" + NinjaSelectionMenu.clothIndex.ToString(), 1);
						PlayerPrefs.SetInt("Cash", PlayerPrefs.GetInt("Cash") - ClothPrice[NinjaSelectionMenu.clothIndex]);
					}
				} 
			}
		
		if (PlayerPrefs.GetInt("ClothUnlocked" + NinjaSelectionMenu.clothIndex.ToString()) == 1)
		{
			if (NinjaSelectionMenu.clothIndex != PlayerPrefs.GetInt("ClothSelected"))
			{
				if (GUI.Button(new Rect (Screen.width*0.5f, Screen.height*0.7f, Screen.width*0.2f, Screen.height*0.1f), string.Empty, menuSkin.customStyles[29]))
				{
						// Only owned cloths reach this point, so ClothSelected always names an
						// unlocked index when set from here.
						PlayerPrefs.SetInt("ClothSelected", NinjaSelectionMenu.clothIndex);
				}
				
			}
		}
		
		
		if (PlayerPrefs.GetInt("ClothUnlocked" + NinjaSelectionMenu.clothIndex.ToString()) == 0)
			{
					GUI.DrawTexture(new Rect (Screen.width*0.35f, Screen.height*0.25f,  Screen.width*0.3f, Screen.height*0.5f), featureLocked);
			}
		
		
		
		if (PlayerPrefs.GetInt("ClothSelected") == NinjaSelectionMenu.clothIndex )
		{
			GUI.Label(new Rect (Screen.width*0.4f, Screen.height*0.6f,  Screen.width*0.2f, Screen.height*0.1f), "Selected", menuSkin.customStyles[25]);
		}
		
		
		// Back returns to the weapon shop rather than to the main menu.
		if (GUI.Button(new Rect (Screen.width*0.025f, Screen.height*0.04f, Screen.width*0.2f, Screen.height*0.1f), string.Empty, menuSkin.customStyles[23])) 
		{
			weaponSelection = true;
			clothSelection = false;
			NinjaSelectionMenu.weaponIndex = PlayerPrefs.GetInt("WeaponSelected");
			NinjaSelectionMenu.clothIndex = PlayerPrefs.GetInt("ClothSelected");
		}
		
		// Next opens the level picker, the last step before a level loads.
		if (GUI.Button(new Rect (Screen.width*0.775f, Screen.height*0.8675f, Screen.width*0.2f, Screen.height*0.1f), string.Empty, menuSkin.customStyles[24])) 
		{
			clothSelection = false;
			isLevels = true;
			NinjaSelectionMenu.weaponIndex = PlayerPrefs.GetInt("WeaponSelected");
			NinjaSelectionMenu.clothIndex = PlayerPrefs.GetInt("ClothSelected");
		}
		
		
	}
	
	
	/// <summary>
	/// Called by name through Invoke from each level button, so renaming it without changing those
	/// strings stops the locked notice from clearing.
	/// </summary>
	void LockFalse ()
	{
		lockstatus = false;	
	}

	/// <summary>
	/// Only flips OnGUI into the loading screen; the caller has already started the scene load just
	/// before.
	/// </summary>
	void Load() 
	{
		isLoading = true;
	}
	
	
}
