// One test a job of ../shared/JOBS.md, then the rules the jobs rest on, grouped with their job.
// Each test starts a new run of the runner and drives it with the runner's own commands.
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// xUnit builds a new instance for each test, so the constructor below resets the run before every
/// test; the tests share static engine state and console output, which is why the assembly turns
/// off parallel test runs.
/// </summary>
public class JobTests
{
	/// <summary>
	/// Button style of each level in the level selection screen, indexed by level minus one: level
	/// 1 is style 5 and level 20 is style 43.
	/// </summary>
	static readonly int[] levelButton = { 5, 6, 7, 8, 9, 17, 18, 19, 20, 21, 34, 35, 36, 37, 38, 39, 40, 41, 42, 43 };
	/// <summary>
	/// Collects everything printed during the test: the frames that Runner.Command renders,
	/// analytics lines, OpenURL and Quit.
	/// </summary>
	readonly StringWriter printed = new StringWriter ();

	public JobTests ()
	{
		Console.SetOut (printed);
		// A new run starts with the static indices at 0, as a new process would.
		NinjaSelectionMenu.weaponIndex = 0;
		NinjaSelectionMenu.clothIndex = 0;
		// Engine.Launch clears PlayerPrefs, time, time scale and volume before loading build index
		// 1, so every test begins with a first menu start that has already run and been drawn.
		Runner.Start ();
	}

	static bool Drawn (string what)
	{
		// The trailing " [" opens the Rect text, so "button 2" does not also match "button 20
		// [...]".
		return Engine.drawn.Any (line => line.StartsWith (what + " ["));
	}

	static bool Active (string name)
	{
		// Looks at all objects, inactive ones too, unlike GameObject.Find; Single throws if the
		// name is missing or repeated.
		return Engine.objects.Single (o => o.name == name).activeSelf;
	}

	// Clicks the middle of the button of this style in the last frame drawn.
	static void Click (int style)
	{
		// Last throws if the button was not drawn in the last frame, which fails the test at the
		// click.
		string line = Engine.drawn.Last (l => l.StartsWith ("button " + style + " ["));
		// Skip(1) drops the style number, leaving x, y, width and height; for "button 24 [100 600
		// 200 80]" the click lands at 200, 640.
		int[] r = Regex.Matches (line, @"\d+").Skip (1).Select (m => int.Parse (m.Value)).ToArray ();
		// Runner.Command runs the click frame and one more, so a scene loaded by the click has run
		// its Start and drawn once when this returns.
		Runner.Command ("click " + (r [0] + r [2] / 2) + " " + (r [1] + r [3] / 2));
	}

	static void Wait (double seconds)
	{
		// At 1/16 s a frame, "wait 1.75" runs 27 frames in the loop plus Command's own, 28 frames
		// or 1.75 s at time scale 1.
		Runner.Command ("wait " + seconds);
	}

	// Play, Next, Next.
	static void ToLevelSelection ()
	{
		Click (0);
		Click (24);
		Click (24);
	}

	// Play, then Next nextClicks times: 0 for the weapon screen, 1 for the cloth screen.
	static void ToItemScreen (int nextClicks)
	{
		Click (0);
		for (int i = 0; i < nextClicks; i++) {
			Click (24);
		}
	}

	static void ToLevel (int level)
	{
		ToLevelSelection ();
		// Passes through the level selection lock, so the level must already be unlocked by
		// LevelsDone.
		Click (levelButton [level - 1]);
	}

	int Printed (string text)
	{
		// Escaped because the URLs hold '?' and '.', which are regex symbols.
		return Regex.Matches (printed.ToString (), Regex.Escape (text)).Count;
	}

	// Job 1

	[Fact]
	public void MenuStartGrantsAndAppliesSettings ()
	{
		Assert.Equal (1000, PlayerPrefs.GetInt ("Cash"));
		Assert.Equal (1, PlayerPrefs.GetInt ("WeaponUnlocked0"));
		Assert.Equal (1, PlayerPrefs.GetInt ("ClothUnlocked0"));
		Assert.True (Active ("music"));
		Assert.Equal (1, AudioListener.volume);
		// Exactly one, from the single menu start in the constructor.
		Assert.Equal (1, Printed ("analytics: session started"));
		Assert.Equal (1, Printed ("analytics: screen Main Menu"));
	}

	[Fact]
	public void LaterMenuStartGrantsNothingAndAppliesSavedSettings ()
	{
		ToLevel (1);
		PlayerPrefs.SetInt ("Cash", 300);
		PlayerPrefs.SetInt ("Music", 1);
		PlayerPrefs.SetInt ("Sound", 1);
		// Escape opens the pause menu, whose button 2 loads the menu scene, where a new
		// MenuManager starts again.
		Runner.Command ("key Escape");
		Click (2);
		Assert.Equal (1, Application.loadedLevel);
		Assert.Equal (300, PlayerPrefs.GetInt ("Cash"));
		// A saved Music value of 1 means muted: the music object is switched off.
		Assert.False (Active ("music"));
		Assert.Equal (0, AudioListener.volume);
	}

	// Job 2

	[Fact]
	public void MainMenuOpensScreensAndLinks ()
	{
		// Each of these main-menu buttons prints one OpenURL line, so the checks below count lines
		// and do not rely on their order.
		foreach (int style in new int[] { 3, 1, 30, 31, 32 }) {
			Click (style);
		}
		Assert.Equal (1, Printed ("OpenURL https://play.google.com/store/apps/developer?id=Example"));
		Assert.Equal (1, Printed ("OpenURL https://www.facebook.com/sharer/sharer.php?u=https://play.google.com/store/apps/details?id=com.example.swordgame"));
		Assert.Equal (1, Printed ("OpenURL https://www.facebook.com/example"));
		Assert.Equal (1, Printed ("OpenURL https://www.instagram.com/example"));
		Assert.Equal (1, Printed ("OpenURL https://twitter.com/example"));
		Click (2);
		Assert.True (Drawn ("texture settingsTex"));
		// Style 10 is Back from settings; style 0 is Play, which opens the weapon screen.
		Click (10);
		Click (0);
		Assert.True (Drawn ("label \"Weapon Selection\""));
		Assert.True (Drawn ("label \"Cash: 1000\""));
	}

	// Job 3

	[Fact]
	public void SettingsSaveAndApplyAtOnce ()
	{
		Click (2);
		// Style 14 mutes music and 13 unmutes it; 15 and 16 do the same for sound through the
		// listener volume.
		Click (14);
		Assert.Equal (1, PlayerPrefs.GetInt ("Music"));
		Assert.False (Active ("music"));
		Click (13);
		Assert.Equal (0, PlayerPrefs.GetInt ("Music"));
		Assert.True (Active ("music"));
		Click (15);
		Assert.Equal (1, PlayerPrefs.GetInt ("Sound"));
		Assert.Equal (0, AudioListener.volume);
		Click (16);
		Assert.Equal (0, PlayerPrefs.GetInt ("Sound"));
		Assert.Equal (1, AudioListener.volume);
		Click (10);
		Assert.True (Drawn ("texture mainMenuTex"));
	}

	// Job 4

	[Fact]
	public void EscapeOpensTheExitDialogFromAnyScreen ()
	{
		Click (0);
		Runner.Command ("key Escape");
		Assert.True (Drawn ("texture exitTex"));
		Assert.False (Drawn ("label \"Weapon Selection\""));
		// Style 12 leaves the dialog for the main menu, not for the screen it was opened from.
		Click (12);
		Assert.True (Drawn ("texture mainMenuTex"));
		Runner.Command ("key Escape");
		Click (22);
		Assert.Equal (1, Printed ("OpenURL https://play.google.com/store/apps/details?id=com.example.swordgame"));
		Click (11);
		// Application.Quit sets Engine.quit, which ends Runner.Main's read loop; here only its
		// printed line is checked.
		Assert.Equal (1, Printed ("Application.Quit"));
	}

	// Jobs 5 and 6: the cloth screen is the weapon screen, one Next further.

	[Theory]
	[InlineData (0, "Weapon", 500, "texture mainMenuTex", 0, "label \"Cloth Selection\"")]
	[InlineData (1, "Cloth", 400, "label \"Weapon Selection\"", 24, "label \"Level Selection\"")]
	public void ItemScreenBrowsesBuysAndSelects (int nextClicks, string item, int price, string back, int reopen, string next)
	{
		Func<int> index = () => item == "Weapon" ? NinjaSelectionMenu.weaponIndex : NinjaSelectionMenu.clothIndex;
		ToItemScreen (nextClicks);
		Assert.False (Drawn ("texture featureLocked"));
		// Style 26 is the next arrow, 27 the previous one, 28 Buy, 29 Select, 23 Back and 24 Next.
		Click (26);
		Assert.True (Active (item.ToLower () + "1"));
		Assert.False (Active (item.ToLower () + "0"));
		// Item 1 costs 500 as a weapon and 400 as a cloth, from the price arrays the runner gives
		// the menu.
		Assert.True (Drawn ("label \"Price: $" + price + "\""));
		Assert.True (Drawn ("texture featureLocked"));
		Click (28);
		Assert.Equal (1, PlayerPrefs.GetInt (item + "Unlocked1"));
		Assert.Equal (1000 - price, PlayerPrefs.GetInt ("Cash"));
		Assert.False (Drawn ("label \"Price: $" + price + "\""));
		Assert.False (Drawn ("texture featureLocked"));
		Click (29);
		Assert.Equal (1, PlayerPrefs.GetInt (item + "Selected"));
		Assert.True (Drawn ("label \"Selected\""));
		Click (26);
		Click (23);
		// After browsing to item 2 and leaving with Back, the index is again 1, the item last
		// selected.
		Assert.Equal (1, index ());
		Assert.True (Drawn (back));
		Click (reopen);
		Click (26);
		Click (24);
		// Leaving with Next also returns the index to the selected item, not the one browsed to.
		Assert.Equal (1, index ());
		Assert.True (Drawn (next));
	}

	[Theory]
	[InlineData (0, "weapon", 4)]
	[InlineData (1, "cloth", 3)]
	public void ArrowsStopAtBothEndsAndNoPriceForItemZero (int nextClicks, string preview, int items)
	{
		ToItemScreen (nextClicks);
		Assert.False (Drawn ("button 27"));
		Assert.DoesNotContain (Engine.drawn, line => line.StartsWith ("label \"Price"));
		for (int i = 1; i < items; i++) {
			// Reaching the last item takes items minus one clicks: three for four weapons.
			Click (26);
		}
		Assert.True (Active (preview + (items - 1)));
		Assert.False (Drawn ("button 26"));
		Assert.True (Drawn ("button 27"));
	}

	[Theory]
	[InlineData (0, "WeaponUnlocked2")]
	[InlineData (1, "ClothUnlocked2")]
	public void BuyingNeedsCashAtLeastThePrice (int nextClicks, string unlocked)
	{
		ToItemScreen (nextClicks);
		Click (26);
		Click (26);
		// Item 2 costs 1000 on both screens, so 999 is one short and the purchase must not happen.
		PlayerPrefs.SetInt ("Cash", 999);
		Click (28);
		Assert.Equal (0, PlayerPrefs.GetInt (unlocked));
		Assert.Equal (999, PlayerPrefs.GetInt ("Cash"));
		PlayerPrefs.SetInt ("Cash", 1000);
		Click (28);
		Assert.Equal (1, PlayerPrefs.GetInt (unlocked));
		Assert.Equal (0, PlayerPrefs.GetInt ("Cash"));
	}

	// Job 7

	[Fact]
	public void LevelSelectionLocksAndLoads ()
	{
		ToLevelSelection ();
		// Style 6 is level 2, locked because the cleared prefs leave LevelsDone at 0.
		Click (6);
		Assert.True (Drawn ("texture lockedTex"));
		Wait (1.75);
		Assert.True (Drawn ("texture lockedTex"));
		Wait (0.25);
		Assert.False (Drawn ("texture lockedTex"));
		Click (10);
		Assert.True (Drawn ("label \"Cloth Selection\""));
		Click (24);
		Click (5);
		// The splash is drawn in the frame that asks for the load; Engine.Frame prints that frame
		// before replacing the scene, so it shows in the printed text though Engine.drawn now
		// holds the level.
		Assert.Equal (1, Printed ("texture splashImage"));
		Assert.Equal (2, Application.loadedLevel);
		Assert.Equal ("Level1", Application.loadedLevelName);
	}

	[Theory]
	[InlineData (1)]
	[InlineData (15)]
	public void ClearingALevelOpensTheNextAndNoMore (int level)
	{
		// Makes the chosen level the highest one open; for level 15, LevelsDone 14 opens it,
		// clearing it opens 16 and 17 stays locked.
		PlayerPrefs.SetInt ("LevelsDone", level - 1);
		ToLevel (level);
		Runner.Command ("win");
		Assert.Equal (level, PlayerPrefs.GetInt ("LevelsDone"));
		// Style 2 on the cleared menu returns to the menu scene.
		Click (2);
		ToLevelSelection ();
		Click (levelButton [level + 1]);
		Assert.True (Drawn ("texture lockedTex"));
		Click (levelButton [level]);
		Assert.Equal ("Level" + (level + 1), Application.loadedLevelName);
	}

	// Job 8

	[Fact]
	public void LevelStartsOnAKeyAndEndsTheWelcome ()
	{
		ToLevel (1);
		Assert.Equal (1, Printed ("analytics: screen Level 1"));
		Assert.True (Drawn ("texture levelObj"));
		Assert.True (Active ("startCamera"));
		Assert.False (Active ("ninjaCamera"));
		Assert.True (EnemyAttack.startWelcome);
		Runner.Command ("key Space");
		Assert.False (Drawn ("texture levelObj"));
		Assert.False (Active ("startCamera"));
		Assert.True (Active ("ninjaCamera"));
		// The welcome ends two seconds after Space through an Invoke due at Time.time + 2, run in
		// the first frame whose time reaches it.
		Wait (1.75);
		Assert.True (EnemyAttack.startWelcome);
		Wait (0.25);
		Assert.False (EnemyAttack.startWelcome);
		Runner.Command ("win");
		Click (3);
		// Loading Level2 builds a new EnemyAttack whose Start sets the static flag true again.
		Assert.True (EnemyAttack.startWelcome);
		Assert.Equal (1, Printed ("analytics: screen Level 2"));
	}

	// Job 9

	[Fact]
	public void FightDisplayShowsTheSavedValues ()
	{
		PlayerPrefs.SetInt ("EnergyBars", 3);
		PlayerPrefs.SetInt ("EnergyValue", 40);
		ToLevel (1);
		Runner.Command ("key Space");
		Assert.True (Drawn ("button 5"));
		Assert.True (Drawn ("label \"Player Health\""));
		Assert.True (Drawn ("label \"Enemy Health\""));
		Assert.True (Drawn ("label \"Energy: 3\""));
		Assert.True (Drawn ("label \"40%\""));
		Assert.True (Drawn ("label \"Cash: 1000\""));
	}

	// Job 10

	[Fact]
	public void PauseResumesRestartsAndLeaves ()
	{
		ToLevel (1);
		Runner.Command ("key Space");
		Click (5);
		// With time scale 0 Time.time stops advancing, so due Invokes wait too.
		Assert.Equal (0, Time.timeScale);
		Assert.True (Drawn ("texture gamePauseTex"));
		Assert.Equal (1, PlayerPrefs.GetInt ("Pause"));
		Click (0);
		Assert.Equal (1, Time.timeScale);
		Assert.False (Drawn ("texture gamePauseTex"));
		Runner.Command ("key Escape");
		Assert.Equal (0, Time.timeScale);
		// Style 1 restarts the same build index, with time scale back at 1 and the level waiting
		// for its start key.
		Click (1);
		Assert.Equal (2, Application.loadedLevel);
		Assert.Equal (1, Time.timeScale);
		Assert.True (Drawn ("texture levelObj"));
		Runner.Command ("key Escape");
		Click (2);
		Assert.Equal (1, Application.loadedLevel);
		Assert.Equal (1, Time.timeScale);
	}

	// Job 11

	[Fact]
	public void GameOverMenuRestartsOrLeaves ()
	{
		ToLevel (1);
		Runner.Command ("lose");
		Wait (0.5);
		Assert.True (Drawn ("texture gameOverTex"));
		// Style 5 is the pause button; the game-over screen hides it.
		Assert.False (Drawn ("button 5"));
		Assert.Equal (1, PlayerPrefs.GetInt ("GameOver"));
		Assert.Equal (1, Printed ("analytics: screen Game Over"));
		Click (1);
		Assert.Equal (2, Application.loadedLevel);
		Assert.False (Drawn ("texture gameOverTex"));
		Runner.Command ("lose");
		Click (2);
		Assert.Equal (1, Application.loadedLevel);
	}

	// Job 12

	[Fact]
	public void ClearedMenuCountsAndMovesOn ()
	{
		ToLevel (1);
		Runner.Command ("win");
		Wait (0.5);
		Assert.True (Drawn ("texture gameClearTex"));
		Assert.Equal (1, PlayerPrefs.GetInt ("LevelsCleared"));
		Assert.Equal (1, PlayerPrefs.GetInt ("LevelClear"));
		Assert.Equal (1, PlayerPrefs.GetInt ("LevelsDone"));
		Assert.Equal (1, Printed ("analytics: screen Levels Cleared"));
		Click (3);
		Assert.Equal ("Level2", Application.loadedLevelName);
		Runner.Command ("win");
		Click (1);
		Assert.Equal ("Level2", Application.loadedLevelName);
		// LevelsCleared counts every clear, here level 1 and then level 2 once.
		Assert.Equal (2, PlayerPrefs.GetInt ("LevelsCleared"));
		Runner.Command ("win");
		Click (2);
		Assert.Equal (1, Application.loadedLevel);
		ToLevel (1);
		Runner.Command ("win");
		// Clearing level 1 again leaves LevelsDone at 2: it never goes down.
		Assert.Equal (2, PlayerPrefs.GetInt ("LevelsDone"));
	}

	[Fact]
	public void GameOverGoesBeforeClearedAndClearedBeforePaused ()
	{
		ToLevel (1);
		Runner.Command ("key Escape");
		// With both a pause and a clear, only the cleared menu is drawn; a loss then replaces the
		// cleared menu.
		Runner.Command ("win");
		Assert.True (Drawn ("texture gameClearTex"));
		Assert.False (Drawn ("texture gamePauseTex"));
		Runner.Command ("lose");
		Assert.True (Drawn ("texture gameOverTex"));
		Assert.False (Drawn ("texture gameClearTex"));
	}

	[Fact]
	public void Level20HasNoNext ()
	{
		PlayerPrefs.SetInt ("LevelsDone", 19);
		ToLevel (20);
		Runner.Command ("win");
		// Style 3 is Next, absent after the last level.
		Assert.False (Drawn ("button 3"));
		Assert.True (Drawn ("button 1"));
		Assert.True (Drawn ("button 2"));
	}

	// Job 13

	[Fact]
	public void OnlyThePlayerTouchingTheGirlfriendClearsLevel2 ()
	{
		PlayerPrefs.SetInt ("LevelsDone", 1);
		ToLevel (2);
		// Collide sends OnCollisionEnter to both objects, and the enemy's script has no such
		// method, so only the girlfriend's script sees who touched it; level 2 is build index 3,
		// the only scene the runner gives a girlfriend.
		Runner.Command ("touch Enemy GirlFriend");
		Assert.False (Drawn ("texture gameClearTex"));
		Runner.Command ("touch Player GirlFriend");
		Assert.True (Drawn ("texture gameClearTex"));
	}
}
