/*
 * Drives scene 2 through pause, quit and game-over flows and checks saved values, time scale and
 * which objects exist at given moments. LoseTheLastLife starts a fresh round with chosen saved
 * values, sets the score counter, and taps three red bubbles until bo reads 0. It returns
 * Time.time at that instant. WaitUntil then steps to offsets from that instant, so each timed
 * event is bracketed 0.05 s before and after.
 */
using UnityEngine;
using Xunit;

public class GameOverTests
{
	/// <summary>
	/// Looked up again on every use, so it still works after scene 2 is reloaded.
	/// </summary>
	static life Life => Play.Get<life>("main_B");
	static Vector3 BluePosition => GameObject.FindWithTag("pang_B").transform.position;

	/// <summary>
	/// The three must agree. When paused, the pause wall and replay/quit button exist and the music
	/// is muted; when not paused, none of these hold.
	/// </summary>
	static void Paused(bool paused)
	{
		Assert.Equal(paused, Play.Find("wall_pause") != null);
		Assert.Equal(paused, Play.Find("replayquit_button") != null);
		Assert.Equal(paused, Play.Get<AudioSource>("sound_BG").mute);
	}

	[Fact]
	public void EscapePausesAndResumes()
	{
		Play.Start(2);
		Play.Do("wait 1", "key escape");
		Assert.Equal(0f, Time.timeScale);
		Paused(true);
		// With timeScale 0, the blue bubble must not move during a whole second of waiting.
		var stopped = BluePosition;
		Play.Do("wait 1");
		Assert.Equal(stopped, BluePosition);
		Play.Do("key escape", "wait 0.1");
		Paused(false);
		Assert.True(Time.timeScale >= 1);
		// After resuming, 0.1 s is enough for the blue to have moved.
		Assert.NotEqual(stopped, BluePosition);
	}

	[Fact]
	public void GoingToTheBackgroundPausesAndReplayResumes()
	{
		Play.Start(2);
		// The host's pause line must give the same paused state that escape does.
		Play.Do("wait 1", "pause");
		Assert.Equal(0f, Time.timeScale);
		Paused(true);
		Play.Do("press play_gui Replay", "wait 0.1");
		Paused(false);
		Assert.True(Time.timeScale >= 1);
	}

	[Fact]
	public void QuitReturnsToTheMenuWithTimeRunningAndNoFrenzy()
	{
		Play.Start(2);
		Play.Do("wait 0.1");
		Play.Put(Play.Get<spawn_pirate>("spawn_pirate").prefab_T);
		// Tapping the pirate sets the static main_B.pangtime. Quitting must clear it, restore
		// timeScale 1 and load level 1.
		Play.Do("tap pirate", "key escape");
		Assert.True(main_B.pangtime);
		Play.Do("press play_gui Quit");
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(1f, Time.timeScale);
		Assert.False(main_B.pangtime);
	}

	static float LoseTheLastLife(int points, params (string, object)[] saved)
	{
		Play.Start(2, saved: saved);
		Play.Do("wait 0.1");
		// Score and coins are written straight into the counter so that game over saves known
		// values.
		Play.Get<counter>("score").score = points;
		Play.Get<counter>("score").coincounter = 4;
		// Each pass puts a fresh red at the default spot (0, 3) and taps it.
		for (int i = 0; i < 3; i++)
		{
			Play.Put(Play.Get<main_B>("main_B").prefab_R);
			Play.Do("tap pang_R");
		}
		Assert.Equal(0, Life.bo);
		return Time.time;
	}

	/// <summary>
	/// Steps one frame at a time; the 0.001 slack stops float drift from costing an extra frame.
	/// </summary>
	static void WaitUntil(float time)
	{
		while (Time.time < time - 0.001f) Engine.Frame();
	}

	[Fact]
	public void GameOverSavesTheScoreShowersAndShowsThePanel()
	{
		// The saved hiscore equals the new 120, so no record is beaten. FishItem 0 keeps a lost
		// life from coming back.
		var over = LoseTheLastLife(120, ("hiscore", 120), ("Coincounter", 10), ("FishItem", 0));
		Assert.Equal(120, PlayerPrefs.GetInt("newscore"));
		Assert.Equal(120, PlayerPrefs.GetInt("hiscore"));
		// 14 is the saved 10 plus the round's 4.
		Assert.Equal(14, PlayerPrefs.GetInt("Coincounter"));
		Play.Do("wait 0.5");
		// After game over, time runs at 1.3 instead of stopping.
		Assert.Equal(1.3f, Time.timeScale);
		Assert.NotNull(Play.Find("gameover_sign"));
		Assert.NotNull(Play.Find("wall_pause"));
		Assert.Contains(Engine.Scene, o => o.name == "shower");
		// backN must go from 0 to 1 between 1.65 and 1.75 s after game over.
		WaitUntil(over + 1.65f);
		Assert.Equal(0, button_callback.backN);
		WaitUntil(over + 1.75f);
		Assert.Equal(1, button_callback.backN);
		Assert.Equal(-1, Life.bo);
		// Snapshot of the scene, so that shower objects made later can be told apart.
		var shower = System.Linq.Enumerable.ToList(Engine.Scene);
		WaitUntil(over + 3.45f);
		Assert.NotNull(Play.Find("gameover_sign"));
		// The sign goes between 3.45 and 3.55 s, and the scores appear by 4.05 s.
		WaitUntil(over + 3.55f);
		Assert.Null(Play.Find("gameover_sign"));
		Assert.Null(Play.Find("hiscore"));
		WaitUntil(over + 4.05f);
		Assert.Equal("120", Play.Text("last_score"));
		Assert.Equal("120", Play.Text("best_score"));
		Assert.DoesNotContain(Engine.Scene, o => o.name == "shower" && !shower.Contains(o));
	}

	[Fact]
	public void NewRecordShowsTheBadgeFireworksSparksAndAsksForAReview()
	{
		// 300 beats the saved 200, so this is a new record.
		var over = LoseTheLastLife(300, ("hiscore", 200));
		Assert.Equal(300, PlayerPrefs.GetInt("hiscore"));
		WaitUntil(over + 4.45f);
		Assert.Null(Play.Find("new_record"));
		// Drops earlier output so that only what is printed at the badge moment is checked.
		Play.Printed();
		// The badge, the firework sound and the reviewopen key all come between 4.45 and 4.55 s.
		// Sparks follow at 0.5 s steps.
		WaitUntil(over + 4.55f);
		Assert.NotNull(Play.Find("new_record"));
		Assert.Contains("sound: sound_firework", Play.Printed());
		Assert.True(PlayerPrefs.HasKey("reviewopen"));
		WaitUntil(over + 5.05f);
		Assert.NotNull(Play.Find("spark01"));
		WaitUntil(over + 5.55f);
		Assert.NotNull(Play.Find("spark02"));
		WaitUntil(over + 6.05f);
		Assert.NotNull(Play.Find("spark03"));

		// Since reviewopen is set, the store opened from the menu must show the prompt.
		Play.Do("press hiscore MainButton", "press menu StoreButton", "wait 0.1");
		Assert.NotNull(Play.Find("review"));
	}

	[Fact]
	public void NoRecordNoBadgeAndOneReviewAsksNoMore()
	{
		// 100 is below the saved 500, so there is no badge, no firework and no reviewopen key.
		LoseTheLastLife(100, ("hiscore", 500));
		Assert.Equal(500, PlayerPrefs.GetInt("hiscore"));
		Play.Do("wait 7");
		Assert.Null(Play.Find("new_record"));
		Assert.DoesNotContain("sound_firework", Play.Printed());
		Assert.False(PlayerPrefs.HasKey("reviewopen"));

		// A record with onereview already set still shows the badge, but does not set reviewopen.
		LoseTheLastLife(600, ("hiscore", 500), ("onereview", 1));
		Play.Do("wait 7");
		Assert.NotNull(Play.Find("new_record"));
		Assert.False(PlayerPrefs.HasKey("reviewopen"));
	}

	[Fact]
	public void PanelButtonsPlayAgainOrLeave()
	{
		// After 4.5 s the panel takes input. StartButton reloads level 2 with bo at 3; MainButton
		// and escape go to level 1.
		LoseTheLastLife(5);
		Play.Do("wait 4.5", "press hiscore StartButton");
		Assert.Equal(2, Application.loadedLevel);
		Assert.Equal(3, Life.bo);
		LoseTheLastLife(5);
		Play.Do("wait 4.5", "press hiscore MainButton");
		Assert.Equal(1, Application.loadedLevel);
		LoseTheLastLife(5);
		Play.Do("wait 4.5", "key escape");
		Assert.Equal(1, Application.loadedLevel);
	}
}
