// Each test runs src/'s scripts in the first scene as the example builds it, one frame at a time;
// the game's other scripts' part is played by setting their public static fields and prefs.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using com.games.apps.main;
using Xunit;

public class ScriptTests
{
	/// <summary>
	/// Collects everything written through Console, so Debug.Log lines and the activity stub's
	/// lines can both be checked.
	/// </summary>
	StringWriter output = new StringWriter();
	AudioSource source;

	/// <summary>
	/// The scripts, the activity settings and PlayerPrefs all keep their state in statics that
	/// outlive a test, so each test instance sets them back to known values before building its own
	/// scene.
	/// </summary>
	public ScriptTests()
	{
		PlayerPrefs.DeleteAll();
		MainPanelActivity.interval = 3;
		MainPanelActivity.stickyShow = 1;
		gamelogic_engine.full_ads_counter = gamelogic_engine.show_fulladscounter = gamelogic_engine.is_show_sticky = 0;
		gamelogic_engine.static_sticky = gamelogic_engine.is_show_prompt = gamelogic_engine.is_active_menu = false;
		gamelogic_engine.ads_skin = null;
		SoundHandler.isButtonClick = SoundHandler.isCoin = SoundHandler.isPlayerDeath = SoundHandler.is_sound2 = false;
		SoundHandler.muzic = 1;
		// Redirected before NewScene, so lines written by Awake while the scene is built show up
		// in the first Run's result.
		Console.SetOut(output);
		NewScene();
	}

	// Runs that many frames and gives the lines written since the last call.
	string[] Run(int frames)
	{
		for (int frame = 0; frame < frames; frame++)
			Player.Frame();
		string[] lines = output.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries);
		output.GetStringBuilder().Clear();
		return lines;
	}

	/// <summary>
	/// The tap lasts one frame, because Player.Frame clears GUI.tap right after OnGUI.
	/// </summary>
	string[] Tap(float x, float y)
	{
		Player.Tap(x, y);
		return Run(1);
	}

	void NewScene()
	{
		// Clears the old scene's objects and coroutines, then restores the 800x480 screen before
		// the scene is built again.
		Player.Reset();
		source = Program.BuildFirstScene();
	}

	[Fact]
	public void MenuMusicStartsOnceOnMainMenu()
	{
		// With FirstTimeEntry set, the splash goes to MainMenu, so the music is expected to start
		// once there and not again when the game returns to MainMenu from Level1.
		PlayerPrefs.SetInt("FirstTimeEntry", 1);
		Assert.Contains("play Bg, looped", Run(2));
		Application.LoadLevel("Level1");
		Run(2);
		Application.LoadLevel("MainMenu");
		Assert.DoesNotContain("play Bg, looped", Run(2));
	}

	[Fact]
	public void MusicPrefIsStoredOnFirstRunAndMutesAtZero()
	{
		// With no muzic pref stored, the first frame is expected to store 1 and leave the volume
		// at full. A stored 0 in a fresh scene gives volume 0.
		Run(1);
		Assert.Equal(1, PlayerPrefs.GetInt("muzic"));
		Assert.Equal(1f, source.volume);
		PlayerPrefs.SetInt("muzic", 0);
		NewScene();
		Run(1);
		Assert.Equal(0f, source.volume);
	}

	[Fact]
	public void SoundRequestsPlayTheirClipsOneAFrame()
	{
		Run(1);
		SoundHandler.isButtonClick = SoundHandler.isCoin = SoundHandler.isPlayerDeath = SoundHandler.is_sound2 = true;
		// All four requests are raised at once. The expected output spreads them over three
		// frames, and the fourth frame plays nothing.
		Assert.Equal(new[] { "play once ButtonClip", "play once ButtonClick" }, Run(1));
		Assert.Equal(new[] { "play once Coin" }, Run(1));
		Assert.Equal(new[] { "play once PlayerDeath" }, Run(1));
		Assert.Empty(Run(1));
	}

	[Fact]
	public void SoundRequestIsHeldWhileMuted()
	{
		Run(1);
		PlayerPrefs.SetInt("muzic", 0);
		SoundHandler.isCoin = true;
		// While muzic is 0 the Coin request gives no output, and it plays once the pref is back at
		// 1.
		Assert.Empty(Run(2));
		PlayerPrefs.SetInt("muzic", 1);
		Assert.Equal(new[] { "play once Coin" }, Run(2));
	}

	[Fact]
	public void AdStartUpHidesAsksAndReadsSettingsAfterASecond()
	{
		string[] expected = { "banner ads hidden: True", "interstitial ad requested", "sticky ad set: 0", "app id: YOUR_APP_ID" };
		// Only the first four lines of the first frame are compared, so later lines from the same
		// frame don't matter.
		Assert.Equal(expected, Run(1).Take(4));
		Assert.Equal("New GUISkin", gamelogic_engine.ads_skin.name);
		// Frames are 0.1 s apart. Run(1) plus Run(9) covers times 0 to 0.9, so the settings are
		// still unread. The next frame, at time 1.0, is expected to copy interval 3 and sticky
		// setting 1.
		Run(9);
		Assert.Equal(0, gamelogic_engine.full_ads_counter);
		Run(1);
		Assert.Equal(3, gamelogic_engine.full_ads_counter);
		Assert.Equal(1, gamelogic_engine.is_show_sticky);
	}

	[Fact]
	public void ZeroIntervalIsAskedForEachSecondUntilServed()
	{
		MainPanelActivity.interval = 0;
		// Eleven frames reach time 1.0 while interval is 0, and ten more reach 2.0 with interval
		// 3, which is taken up. Changing it to 5 afterwards must leave the counter at 3.
		Run(11);
		MainPanelActivity.interval = 3;
		Run(10);
		Assert.Equal(3, gamelogic_engine.full_ads_counter);
		MainPanelActivity.interval = 5;
		Run(20);
		Assert.Equal(3, gamelogic_engine.full_ads_counter);
	}

	[Fact]
	public void ReturningPlayerGoesToMainMenu()
	{
		Run(3);
		Assert.Equal("Splash", Application.loadedLevelName);
		NewScene();
		PlayerPrefs.SetInt("FirstTimeEntry", 1);
		Assert.Contains("level loaded: MainMenu", Run(1));
	}

	[Fact]
	public void FullScreenAdsAlternateWithOneStickyAfterCountOne()
	{
		// Eleven frames get the settings read before show_fulladscounter is driven by hand.
		Run(11);
		gamelogic_engine.show_fulladscounter = 3;
		Assert.Equal(new[] { "interstitial ad shown, alternate: False" }, Run(1));
		gamelogic_engine.show_fulladscounter = 1;
		// A count of 1 is expected to show the sticky ad. The next full-screen ad after it reports
		// alternate: True.
		Assert.Equal(new[] { "sticky ad shown" }, Run(2));
		gamelogic_engine.show_fulladscounter = 3;
		Assert.Equal(new[] { "interstitial ad shown, alternate: True" }, Run(1));
	}

	[Fact]
	public void NoAdAtZeroIntervalAndNoStickyAtSettingZero()
	{
		MainPanelActivity.interval = 0;
		MainPanelActivity.stickyShow = 0;
		Assert.DoesNotContain("interstitial ad shown, alternate: False", Run(11));
		MainPanelActivity.interval = 3;
		Run(10);
		gamelogic_engine.show_fulladscounter = 3;
		Run(1);
		gamelogic_engine.show_fulladscounter = 1;
		Assert.Empty(Run(2));
	}

	[Fact]
	public void ExitPromptButtonsAct()
	{
		Run(1);
		gamelogic_engine.is_show_prompt = true;
		// At the default 800x480 screen, the exit prompt's buttons lie at x 100, 400 and 700 on
		// row 400.
		Assert.Equal(new[] { "activity finished" }, Tap(100, 400));
		Assert.Equal(new[] { "open URL: https://play.google.com/store/apps/details?id=actiongames.games.hho" }, Tap(400, 400));
		Tap(700, 400);
		Assert.False(gamelogic_engine.is_show_prompt);
		Assert.True(gamelogic_engine.is_active_menu);
	}

	[Fact]
	public void ExitPromptIgnoresTapsOffButtonsAndScales()
	{
		Run(1);
		gamelogic_engine.is_show_prompt = true;
		Screen.width = 1600;
		Screen.height = 960;
		// At 1600x960 the spot that worked at 800x480 misses every button. The finish button is
		// expected at the doubled position.
		Assert.Empty(Tap(100, 400));
		Assert.True(gamelogic_engine.is_show_prompt);
		Assert.Equal(new[] { "activity finished" }, Tap(510, 800));
	}

	[Fact]
	public void SceneObjectsHideBannerAndStickyAds()
	{
		// Drops the lines from building the scene, so the checked lines come only from the first
		// frame, when Start runs.
		Run(0);
		string[] lines = Run(1);
		Assert.Contains("banner ads hidden: True", lines);
		Assert.Contains("sticky ad hidden", lines);
	}
}
