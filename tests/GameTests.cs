/*
 * Plays scene 2 and checks each bubble kind, spawner timing, items kept in PlayerPrefs and the
 * combo frenzy. Most tests start a round with chosen saved values and put single prefabs at known
 * spots with Play.Put. They tap the prefabs by tag, then read score, coins, bo, time scale,
 * textures and printed sound lines. Keep holds a round open over long stretches by tapping a blue
 * each quarter second; the timing and pace tests rely on this.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests
{
	/// <summary>
	/// These getters look the object up again on every read.
	/// </summary>
	static main_B Main => Play.Get<main_B>("main_B");
	static life Life => Play.Get<life>("main_B");
	static int Score => Play.Get<counter>("score").score;
	static int Coins => Play.Get<counter>("score").coincounter;

	/// <summary>
	/// Every round here begins at scene 2 after 0.1 s of play.
	/// </summary>
	static void Start(params (string, object)[] saved)
	{
		Play.Start(2, saved: saved);
		Play.Do("wait 0.1");
	}


	static int Count(string tag) => GameObject.FindGameObjectsWithTag(tag).Length;

	/// <summary>Plays on, popping the highest blue now and then so that the round goes on.</summary>
	static void Keep(float seconds)
	{
		// Each pass taps a blue, or waits 0.02 s when none is up, then waits 0.23 s. t grows by
		// 0.25 per pass, so Keep(1) runs four passes.
		for (float t = 0; t < seconds; t += 0.25f)
			Play.Do(Count("pang_B") > 0 ? "tap pang_B" : "wait 0.02", "wait 0.23");
	}

	[Fact]
	public void RoundSpawnsBluesThenTwoOrThreeThenARedWithEquippedCharacterAndSkin()
	{
		Start(("equipitem", "BuyCrab"), ("equipitemskin", "BuySkin02"));
		var blues = new HashSet<GameObject>();
		var reds = new HashSet<GameObject>();
		var seen = new List<(float time, int blues, int reds)>();
		// Sets gather every blue and red ever present, so popped ones still count. seen records
		// the running totals per frame.
		while (Time.time < 3.3f)
		{
			Engine.Frame();
			blues.UnionWith(GameObject.FindGameObjectsWithTag("pang_B"));
			reds.UnionWith(GameObject.FindGameObjectsWithTag("pang_R"));
			seen.Add((Time.time, blues.Count, reds.Count));
		}
		// The blue total at the last recorded frame not later than the given time.
		int At(float time) => seen.Last(s => s.time <= time).blues;
		// One blue per half second from 0.5 s: none at 0.45 s, one by 0.55 s, four by 2.05 s.
		Assert.Equal(new[] { 0, 1, 2, 3, 4 }, new[] { At(0.45f), At(0.55f), At(1.05f), At(1.55f), At(2.05f) });
		// Two or three more by 2.75 s. No red appears before 3.1 s, then exactly one red and one
		// more blue by 3.3 s.
		Assert.InRange(At(2.75f), 6, 7);
		Assert.Equal(0, seen.Last(s => s.time <= 3.1f).reds);
		Assert.Single(reds);
		Assert.Equal(At(2.75f) + 1, At(3.3f));
		Assert.NotNull(Play.Find("crab"));
		Assert.Null(Play.Find("bear"));
		// The crab must have moved away from x 0.
		Assert.NotEqual(0f, Play.Find("crab").transform.position.x);
		Assert.Equal("bg_skin2", Play.Texture("bgObject"));
	}

	[Fact]
	public void TapsScoreByKind()
	{
		Start();
		// A blue gives 1 point. A pang_S gives 10 points and a coin. Each pang_P gives 10 points,
		// but the coin comes only with the second: 21,1 then 31,2.
		Play.Put(Main.prefab_B);
		Play.Do("tap pang_B");
		Assert.Equal(1, Score);
		Play.Put(Play.Get<spawn_S>("spawn_S").prefab_S);
		Play.Do("tap pang_S");
		Assert.Equal((11, 1), (Score, Coins));
		var power = Play.Get<spawn_P>("spawn_P").prefab_T;
		Play.Put(power);
		Play.Do("tap pang_P");
		Assert.Equal((21, 1), (Score, Coins));
		Play.Put(power);
		Play.Do("tap pang_P", "wait 0.1");
		Assert.Equal((31, 2), (Score, Coins));
		Assert.Equal("31", Play.Text("score_text"));
		Assert.Equal("2", Play.Text("coin_text"));
		Assert.Equal(0, Count("pang_P"));
	}

	[Fact]
	public void RedCostsALife()
	{
		// FishItem 0 keeps the life from coming back, so bo stays at 2 and the life1 icon is gone.
		Start(("FishItem", 0));
		Play.Put(Main.prefab_R);
		Play.Printed();
		Play.Do("tap pang_R");
		Assert.Equal(2, Life.bo);
		Assert.Null(Play.Find("life1"));
		Assert.Contains("sound: sound_miss", Play.Printed());
	}

	[Fact]
	public void SlowBubbleSlowsTimeLongerWhileAnItemIsSpent()
	{
		// The slowdown lasts 6 s with one SlowItem in stock and 4.8 s without one. Either way the
		// stock ends at 0. FishItem 9 lets lost lives return during the long wait.
		foreach (var (items, seconds) in new[] { (1, 6f), (0, 4.8f) })
		{
			Start(("SlowItem", items), ("FishItem", 9));
			Play.Put(Play.Get<spawn_T>("spawn_T").prefab_T);
			Play.Do("tap pang_T", "wait 0.1");
			Assert.Equal(0.6f, Time.timeScale);
			Assert.Equal(0, PlayerPrefs.GetInt("SlowItem"));
			// For 6 s this plays 6/0.6 - 0.5 = 9.5 s, so the slowdown must still hold. It must
			// then end within the next 0.6 s.
			Keep(seconds / 0.6f - 0.5f);
			Assert.Equal(0.6f, Time.timeScale);
			Play.Do("wait 0.6");
			Assert.InRange(Time.timeScale, 1f, 1.1f);
		}
	}

	[Fact]
	public void PrizePaysByTheShownBand()
	{
		Start();
		// Bands step up 0.2 each and pay 0, 50, 100, 150, 200 points, with one coin every time.
		// The loop taps once the growing offset passes the band.
		var prize = Play.Get<spawn_Q>("spawn_Q").prefab_Q;
		Play.Put(Main.prefab_B);
		Play.Do("tap pang_B");
		foreach (var (band, points) in new[] { (0.1f, 0), (0.3f, 50), (0.5f, 100), (0.7f, 150), (0.9f, 200) })
		{
			Play.Put(prize, 0, 0);
			while (Play.Get<pang_Q_N>("pang_Q_N").offset < band) Engine.Frame();
			var before = (Score, Coins);
			Play.Do("tap pang_Q");
			Assert.Equal((before.Score + points, before.Coins + 1), (Score, Coins));
		}
		// Of two prizes, the tapped one's band pays.
		Play.Put(prize, 0, 0);
		while (Play.Get<pang_Q_N>("pang_Q_N").offset < 0.5f) Engine.Frame();
		// The first prize is past 0.5 when the second, at x 2, is tapped at 0.3. The 50 points
		// prove that the tapped prize's own offset counts.
		var second = Play.Put(prize, 2, 0);
		while (((pang_Q_N)second.GetComponentInChildren(typeof(pang_Q_N))).offset < 0.3f) Engine.Frame();
		var score = Score;
		Play.Tap(second);
		Assert.Equal(score + 50, Score);
	}

	[Fact]
	public void StarClearsEveryBubbleForTenOrFiftyWithAnItem()
	{
		// The star clears itself, the coin, the red and the blue. That gives four bubbles at 50
		// each with a StarItem, or 10 without. The red costs no life.
		foreach (var (items, each) in new[] { (1, 50), (0, 10) })
		{
			Start(("StarItem", items));
			Play.Put(Play.Get<spawn_E>("spawn_E").prefab_E);
			Play.Put(Play.Get<spawn_S>("spawn_S").prefab_S, 2);
			Play.Put(Main.prefab_R, -2);
			Play.Put(Main.prefab_B, 4);
			Play.Do("tap pang_E");
			Assert.Equal((each * 4, 3), (Score, Coins));
			Assert.Equal(0, PlayerPrefs.GetInt("StarItem"));
			Assert.Equal(0, Count("pang_S") + Count("pang_R") + Count("pang_B") + Count("pang_E"));
			Assert.Equal(3, Life.bo);
		}
	}

	[Fact]
	public void BadStarOnlySoundsAMiss()
	{
		Start();
		var star = Play.Get<spawn_E>("spawn_E").prefab_E;
		Play.Put(star);
		// With a blue still up after 0.3 s, the star turns badstar. Tapping it only sounds a miss,
		// scores nothing and leaves StarItem at 3.
		Play.Put(Main.prefab_B, 4);
		Play.Do("wait 0.3");
		Assert.Equal("badstar", Play.Texture("pang_E"));
		Play.Printed();
		Play.Do("tap pang_E");
		Assert.Contains("sound: sound_miss", Play.Printed());
		Assert.Equal(0, Score);
		Assert.Equal(1, Count("pang_B"));
		Assert.Equal(3, PlayerPrefs.GetInt("StarItem"));
		// A star just come up still shows its first texture and clears, while another shows bad.
		Play.Put(star);
		Play.Do("wait 0.02");
		// The second star is tapped 0.02 s after the first is put, then clears for a total of 100,
		// the blue included.
		Play.Tap(Play.Put(star, 2));
		Assert.Equal((100, 0), (Score, Count("pang_B")));
	}

	[Fact]
	public void JellyCallsTheSharkAcrossTheScreen()
	{
		Start();
		var jelly = Play.Get<spawn_J>("spawn_J").prefab_J;
		Play.Put(jelly);
		// Half a second after the tap, the shark is past x -8 with the go texture. The jelly is
		// gone and no life is lost.
		Play.Do("tap pang_J", "wait 0.5");
		var shark = GameObject.FindWithTag("shark");
		Assert.True(shark.transform.position.x > -8);
		Assert.Equal("shark_go", Play.Texture("shark"));
		Assert.True(Count("pang_J") == 0 && Life.bo == 3);
		// A second shark half a second behind: each shows and turns its own trail spawner.
		Play.Put(jelly);
		Play.Do("tap pang_J");
		// Index 1 is taken as the newer shark.
		var second = GameObject.FindGameObjectsWithTag("shark")[1];
		while (shark.GetComponent<sharkmove>().go) Engine.Frame();
		Assert.Equal(("shark_back", "shark_go"), (Play.Texture("shark"), second.renderer.material.mainTexture.name));
		while (second.GetComponent<sharkmove>().go) Engine.Frame();
		Assert.Equal("shark_back", second.renderer.material.mainTexture.name);
		// Both sharks' shark_spawn_R children sit at local x 2, compared to 3 decimals.
		Assert.All(new[] { shark, second }, s => Assert.Equal(2f, s.GetComponentInChildren(typeof(shark_spawn_R)).transform.localPosition.x, 3));
		Play.Do("wait 2");
		Assert.Null(GameObject.FindWithTag("shark"));
	}

	[Fact]
	public void OctopusInkCoversThenFades()
	{
		Start();
		Play.Put(Play.Get<spawn_O>("spawn_O").prefab_O);
		// The ink is fully opaque 0.9 s after the tap, partly faded 2 s later and removed 5 s
		// after that.
		Play.Do("tap pang_O", "wait 0.9");
		var ink = Play.Find("ink");
		Assert.Equal(1f, ink.renderer.material.color.a);
		Play.Do("wait 2");
		Assert.InRange(ink.renderer.material.color.a, 0.5f, 0.9f);
		Play.Do("wait 5");
		Assert.Null(Play.Find("ink"));
	}

	[Fact]
	public void BlueAtTheWallCostsALifeOtherKindsJustGo()
	{
		Start(("FishItem", 0));
		// Bubbles are put at y 16.2. A coin and a red vanish there at no cost; a blue costs a life
		// and shows miss.
		Play.Put(Play.Get<spawn_S>("spawn_S").prefab_S, 0, 16.2f);
		Play.Put(Main.prefab_R, 2, 16.2f);
		Play.Do("wait 0.2");
		Assert.Equal(0, Count("pang_S") + Count("pang_R"));
		Assert.Equal(3, Life.bo);
		Play.Put(Main.prefab_B, 0, 16.2f);
		Play.Do("wait 0.2");
		Assert.Equal(2, Life.bo);
		Assert.NotNull(Play.Find("miss"));
	}

	[Fact]
	public void CharacterPopsBubblesAndTurnsAtTheEdges()
	{
		Start(("equipitem", "BuyBear"));
		var bear = Play.Find("bear");
		// A blue put on the bear is popped within 0.05 s. Once the bear passes x 4.5, it must be
		// back below that 0.1 s later.
		Play.Put(Main.prefab_B, bear.transform.position.x, bear.transform.position.y);
		Play.Do("wait 0.05");
		Assert.Equal(1, Score);
		while (bear.transform.position.x <= 4.5f) Engine.Frame();
		Play.Do("wait 0.1");
		Assert.True(bear.transform.position.x < 4.5f);
	}

	[Fact]
	public void PenguinSpriteFacesItsWay()
	{
		Start(("equipitem", "BuyPenguin"));
		var sprite = Play.Find("penguin");
		// The penguin's y angle flips from 0 to 180 by 1.6 s, then returns to 0 mod 360 after 3 s
		// more.
		Assert.Equal(0f, sprite.transform.eulerAngles.y);
		Play.Do("wait 1.6");
		Assert.Equal(180f, sprite.transform.eulerAngles.y);
		Play.Do("wait 3");
		Assert.Equal(0f, sprite.transform.eulerAngles.y % 360);
	}

	[Fact]
	public void QuickTapsMakeACombosThatStartTheFrenzy()
	{
		Start();
		Play.Printed();
		// Taps 0.5 s apart leave the combo bar empty. Taps 0.02 s apart then fill it to 1.
		for (int i = 0; i < 5; i++) { Play.Put(Main.prefab_B); Play.Do("tap pang_B", "wait 0.5"); }
		Assert.Equal(0f, Main.ComBoBar.Value);
		while (Main.ComBoBar.Value < 1)
		{
			Play.Put(Main.prefab_B);
			Play.Do("tap pang_B", "wait 0.02");
		}
		Assert.NotNull(Play.Find("combo"));
		Play.Do("wait 0.1");
		// The frenzy clears the blues, plays its sound and shows its board. Within a second it
		// brings several pang_P and no blues or reds. By 5 s later it has ended and the bar is
		// reset.
		Assert.True(main_B.pangtime);
		Assert.NotNull(Play.Find("pangtimeboard"));
		Assert.Contains("sound: sound_pangTime", Play.Printed());
		Assert.Equal(0, Count("pang_B"));
		Play.Do("wait 1");
		Assert.True(Count("pang_P") > 3);
		Assert.Equal(0, Count("pang_B") + Count("pang_R"));
		Play.Do("wait 5");
		Assert.False(main_B.pangtime);
		Assert.Null(Play.Find("pangtimeboard"));
		Assert.Equal(0f, Main.ComBoBar.Value);
	}

	[Fact]
	public void PirateStartsTheFrenzy()
	{
		Start();
		// Tapping the pirate starts the frenzy, clears the blue at x 3, removes the pirate and
		// gives one coin.
		Play.Put(Main.prefab_B, 3);
		Play.Put(Play.Get<spawn_pirate>("spawn_pirate").prefab_T);
		Play.Printed();
		Play.Do("tap pirate", "wait 0.1");
		Assert.True(main_B.pangtime);
		Assert.Contains("sound: sound_pirate", Play.Printed());
		Assert.Equal(0, Count("pang_B") + Count("pirate"));
		Assert.Equal(1, Coins);
	}

	[Fact]
	public void FishItemBringsALifeBack()
	{
		foreach (var fish in new[] { 1, 0 })
		{
			Start(("FishItem", fish));
			Play.Put(Main.prefab_R);
			// The life returns between 0.9 and 1.1 s after the red tap, only when FishItem was 1.
			// The stock ends at 0.
			Play.Do("tap pang_R", "wait 0.9");
			Assert.Equal(2, Life.bo);
			Play.Do("wait 0.2");
			Assert.Equal(fish == 1 ? 3 : 2, Life.bo);
			Assert.Equal(0, PlayerPrefs.GetInt("FishItem"));
			Assert.Equal(fish == 1, Play.Find("life1") != null);
			Assert.Equal(fish == 1, Play.Find("bonus") != null);
		}
	}

	[Fact]
	public void PrizeComesAtEachHundredPoints()
	{
		Start();
		var coin = Play.Get<spawn_S>("spawn_S").prefab_S;
		// Nine coin taps give 90 points and no prize. The tenth reaches 100 and brings one pang_Q.
		for (int i = 0; i < 9; i++) { Play.Put(coin); Play.Do("tap pang_S"); }
		Play.Do("wait 0.3");
		Assert.Equal(0, Count("pang_Q"));
		Play.Put(coin);
		Play.Do("tap pang_S", "wait 0.2");
		Assert.Equal(100, Score);
		Assert.Equal(1, Count("pang_Q"));
	}

	[Fact]
	public void PaceGrowsAndTheOtherSpawnersBringTheirKinds()
	{
		Start(("FishItem", 9));
		var kinds = new HashSet<string>();
		// 480 passes of 0.25 s make 120 s of play. By then myTimer must be at least 100, the pace
		// between 1.1 and 1.4, every other kind seen, and the siren printed.
		for (int i = 0; i < 120 * 4; i++)
		{
			Keep(0.25f);
			foreach (var go in Engine.Scene) kinds.Add(go.tag);
		}
		Assert.True(Life.bo > 0);
		Assert.True(Main.myTimer >= 100);
		Assert.InRange(Time.timeScale, 1.1f, 1.4f);
		Assert.Empty(new[] { "pang_E", "pang_J", "pang_O", "pang_S", "pang_T", "pirate" }.Except(kinds));
		Assert.Contains("sound: sound_siren", Play.Printed());
	}
}
