/*
 * Opens the store from scene 1 and checks buying, equipping, descriptions, the coin store panel
 * and the prompt stored under reviewopen. Open starts the menu with a LANG and saved values, then
 * presses StoreButton. Over checks that a marker sits at a button's x and y. WallZ reads the pause
 * wall's depth, which tells which panel is in front. Shows asserts that any object whose name
 * starts with description_ has exactly the given name; it passes when there is none.
 */
using UnityEngine;
using Xunit;

public class StoreTests
{
	static void Open(string lang = "en_US.UTF-8", params (string, object)[] saved)
	{
		Play.Start(1, lang, saved);
		Play.Do("press menu StoreButton", "wait 0.1");
	}

	static void Over(string label, string button)
	{
		Assert.Equal(Play.Find(button).transform.position.x, Play.Find(label).transform.position.x);
		Assert.Equal(Play.Find(button).transform.position.y, Play.Find(label).transform.position.y);
	}

	static float WallZ => Play.Find("wall_pause").transform.position.z;

	static void Shows(string description)
	{
		foreach (var go in Engine.Scene)
			if (go.name.StartsWith("description_")) Assert.Equal(description, go.name);
	}

	[Fact]
	public void ConsumablesCostTheirPriceUpToNine()
	{
		Open(saved: new (string, object)[] { ("Coincounter", 190), ("SlowItem", 8) });
		// 190 - 50 = 140 raises SlowItem from 8 to 9.
		Play.Do("press store BuyButton_50", "press store BuyButton", "wait 0.1");
		Assert.Equal(140, PlayerPrefs.GetInt("Coincounter"));
		Assert.Equal(9, PlayerPrefs.GetInt("SlowItem"));
		Assert.Equal("9", Play.Text("SlowItem"));
		Assert.Equal("140", Play.Text("StarCoin"));
		// At 9 another buy is refused with description_en_12, and the coins are untouched.
		Play.Do("press store BuyButton");
		Shows("description_en_12");
		Assert.Equal(140, PlayerPrefs.GetInt("Coincounter"));
		// 140 - 70 = 70 raises StarItem from its first-run 3 to 4. BuyButton_100 with only 70
		// coins then shows description_en_7 and leaves FishItem at 3.
		Play.Do("press store BuyButton_70", "press store BuyButton", "wait 0.1");
		Assert.Equal(70, PlayerPrefs.GetInt("Coincounter"));
		Assert.Equal(4, PlayerPrefs.GetInt("StarItem"));
		Play.Do("press store BuyButton_100", "press store BuyButton");
		Shows("description_en_7");
		Assert.Equal(3, PlayerPrefs.GetInt("FishItem"));
	}

	[Fact]
	public void CharactersAreBoughtOnceRecordedAndTheFirstIsEquipped()
	{
		Open(saved: ("Coincounter", 5000));
		// Selecting puts itemSelect over the button. Buying the first character equips it.
		Play.Do("press store BuyBear");
		Over("itemSelect", "BuyBear");
		Shows("description_en_0");
		Play.Do("press store BuyButton", "wait 0.1");
		Assert.Equal("BuyBear", PlayerPrefs.GetString("equipitem"));
		// Bear and crab together leave 500 of 5000. Both are listed in itemdata, and the ufo is
		// then too dear.
		Play.Do("press store BuyCrab", "press store BuyButton", "wait 0.1");
		Assert.Equal(500, PlayerPrefs.GetInt("Coincounter"));
		Assert.Contains("BuyBear", PlayerPrefs.GetString("itemdata"));
		Assert.Contains("BuyCrab", PlayerPrefs.GetString("itemdata"));
		Play.Do("press store BuyUfo", "press store BuyButton");
		Shows("description_en_7");

		// Prefs are read back from the same file, so the checks after reopening see what was saved
		// there.
		PlayerPrefs.Load(Play.File);
		// Buying an owned crab shows description_en_8, removes the selection and costs nothing.
		Play.Do("press store Close", "press menu StoreButton", "wait 0.1", "press store BuyCrab", "press store BuyButton");
		Shows("description_en_8");
		Assert.Null(Play.Find("itemSelect"));
		Assert.Equal(500, PlayerPrefs.GetInt("Coincounter"));
	}

	[Fact]
	public void SkinsAreBoughtAtTheirPrice()
	{
		Open(saved: ("Coincounter", 5000));
		// The first skin bought is equipped. Both skins together take all 5000 coins.
		Play.Do("press store BuySkin02", "press store BuyButton", "wait 0.1");
		Assert.Equal("BuySkin02", PlayerPrefs.GetString("equipitemskin"));
		Play.Do("press store BuySkin01", "press store BuyButton");
		Assert.Equal(0, PlayerPrefs.GetInt("Coincounter"));
	}

	[Fact]
	public void PressingAnOwnedItemEquipsItAndAgainUnequips()
	{
		Open(saved: new (string, object)[] { ("itemdata", "BuyBear,BuyUfo,BuySkin01,BuySkin02"), ("equipitem", "BuyBear") });
		// Pressing an owned item equips it and puts equip_en over it. Pressing again stores
		// nothing and removes the marker. Skins work the same way with equipskin_en.
		Play.Do("press store BuyUfo", "wait 0.1");
		Assert.Equal("BuyUfo", PlayerPrefs.GetString("equipitem"));
		Over("equip_en", "BuyUfo");
		Play.Do("press store BuyUfo", "wait 0.1");
		Assert.Equal("nothing", PlayerPrefs.GetString("equipitem"));
		Assert.Null(Play.Find("equip_en"));

		Play.Do("press store BuySkin02", "wait 0.1");
		Assert.Equal("BuySkin02", PlayerPrefs.GetString("equipitemskin"));
		Over("equipskin_en", "BuySkin02");
		Play.Do("press store BuySkin02", "wait 0.1");
		Assert.Equal("nothing", PlayerPrefs.GetString("equipitemskin"));
		Assert.Null(Play.Find("equipskin_en"));
	}

	[Fact]
	public void DescriptionsShowOneAtATimeInTheLanguage()
	{
		// The store opens on description_kr_6 and shows description_kr_1 once the crab is
		// selected.
		Open("ko_KR.UTF-8");
		Shows("description_kr_6");
		Play.Do("press store BuyCrab");
		Shows("description_kr_1");
	}

	[Fact]
	public void CoinStorePanelOpensCoversAndCloses()
	{
		Open(saved: ("Coincounter", 10));
		Assert.Null(Play.Find("coinStore"));
		// AddCoin opens the panel with the wall at -9. BuyCoinWall brings it to -13 with loadingC.
		Play.Do("press store AddCoin");
		Assert.NotNull(Play.Find("adbutton"));
		Assert.Equal(-9f, WallZ);
		Play.Do("press store BuyCoinWall");
		Assert.Equal(-13f, WallZ);
		Assert.NotNull(Play.Find("loadingC"));
		// After BuySuccess, purchase shows from 1.9 s to 2.1 s. Then the loading goes and the wall
		// is back at -9.
		Play.Do("press store BuySuccess", "wait 1.9");
		Assert.NotNull(Play.Find("purchase"));
		Play.Do("wait 0.2");
		Assert.Null(Play.Find("purchase"));
		Assert.Null(Play.Find("loadingC"));
		Assert.Equal(-9f, WallZ);
		// Cancelling also returns the wall to -9. CloseCoin brings it to -5.5, and the coins stay
		// 10.
		Play.Do("press store BuyCoinWall", "press store BuyCancle");
		Assert.Equal(-9f, WallZ);
		Assert.Null(Play.Find("loadingC"));
		Play.Do("press store CloseCoin");
		Assert.Null(Play.Find("coinStore"));
		Assert.Equal(-5.5f, WallZ);
		Assert.Equal(10, PlayerPrefs.GetInt("Coincounter"));

		// With removeads saved, the panel shows addcoinbutton instead of adbutton.
		Open(saved: ("removeads", "removeads"));
		Play.Do("press store AddCoin");
		Assert.NotNull(Play.Find("addcoinbutton"));
		Assert.Null(Play.Find("adbutton"));
	}

	[Fact]
	public void ReviewPromptRewardsTheReviewOnce()
	{
		// With reviewopen saved, the store opens on the English prompt, wall at -9.
		Open(saved: new (string, object)[] { ("reviewopen", "reviewopen"), ("Coincounter", 30) });
		Assert.Equal("review_en", Play.Texture("review"));
		Assert.NotNull(Play.Find("review_buttons_en"));
		Assert.Null(Play.Find("review_buttons_kr"));
		Assert.Equal(-9f, WallZ);
		Play.Printed();
		// reviewOk prints an open line, removes the prompt and swaps reviewopen for onereview. It
		// pays 2000 coins between 0.9 and 1.1 s later: 30 becomes 2030.
		Play.Do("press store reviewOk");
		Assert.Contains("open: https://", Play.Printed());
		Assert.Null(Play.Find("review"));
		Assert.False(PlayerPrefs.HasKey("reviewopen"));
		Assert.True(PlayerPrefs.HasKey("onereview"));
		Play.Do("wait 0.9");
		Assert.Equal(30, PlayerPrefs.GetInt("Coincounter"));
		Play.Do("wait 0.2");
		Assert.Equal(2030, PlayerPrefs.GetInt("Coincounter"));

		Open("ko_KR.UTF-8", ("reviewopen", "reviewopen"));
		Assert.Equal("review_kr", Play.Texture("review"));
		// Cancelling clears reviewopen, sets no onereview, pays nothing and returns the wall to
		// -5.5.
		Play.Do("press store reviewCancle", "wait 1.1");
		Assert.False(PlayerPrefs.HasKey("reviewopen"));
		Assert.False(PlayerPrefs.HasKey("onereview"));
		Assert.Equal(0, PlayerPrefs.GetInt("Coincounter"));
		Assert.Equal(-5.5f, WallZ);
	}

	[Fact]
	public void CloseReturnsToTheMenu()
	{
		Open();
		// Close leaves backN at 0, removes the store and leaves the menu in place.
		Play.Do("press store Close");
		Assert.Equal(0, button_callback.backN);
		Assert.Null(Play.Find("store"));
		Assert.NotNull(Play.Find("menu"));
	}
}
