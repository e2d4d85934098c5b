/*
 * Drives an in-game store screen where the player selects items, buys them with a coin count kept
 * in PlayerPrefs, and toggles which owned item and skin are equipped. Update copies the coin and
 * consumable counts from PlayerPrefs into fields every frame and redraws the labels, and the
 * purchase methods write new values back so that the next frame picks them up. Button handlers set
 * ItemName from a Button entry, then BuyCheck or BuyButton consult ItemData, the owned-item list
 * that is loaded from and saved to a comma-joined string. description swaps which localized text
 * panel is shown, and the coin store, review and purchase popups move the wall_pause object in
 * depth while they are open.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class store_callback : MonoBehaviour
{
	public GameObject ClickSound;

	public GameObject coinStore;

	public GameObject purchase;

	public GameObject loadingC;

	public GameObject review;

	public GameObject addcoinbutton;

	public GameObject adbutton;

	/// <summary>
	/// Copy of the Coincounter pref, refreshed every Update. Purchase code reads this copy, so
	/// within one handler it still holds the balance from before any write made there.
	/// </summary>
	public int coincounter;

	/// <summary>
	/// Owned counts of the three consumables, mirrored from prefs each frame. BuyButton caps each
	/// one at 9.
	/// </summary>
	public int _SlowItem;

	public int _StarItem;

	public int _FishItem;

	/// <summary>
	/// Prices in coins. The first three are per consumable unit, and the rest are one-time prices
	/// for items bought through BuyItem.
	/// </summary>
	private int SlowItemprice = 50;

	private int StarItemprice = 70;

	private int FishItemprice = 100;

	private int BearItemprice = 2000;

	private int CrabItemprice = 2500;

	private int PenguinItemprice = 3000;

	private int UfoItemprice = 5000;

	private int Skin01Itemprice = 2000;

	private int Skin02Itemprice = 3000;

	public TextMesh StarCoin;

	public TextMesh SlowItem;

	public TextMesh StarItem;

	public TextMesh FishItem;

	public Texture[] textures;

	/// <summary>
	/// Index 0 is used for Korean and index 1 for every other system language. textures, equiptext
	/// and equiptextSkin follow the same split.
	/// </summary>
	public GameObject[] ReviewButton;

	private string Language;

	/// <summary>
	/// Indices 0 to 5 are Bear, Crab, Penguin, Ufo, Skin01 and Skin02, and indices 6 to 8 are the
	/// three consumables. Their GameObject names are what ItemName, ItemData and the equip prefs
	/// hold.
	/// </summary>
	public UIButton[] Button;

	public GameObject[] equiptext;

	public GameObject[] equiptextSkin;

	/// <summary>
	/// Parallel panels for each language. description loops over the length of descriptionKR, so
	/// descriptionEN needs at least as many entries.
	/// </summary>
	public GameObject[] descriptionKR;

	public GameObject[] descriptionEN;

	public GameObject itemSelect;

	/// <summary>
	/// Name of the last selected button. BuyButton reads it to pick which purchase to run.
	/// </summary>
	public string ItemName;

	/// <summary>
	/// Names of owned one-time items. ItemLoad replaces this list in Start.
	/// </summary>
	public UnityScript.Lang.Array ItemData = new UnityScript.Lang.Array();

	public virtual void Start()
	{
		GameObject WallPause = GameObject.Find("wall_pause");
		// Enum name of the system language. Only the exact string Korean selects the Korean
		// assets.
		Language = Convert.ToString(Application.systemLanguage);
		coinStore.SetActiveRecursively(false);
		itemSelect.SetActiveRecursively(false);
		equiptext[0].SetActiveRecursively(false);
		equiptext[1].SetActiveRecursively(false);
		equiptextSkin[0].SetActiveRecursively(false);
		equiptextSkin[1].SetActiveRecursively(false);
		// When the reviewopen pref exists, the review popup opens with wall_pause pushed to z -9.
		// reviewCancle and reviewOk delete the key, so the popup does not reopen on the next
		// Start.
		if (PlayerPrefs.HasKey("reviewopen"))
		{
			review.SetActiveRecursively(true);
			Vector3 position = WallPause.transform.position;
			position.z = -9f;
			WallPause.transform.position = position;
			if (Language == "Korean")
			{
				review.renderer.material.mainTexture = textures[0];
				ReviewButton[0].SetActiveRecursively(true);
				ReviewButton[1].SetActiveRecursively(false);
			}
			else if (Language != "Korean")
			{
				review.renderer.material.mainTexture = textures[1];
				ReviewButton[0].SetActiveRecursively(false);
				ReviewButton[1].SetActiveRecursively(true);
			}
		}
		else if (!PlayerPrefs.HasKey("reviewopen"))
		{
			review.SetActiveRecursively(false);
		}
		// ItemLoad must run before any buy handler, because they all search ItemData. Panel 6 is
		// the default description.
		ItemLoad();
		description(6);
	}

	public virtual void Update()
	{
		// Reread every frame so that values written by the buy handlers and by reviewOKcoin appear
		// on the labels one frame later.
		_SlowItem = PlayerPrefs.GetInt("SlowItem");
		_StarItem = PlayerPrefs.GetInt("StarItem");
		_FishItem = PlayerPrefs.GetInt("FishItem");
		coincounter = PlayerPrefs.GetInt("Coincounter");
		StarCoin.text = RuntimeServices.op_Addition(string.Empty, coincounter);
		SlowItem.text = RuntimeServices.op_Addition(string.Empty, _SlowItem);
		StarItem.text = RuntimeServices.op_Addition(string.Empty, _StarItem);
		FishItem.text = RuntimeServices.op_Addition(string.Empty, _FishItem);
		// Restarted every frame to keep the equipped markers over the buttons named in the equip
		// prefs.
		StartCoroutine("EquipCheck");
		StartCoroutine("EquipCheckSkin");
	}

	/// <summary>
	/// Hides every panel in both languages, then shows only panel N of the current language.
	/// Indices 0 to 5 and 9 to 11 go with the matching item, 6 is shown at start, 7 when coins fall
	/// short, 8 when an item is already owned, and 12 when a consumable is at 9.
	/// </summary>
	public virtual void description(int N)
	{
		if (Language == "Korean")
		{
			for (int i = 0; i < descriptionKR.Length; i++)
			{
				descriptionKR[i].SetActiveRecursively(false);
				descriptionEN[i].SetActiveRecursively(false);
			}
			descriptionKR[N].SetActiveRecursively(true);
		}
		else if (Language != "Korean")
		{
			for (int j = 0; j < descriptionKR.Length; j++)
			{
				descriptionKR[j].SetActiveRecursively(false);
				descriptionEN[j].SetActiveRecursively(false);
			}
			descriptionEN[N].SetActiveRecursively(true);
		}
	}

	/// <summary>
	/// Selecting a consumable only moves the itemSelect marker onto its button and records its
	/// name; buying happens in BuyButton. The 50, 70 and 100 handlers differ only in Button index
	/// 6, 7 or 8 and description 9, 10 or 11.
	/// </summary>
	public virtual void BuyButton_50()
	{
		((sound_effect)ClickSound.GetComponent(typeof(sound_effect))).Pangsound();
		itemSelect.SetActiveRecursively(false);
		Vector3 position = itemSelect.transform.position;
		position.x = Button[6].transform.position.x;
		itemSelect.transform.position = position;
		Vector3 position2 = itemSelect.transform.position;
		position2.y = Button[6].transform.position.y;
		itemSelect.transform.position = position2;
		itemSelect.SetActiveRecursively(true);
		ItemName = Button[6].name;
		description(9);
	}

	public virtual void BuyButton_70()
	{
		((sound_effect)ClickSound.GetComponent(typeof(sound_effect))).Pangsound();
		itemSelect.SetActiveRecursively(false);
		Vector3 position = itemSelect.transform.position;
		position.x = Button[7].transform.position.x;
		itemSelect.transform.position = position;
		Vector3 position2 = itemSelect.transform.position;
		position2.y = Button[7].transform.position.y;
		itemSelect.transform.position = position2;
		itemSelect.SetActiveRecursively(true);
		ItemName = Button[7].name;
		description(10);
	}

	public virtual void BuyButton_100()
	{
		((sound_effect)ClickSound.GetComponent(typeof(sound_effect))).Pangsound();
		itemSelect.SetActiveRecursively(false);
		Vector3 position = itemSelect.transform.position;
		position.x = Button[8].transform.position.x;
		itemSelect.transform.position = position;
		Vector3 position2 = itemSelect.transform.position;
		position2.y = Button[8].transform.position.y;
		itemSelect.transform.position = position2;
		itemSelect.SetActiveRecursively(true);
		ItemName = Button[8].name;
		description(11);
	}

	/// <summary>
	/// One-time items go straight to BuyCheck, which equips or unequips them if owned and otherwise
	/// marks them for purchase. Crab through Skin02 repeat this with Button indices 1 to 5.
	/// </summary>
	public virtual void BuyBear()
	{
		((sound_effect)ClickSound.GetComponent(typeof(sound_effect))).Pangsound();
		ItemName = Button[0].name;
		BuyCheck(0);
		description(0);
	}

	public virtual void BuyCrab()
	{
		((sound_effect)ClickSound.GetComponent(typeof(sound_effect))).Pangsound();
		ItemName = Button[1].name;
		BuyCheck(1);
		description(1);
	}

	public virtual void BuyPenguin()
	{
		((sound_effect)ClickSound.GetComponent(typeof(sound_effect))).Pangsound();
		ItemName = Button[2].name;
		BuyCheck(2);
		description(2);
	}

	public virtual void BuyUfo()
	{
		((sound_effect)ClickSound.GetComponent(typeof(sound_effect))).Pangsound();
		ItemName = Button[3].name;
		BuyCheck(3);
		description(3);
	}

	public virtual void BuySkin01()
	{
		((sound_effect)ClickSound.GetComponent(typeof(sound_effect))).Pangsound();
		ItemName = Button[4].name;
		BuyCheck(4);
		description(4);
	}

	public virtual void BuySkin02()
	{
		((sound_effect)ClickSound.GetComponent(typeof(sound_effect))).Pangsound();
		ItemName = Button[5].name;
		BuyCheck(5);
		description(5);
	}

	/// <summary>
	/// Searches ItemData for ItemName in order. On a hit the item's equip pref flips: an equipped
	/// item becomes nothing and anything else becomes ItemName, with the two skins using
	/// equipitemskin and other items using equipitem. With no hit, the last iteration moves
	/// itemSelect onto Button[n]. For example, with ItemData holding BuyBear and equipitem already
	/// BuyBear, tapping Bear stores nothing, while tapping an unowned Crab marks button 1.
	/// </summary>
	public virtual void BuyCheck(int n)
	{
		for (int i = 0; i < ItemData.length; i++)
		{
			if (RuntimeServices.EqualityOperator(ItemData[i], ItemName))
			{
				// Skin names are matched by hardcoded strings here, so Button 4 and 5 must keep
				// exactly these names to use the skin pref.
				if (ItemName == "BuySkin01" || ItemName == "BuySkin02")
				{
					if (PlayerPrefs.GetString("equipitemskin") == ItemName)
					{
						PlayerPrefs.SetString("equipitemskin", "nothing");
					}
					else if (PlayerPrefs.GetString("equipitemskin") != ItemName)
					{
						PlayerPrefs.SetString("equipitemskin", ItemName);
					}
				}
				else if (PlayerPrefs.GetString("equipitem") == ItemName)
				{
					PlayerPrefs.SetString("equipitem", "nothing");
				}
				else if (PlayerPrefs.GetString("equipitem") != ItemName)
				{
					PlayerPrefs.SetString("equipitem", ItemName);
				}
				// The break skips the last-index check, so a hit on the final entry never shows
				// the purchase marker.
				itemSelect.SetActiveRecursively(false);
				break;
			}
			// Reached only when no earlier entry matched. ItemLoad leaves at least one entry, so
			// this iteration exists.
			if (i == ItemData.length - 1)
			{
				itemSelect.SetActiveRecursively(false);
				Vector3 position = itemSelect.transform.position;
				position.x = Button[n].transform.position.x;
				itemSelect.transform.position = position;
				Vector3 position2 = itemSelect.transform.position;
				position2.y = Button[n].transform.position.y;
				itemSelect.transform.position = position2;
				itemSelect.SetActiveRecursively(true);
			}
		}
	}

	/// <summary>
	/// Runs the purchase for whatever ItemName holds, which is the item last selected through a Buy
	/// handler. A consumable costs its price per unit while its stored count is below 9: with 120
	/// coins and 3 SlowItem, the pref becomes 4 and coins become 70. One-time items go through
	/// BuyItem, then ItemEquip or ItemEquipSkin.
	/// </summary>
	public virtual void BuyButton()
	{
		((sound_effect)ClickSound.GetComponent(typeof(sound_effect))).Pangsound();
		if (ItemName == Button[6].name)
		{
			// A count of 9 blocks the purchase. Too few coins shows panel 7, and a full stack with
			// enough coins shows panel 12.
			if (coincounter >= SlowItemprice && _SlowItem < 9)
			{
				PlayerPrefs.SetInt("SlowItem", _SlowItem + 1);
				PlayerPrefs.SetInt("Coincounter", coincounter - SlowItemprice);
			}
			else if (coincounter < SlowItemprice)
			{
				description(7);
			}
			else if (coincounter >= SlowItemprice && _SlowItem > 8)
			{
				description(12);
			}
		}
		else if (ItemName == Button[7].name)
		{
			if (coincounter >= StarItemprice && _StarItem < 9)
			{
				PlayerPrefs.SetInt("StarItem", _StarItem + 1);
				PlayerPrefs.SetInt("Coincounter", coincounter - StarItemprice);
			}
			else if (coincounter < StarItemprice)
			{
				description(7);
			}
			else if (coincounter >= StarItemprice && _StarItem > 8)
			{
				description(12);
			}
		}
		else if (ItemName == Button[8].name)
		{
			if (coincounter >= FishItemprice && _FishItem < 9)
			{
				PlayerPrefs.SetInt("FishItem", _FishItem + 1);
				PlayerPrefs.SetInt("Coincounter", coincounter - FishItemprice);
			}
			else if (coincounter < FishItemprice)
			{
				description(7);
			}
			if (coincounter >= FishItemprice && _FishItem > 8)
			{
				description(12);
			}
		}
		else if (ItemName == Button[0].name)
		{
			// ItemEquip runs after BuyItem but still sees the old coincounter, because prefs are
			// only copied back in Update.
			BuyItem(ItemName, BearItemprice);
			ItemEquip(BearItemprice);
		}
		else if (ItemName == Button[1].name)
		{
			BuyItem(ItemName, CrabItemprice);
			ItemEquip(CrabItemprice);
		}
		else if (ItemName == Button[2].name)
		{
			BuyItem(ItemName, PenguinItemprice);
			ItemEquip(PenguinItemprice);
		}
		else if (ItemName == Button[3].name)
		{
			BuyItem(ItemName, UfoItemprice);
			ItemEquip(UfoItemprice);
		}
		else if (ItemName == Button[4].name)
		{
			BuyItem(ItemName, Skin01Itemprice);
			ItemEquipSkin(Skin01Itemprice);
		}
		else if (ItemName == Button[5].name)
		{
			BuyItem(ItemName, Skin02Itemprice);
			ItemEquipSkin(Skin02Itemprice);
		}
	}

	/// <summary>
	/// Equips ItemName after a buy attempt. With no equipitem pref yet, it equips when the
	/// pre-purchase balance covered the price: 2500 coins against Bear at 2000 equips Bear, while
	/// BuyItem leaves 500 in the pref. Otherwise it equips only an item that differs from the
	/// current one and appears in ItemData, which BuyItem has just appended to on success.
	/// </summary>
	public virtual void ItemEquip(int price)
	{
		if (!PlayerPrefs.HasKey("equipitem"))
		{
			if (coincounter >= price)
			{
				PlayerPrefs.SetString("equipitem", ItemName);
			}
		}
		else
		{
			// Returns when ItemName is already the equipped item, leaving the pref as it is.
			if (!PlayerPrefs.HasKey("equipitem") || !(PlayerPrefs.GetString("equipitem") != ItemName))
			{
				return;
			}
			for (int i = 0; i < ItemData.length; i++)
			{
				if (RuntimeServices.EqualityOperator(ItemData[i], ItemName))
				{
					PlayerPrefs.SetString("equipitem", ItemName);
					break;
				}
			}
		}
	}

	/// <summary>
	/// Same steps as ItemEquip, applied to the equipitemskin pref.
	/// </summary>
	public virtual void ItemEquipSkin(int price)
	{
		if (!PlayerPrefs.HasKey("equipitemskin"))
		{
			if (coincounter >= price)
			{
				PlayerPrefs.SetString("equipitemskin", ItemName);
			}
		}
		else
		{
			if (!PlayerPrefs.HasKey("equipitemskin") || !(PlayerPrefs.GetString("equipitemskin") != ItemName))
			{
				return;
			}
			for (int i = 0; i < ItemData.length; i++)
			{
				if (RuntimeServices.EqualityOperator(ItemData[i], ItemName))
				{
					PlayerPrefs.SetString("equipitemskin", ItemName);
					break;
				}
			}
		}
	}

	/// <summary>
	/// Charges for and records a one-time item. With enough coins, an owned item shows panel 8, and
	/// a new one has its price subtracted from the pref, is appended to ItemData and is saved. When
	/// coins fall short, an owned item still shows panel 8 and a new item shows panel 7.
	/// </summary>
	public virtual void BuyItem(string _ItemName, int _price)
	{
		if (coincounter >= _price)
		{
			for (int i = 0; i < ItemData.length; i++)
			{
				if (RuntimeServices.EqualityOperator(ItemData[i], _ItemName))
				{
					description(8);
					break;
				}
				if (i == ItemData.length - 1)
				{
					// The deducted amount is chosen by hardcoded name rather than by _price, so
					// these strings must match the Button names.
					if (_ItemName == "BuyBear")
					{
						PlayerPrefs.SetInt("Coincounter", coincounter - BearItemprice);
					}
					else if (_ItemName == "BuyCrab")
					{
						PlayerPrefs.SetInt("Coincounter", coincounter - CrabItemprice);
					}
					else if (_ItemName == "BuyPenguin")
					{
						PlayerPrefs.SetInt("Coincounter", coincounter - PenguinItemprice);
					}
					else if (_ItemName == "BuyUfo")
					{
						PlayerPrefs.SetInt("Coincounter", coincounter - UfoItemprice);
					}
					else if (_ItemName == "BuySkin01")
					{
						PlayerPrefs.SetInt("Coincounter", coincounter - Skin01Itemprice);
					}
					else if (_ItemName == "BuySkin02")
					{
						PlayerPrefs.SetInt("Coincounter", coincounter - Skin02Itemprice);
					}
					// ItemData changes in memory and in the itemdata pref together, so ItemLoad at
					// the next Start restores it.
					ItemData.Add(_ItemName);
					ItemSave();
					break;
				}
			}
		}
		else
		{
			if (!(coincounter < _price))
			{
				return;
			}
			for (int j = 0; j < ItemData.length; j++)
			{
				if (RuntimeServices.EqualityOperator(ItemData[j], _ItemName))
				{
					description(8);
					break;
				}
				if (j == ItemData.length - 1)
				{
					description(7);
				}
			}
		}
	}

	/// <summary>
	/// Finds the first button whose name equals the equipitem pref and moves the current language's
	/// label onto it. Buttons checked before the match hide both labels, so when nothing matches,
	/// such as after a toggle to nothing, both labels stay hidden. EquipCheckSkin does the same
	/// with equipitemskin and equiptextSkin.
	/// </summary>
	public virtual void EquipCheck()
	{
		for (int i = 0; i < Button.Length; i++)
		{
			if (Button[i].name == PlayerPrefs.GetString("equipitem"))
			{
				if (Language == "Korean")
				{
					equiptext[0].SetActiveRecursively(false);
					Vector3 position = equiptext[0].transform.position;
					position.x = Button[i].transform.position.x;
					equiptext[0].transform.position = position;
					Vector3 position2 = equiptext[0].transform.position;
					position2.y = Button[i].transform.position.y;
					equiptext[0].transform.position = position2;
					equiptext[0].SetActiveRecursively(true);
				}
				else if (Language != "Korean")
				{
					equiptext[1].SetActiveRecursively(false);
					Vector3 position3 = equiptext[1].transform.position;
					position3.x = Button[i].transform.position.x;
					equiptext[1].transform.position = position3;
					Vector3 position4 = equiptext[1].transform.position;
					position4.y = Button[i].transform.position.y;
					equiptext[1].transform.position = position4;
					equiptext[1].SetActiveRecursively(true);
				}
				// Stopping at the match keeps later non-matching buttons from hiding the label
				// just placed.
				break;
			}
			if (Button[i].name != PlayerPrefs.GetString("equipitem"))
			{
				equiptext[0].SetActiveRecursively(false);
				equiptext[1].SetActiveRecursively(false);
			}
		}
	}

	public virtual void EquipCheckSkin()
	{
		for (int i = 0; i < Button.Length; i++)
		{
			if (Button[i].name == PlayerPrefs.GetString("equipitemskin"))
			{
				if (Language == "Korean")
				{
					equiptextSkin[0].SetActiveRecursively(false);
					Vector3 position = equiptextSkin[0].transform.position;
					position.x = Button[i].transform.position.x;
					equiptextSkin[0].transform.position = position;
					Vector3 position2 = equiptextSkin[0].transform.position;
					position2.y = Button[i].transform.position.y;
					equiptextSkin[0].transform.position = position2;
					equiptextSkin[0].SetActiveRecursively(true);
				}
				else if (Language != "Korean")
				{
					equiptextSkin[1].SetActiveRecursively(false);
					Vector3 position3 = equiptextSkin[1].transform.position;
					position3.x = Button[i].transform.position.x;
					equiptextSkin[1].transform.position = position3;
					Vector3 position4 = equiptextSkin[1].transform.position;
					position4.y = Button[i].transform.position.y;
					equiptextSkin[1].transform.position = position4;
					equiptextSkin[1].SetActiveRecursively(true);
				}
				break;
			}
			if (Button[i].name != PlayerPrefs.GetString("equipitemskin"))
			{
				equiptextSkin[0].SetActiveRecursively(false);
				equiptextSkin[1].SetActiveRecursively(false);
			}
		}
	}

	/// <summary>
	/// Joins ItemData with commas and no trailing comma, so BuyBear and BuyCrab give
	/// BuyBear,BuyCrab. A name containing a comma would split into separate entries on load.
	/// </summary>
	public virtual void ItemSave()
	{
		string text = string.Empty;
		int num = 0;
		for (num = 0; num < ItemData.length; num++)
		{
			text = RuntimeServices.op_Addition(text, ItemData[num]);
			if (num < ItemData.length - 1)
			{
				text = RuntimeServices.op_Addition(text, ",");
			}
		}
		PlayerPrefs.SetString("itemdata", text);
	}

	/// <summary>
	/// Rebuilds ItemData by splitting the itemdata pref on commas, the inverse of ItemSave. Split
	/// returns at least one element, so ItemData is never empty afterwards.
	/// </summary>
	public virtual void ItemLoad()
	{
		string[] array = PlayerPrefs.GetString("itemdata").Split(new char[1] { ',' });
		int num = 0;
		ItemData = new UnityScript.Lang.Array(array.Length);
		for (num = 0; num < array.Length; num++)
		{
			ItemData[num] = array[num];
		}
	}

	/// <summary>
	/// Opens the coin store and pushes wall_pause to z -9. The ad button is hidden once the
	/// removeads pref exists.
	/// </summary>
	public virtual void AddCoin()
	{
		GameObject WallPause = GameObject.Find("wall_pause");
		((sound_effect)ClickSound.GetComponent(typeof(sound_effect))).Pangsound();
		coinStore.SetActiveRecursively(true);
		if (PlayerPrefs.HasKey("removeads"))
		{
			adbutton.SetActiveRecursively(false);
		}
		Vector3 position = WallPause.transform.position;
		position.z = -9f;
		WallPause.transform.position = position;
	}

	/// <summary>
	/// Resets button_callback.backN and leaves the store by loading scene index 1.
	/// </summary>
	public virtual void Close()
	{
		((sound_effect)ClickSound.GetComponent(typeof(sound_effect))).Pangsound();
		button_callback.backN = 0;
		Application.LoadLevel(1);
	}

	/// <summary>
	/// Hides the coin store and returns wall_pause to z -5.5, the same depth set when the review
	/// popup closes.
	/// </summary>
	public virtual void CloseCoin()
	{
		GameObject WallPause = GameObject.Find("wall_pause");
		((sound_effect)ClickSound.GetComponent(typeof(sound_effect))).Pangsound();
		coinStore.SetActiveRecursively(false);
		Vector3 position = WallPause.transform.position;
		position.z = -5.5f;
		WallPause.transform.position = position;
	}

	/// <summary>
	/// Shows the loading overlay with wall_pause at z -13 while a coin purchase is pending.
	/// BuySuccess and BuyCancle each bring it back to -9, the coin store depth.
	/// </summary>
	public virtual void BuyCoinWall()
	{
		GameObject WallPause = GameObject.Find("wall_pause");
		Vector3 position = WallPause.transform.position;
		position.z = -13f;
		WallPause.transform.position = position;
		loadingC.SetActiveRecursively(true);
	}

	public virtual void BuySuccess()
	{
		StartCoroutine("Purchase");
	}

	/// <summary>
	/// Shows the purchase object for two seconds, then restores the coin store depth and hides the
	/// loading overlay. It changes no coin count itself.
	/// </summary>
	public virtual IEnumerator Purchase()
	{
		GameObject WallPause = GameObject.Find("wall_pause");
		purchase.SetActiveRecursively(true);
		yield return new WaitForSeconds(2f);
		purchase.SetActiveRecursively(false);
		Vector3 position = WallPause.transform.position;
		position.z = -9f;
		WallPause.transform.position = position;
		loadingC.SetActiveRecursively(false);
	}

	public virtual void BuyCancle()
	{
		GameObject WallPause = GameObject.Find("wall_pause");
		Vector3 position = WallPause.transform.position;
		position.z = -9f;
		WallPause.transform.position = position;
		loadingC.SetActiveRecursively(false);
	}

	/// <summary>
	/// Closes the review popup and deletes reviewopen so that Start does not show it again.
	/// </summary>
	public virtual void reviewCancle()
	{
		GameObject WallPause = GameObject.Find("wall_pause");
		((sound_effect)ClickSound.GetComponent(typeof(sound_effect))).Pangsound();
		PlayerPrefs.DeleteKey("reviewopen");
		Vector3 position = WallPause.transform.position;
		position.z = -5.5f;
		WallPause.transform.position = position;
		review.SetActiveRecursively(false);
	}

	/// <summary>
	/// Does what reviewCancle does, but also sets the onereview pref, schedules the coin reward and
	/// opens the store page link.
	/// </summary>
	public virtual void reviewOk()
	{
		GameObject WallPause = GameObject.Find("wall_pause");
		((sound_effect)ClickSound.GetComponent(typeof(sound_effect))).Pangsound();
		PlayerPrefs.SetInt("onereview", 1);
		PlayerPrefs.DeleteKey("reviewopen");
		StartCoroutine("reviewOKcoin");
		Vector3 position = WallPause.transform.position;
		position.z = -5.5f;
		WallPause.transform.position = position;
		review.SetActiveRecursively(false);
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.DravoRa.AquaPang");
	}

	/// <summary>
	/// After one second, writes coincounter plus 2000 to the pref. It adds to the field copy, so
	/// 300 coins become 2300, and Update shows the new total on the next frame.
	/// </summary>
	public virtual IEnumerator reviewOKcoin()
	{
		yield return new WaitForSeconds(1f);
		PlayerPrefs.SetInt("Coincounter", coincounter + 2000);
	}
}
