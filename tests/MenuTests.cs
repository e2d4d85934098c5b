/*
 * Checks scene 1, the menu: starting items stored on first run, the help, hi-score and quit
 * panels, the sound switch, camera sizing, music, and textures picked by the LANG variable. One
 * test instead runs the built program as a separate dotnet process. It feeds that process host
 * lines on standard input, then reads its output and exit code.
 */
using System.Diagnostics;
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void FirstRunStoresStartingItemsAndKeepsSavedOnes()
	{
		// A first run stores 3 SlowItem and 3 FishItem, keeps the saved StarItem of 7 and creates
		// Coincounter at 0.
		Play.Start(1, saved: ("StarItem", 7));
		Play.Do("wait 0.1");
		Assert.Equal(3, PlayerPrefs.GetInt("SlowItem"));
		Assert.Equal(7, PlayerPrefs.GetInt("StarItem"));
		Assert.Equal(3, PlayerPrefs.GetInt("FishItem"));
		Assert.True(PlayerPrefs.HasKey("Coincounter"));
		Assert.Equal(0, PlayerPrefs.GetInt("Coincounter"));
	}

	[Fact]
	public void FirstStartShowsHelpWhoseCloseStartsTheGame()
	{
		Play.Start(1);
		// On a first start, StartButton shows the help instead of loading level 2. Closing the
		// help loads it. After quitting back, StartButton goes straight to level 2.
		Play.Do("press menu StartButton");
		Assert.Equal(1, Application.loadedLevel);
		Assert.NotNull(Play.Find("help"));
		Play.Do("press help Helpclose");
		Assert.Equal(2, Application.loadedLevel);
		Play.Do("key escape", "press play_gui Quit", "press menu StartButton");
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void HelpButtonMarksHelpSeenAndClosingReturnsToTheMenu()
	{
		Play.Start(1);
		// The Help key is set, and page one is shown; closing stays on level 1.
		Play.Do("press menu HelpButton");
		Assert.True(PlayerPrefs.HasKey("Help"));
		Assert.Equal("help1", Play.Texture("helpRender"));
		Play.Do("press help Helpclose");
		Assert.Equal(1, Application.loadedLevel);
		Assert.Null(Play.Find("help"));
	}

	[Fact]
	public void HelpSecondPageFollowsTheLanguage()
	{
		// Changing LANG midway changes the next page's texture, so the language is read each time
		// a page loads.
		Play.Start(1, "ko_KR.UTF-8");
		Play.Do("press menu HelpButton", "press help Helpload02");
		Assert.Equal("help2_kr", Play.Texture("helpRender"));
		Play.Do("press help Helpload01");
		Assert.Equal("help1", Play.Texture("helpRender"));
		System.Environment.SetEnvironmentVariable("LANG", "C");
		Play.Do("press help Helpload02");
		Assert.Equal("help2_en", Play.Texture("helpRender"));
	}

	[Fact]
	public void HiScorePanelShowsTheBestAndItsButtonsLeave()
	{
		Play.Start(1, saved: ("hiscore", 321));
		// The panel shows the saved best. Escape and MainButton close it; StartButton loads level
		// 2.
		Play.Do("press menu ScoreButton", "wait 0.1");
		Assert.Equal("321", Play.Text("hiscore_text"));
		Play.Do("key escape");
		Assert.Equal(1, Application.loadedLevel);
		Assert.Null(Play.Find("hiscore"));
		Play.Do("press menu ScoreButton", "press hiscore MainButton");
		Assert.Null(Play.Find("hiscore"));
		Play.Do("press menu ScoreButton", "press hiscore StartButton");
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void EscapeShowsTheQuitDialogInTheLanguageAndHidesItAgain()
	{
		Play.Start(1, "ko_KR.UTF-8");
		// Escape shows the Korean dialog with its wall, then hides both.
		Play.Do("wait 0.1", "key escape");
		Assert.Equal("escape_kr", Play.Texture("gameEscape"));
		Assert.NotNull(Play.Find("escape_buttons_kr"));
		Assert.Null(Play.Find("escape_buttons_en"));
		Assert.NotNull(Play.Find("wall"));
		Play.Do("key escape");
		Assert.Null(Play.Find("gameEscape"));
		Assert.Null(Play.Find("wall"));

		System.Environment.SetEnvironmentVariable("LANG", "en_GB.UTF-8");
		// English dialog; EscapeCancle closes it and stays on level 1.
		Play.Start(1);
		Play.Do("wait 0.1", "key escape");
		Assert.Equal("escape_en", Play.Texture("gameEscape"));
		Assert.NotNull(Play.Find("escape_buttons_en"));
		Play.Do("press menu EscapeCancle");
		Assert.Null(Play.Find("gameEscape"));
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void EscapeWithAPanelOpenReloadsTheMenu()
	{
		Play.Start(1);
		// Escape with the help open closes the help and shows no quit dialog.
		Play.Do("press menu HelpButton", "key escape");
		Assert.Null(Play.Find("help"));
		Assert.Null(Play.Find("gameEscape"));
	}

	[Fact]
	public void QuitDialogOkEndsTheProgram()
	{
		// The child gets its own temporary prefs file through PLAYERPREFS_FILE.
		var host = Process.Start(new ProcessStartInfo("dotnet", Path.Combine(System.AppContext.BaseDirectory, "example.dll") + " 1")
		{
			RedirectStandardInput = true, RedirectStandardOutput = true,
			Environment = { ["PLAYERPREFS_FILE"] = Path.GetTempFileName() }
		});
		// The show line comes after EscapeOk. The output must hold the menu music but no scene 1
		// text, and the exit code must be nonzero.
		host.StandardInput.WriteLine("wait 0.1\nkey escape\npress menu EscapeOk\nshow");
		Assert.True(host.WaitForExit(30000));
		var printed = host.StandardOutput.ReadToEnd();
		Assert.Contains("sound: menu_music", printed);
		Assert.DoesNotContain("scene 1", printed);
		Assert.NotEqual(0, host.ExitCode);
	}

	[Fact]
	public void SoundSwitchTurnsAllSoundOffAndOn()
	{
		Play.Start(1);
		// While the sound is off, opening the hi-score panel prints no sound line. Turning it back
		// on brings ClickSound.
		Play.Do("wait 0.1", "click sound_manger", "wait 0.1");
		Assert.Equal("sound_off", Play.Texture("sound"));
		Play.Printed();
		Play.Do("press menu ScoreButton");
		Assert.DoesNotContain("sound:", Play.Printed());
		Play.Do("click sound_manger", "wait 0.1", "press hiscore MainButton");
		Assert.Equal("sound_on", Play.Texture("sound"));
		Assert.Contains("sound: ClickSound", Play.Printed());
	}

	[Fact]
	public void CameraSizeFollowsTheScreen()
	{
		// The screen size is set after the scene starts, so the camera must follow it while
		// running; for example, 1080 by 1920 gives 9.8.
		foreach (var (w, h, size) in new[] { (1080, 1920, 9.8f), (1200, 1920, 8.7f), (480, 800, 9.1f), (600, 1024, 8.58f) })
		{
			Play.Start(1);
			Screen.width = w;
			Screen.height = h;
			Play.Do("wait 0.1");
			Assert.Equal(size, Camera.main.orthographicSize);
		}
	}

	[Fact]
	public void MenuMusicPlaysAndDataIsStored()
	{
		Play.Start(1);
		Play.Do("wait 0.1");
		Assert.Contains("sound: menu_music", Play.Printed());
		var music = Play.Get<AudioSource>("sound_BG");
		// The menu music is a looping clip, and Data holds 0,1,2,3,4.
		Assert.Equal(("menu_music", true), (music.clip?.name, music.loop));
		Assert.Equal("0,1,2,3,4", PlayerPrefs.GetString("Data"));
	}
}
