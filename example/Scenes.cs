// The host's scene table, in place of the Unity scenes and prefabs that are not here: each builder
// makes in code the objects, names, tags, prefabs and Inspector values that the scripts look up,
// with blank placeholder textures and clips named after what they stand for.
using System.Linq;
using UnityEngine;

public static class Scenes
{
	/// <summary>0 title, 1 menu, 2 game, 3 the game with the time-attack spawner.</summary>
	public static void Build(int n)
	{
		// Any n other than 0 or 1 builds the game; only 3 adds the time-attack spawner and its
		// 60-second timer.
		if (n == 0) Title();
		else if (n == 1) Menu();
		else Game(n == 3);
	}

	static GameObject Obj(string name, float x, float y, float z, GameObject parent = null, string texture = null, string tag = null)
	{
		var go = new GameObject(name, parent);
		// Set after parenting, so x, y and z are world coordinates even for a child, and the
		// transform keeps them as an offset from the parent.
		go.transform.position = new Vector3(x, y, z);
		// Only a textured object gets a Renderer, so renderer is null on the others.
		if (texture != null) go.AddComponent<Renderer>().material.mainTexture = new Texture(texture);
		if (tag != null) go.tag = tag;
		return go;
	}

	static GameObject Hide(GameObject go)
	{
		go.SetActiveRecursively(false);
		return go;
	}

	static GameObject Box(GameObject go, float width, float height)
	{
		go.AddComponent<Collider>().size = new Vector3(width, height, 1);
		return go;
	}

	static TextMesh Text(string name, float x, float y, float z, GameObject parent) =>
		Obj(name, x, y, z, parent).AddComponent<TextMesh>();

	static Texture[] Tex(params string[] names) => names.Select(n => new Texture(n)).ToArray();

	static GameObject Sound(string name)
	{
		var go = Obj(name, 0, 0, -10);
		go.AddComponent<sound_effect>().myclip = new AudioClip(name);
		return go;
	}

	static GameObject MainCamera(float x, float y)
	{
		var go = Obj("Main Camera", x, y, -10, tag: "MainCamera");
		go.AddComponent<UnityEngine.Camera>();
		return go;
	}

	static GameObject Music(string clip)
	{
		var go = Obj("sound_BG", 0, 0, -10);
		go.AddComponent<AudioSource>();
		go.AddComponent<sound_BG>().background = new AudioClip(clip);
		return go;
	}

	static void Title()
	{
		MainCamera(0, 0);
		Obj("title", 0, 0, 0, texture: "title").AddComponent<title>().textures = Tex("title");
		var end = Obj("end", 0, 3, 0);
		Obj("logo", 0, 12, -1, texture: "logo").AddComponent<temp>().end = end.transform;
	}

	static void Menu()
	{
		MainCamera(0, 0).AddComponent<camera_manger>();
		var click = Sound("ClickSound");
		var menu = Obj("menu", 0, 0, 0, texture: "menu");
		var b = menu.AddComponent<button_callback>();
		b.ClickSound = click;
		b.EscapeFlag = b.EscapeClose = true;
		// Lower z is nearer the camera at -10, so panels at -6 and their buttons at -7 lie in
		// front of this wall at -5.
		b.wall = Hide(Obj("wall", 0, 0, -5, texture: "wall"));
		b.gameEscape = Obj("gameEscape", 0, 0, -6, texture: "escape_kr");
		// Korean first, then English, in the same order as the two button sets below.
		b.textures = Tex("escape_kr", "escape_en");
		b.EscapeButton = new[] { Obj("escape_buttons_kr", 0, -2, -7, b.gameEscape, "escape_buttons_kr"),
			Obj("escape_buttons_en", 0, -2, -7, b.gameEscape, "escape_buttons_en") };
		// Hidden only after its buttons are parented, so their own active flags are cleared too.
		Hide(b.gameEscape);

		b.help = Obj("help", 0, 0, -6);
		var h = b.help.AddComponent<help_callback>();
		h.ClickSound = click;
		h.helpRender = Obj("helpRender", 0, 0, -6, b.help, "help1");
		h.textures = Tex("help1", "help2_kr", "help2_en");
		Hide(b.help);

		b.hiscore = Obj("hiscore", 0, 0, -6, texture: "hiscore");
		b.hiscore.AddComponent<hiscore_callback>().ClickSound = click;
		var best = Text("hiscore_text", 0, 1, -7, b.hiscore);
		best.gameObject.AddComponent<t>().scoreT = best;
		Hide(b.hiscore);

		b.store = Store(click);
		Obj("wall_pause", 0, 0, -5.5f, texture: "wall_pause");
		// The only boxed object of the menu scene, so it is all a Physics.Raycast there can hit.
		var sound = Box(Obj("sound", 4, -7, -1, texture: "sound_on", tag: "sound_manger"), 1, 1);
		sound.AddComponent<sound_manger>().textures = Tex("sound_on", "sound_off");
		Music("menu_music");
		Obj("datamanger", 0, 0, 0).AddComponent<datamanger>();
	}

	static readonly string[] Goods = { "BuyBear", "BuyCrab", "BuyPenguin", "BuyUfo", "BuySkin01", "BuySkin02", "BuySlow", "BuyStar", "BuyFish" };

	static GameObject Store(GameObject click)
	{
		var store = Obj("store", 0, 0, -7, texture: "store");
		var s = store.AddComponent<store_callback>();
		s.ClickSound = click;
		s.coinStore = Obj("coinStore", 0, 0, -10, store, "coinstore");
		s.addcoinbutton = Obj("addcoinbutton", -2, -2, -11, s.coinStore, "addcoin");
		s.adbutton = Obj("adbutton", 2, -2, -11, s.coinStore, "removeads");
		s.purchase = Hide(Obj("purchase", 0, 0, -14, texture: "purchase"));
		s.loadingC = Obj("loadingC", 0, 0, -14, texture: "loading");
		s.loadingC.AddComponent<loadingC>();
		Hide(s.loadingC);
		s.review = Obj("review", 0, 0, -10, store, "review_kr");
		s.textures = Tex("review_kr", "review_en");
		s.ReviewButton = new[] { Obj("review_buttons_kr", 0, -2, -11, s.review, "review_buttons_kr"),
			Obj("review_buttons_en", 0, -2, -11, s.review, "review_buttons_en") };
		s.StarCoin = Text("StarCoin", -3, 7, -8, store);
		s.SlowItem = Text("SlowItem", -1, 7, -8, store);
		s.StarItem = Text("StarItem", 1, 7, -8, store);
		s.FishItem = Text("FishItem", 3, 7, -8, store);
		// Three per row, left to right then downward, three units apart: BuyUfo (i = 4) sits at
		// (0, 1) and BuyFish (i = 8) at (3, -2).
		s.Button = Goods.Select((n, i) => Obj(n, -3 + i % 3 * 3, 4 - i / 3 * 3, -8, store, n).AddComponent<UIButton>()).ToArray();
		s.equiptext = new[] { Obj("equip_kr", 0, 0, -9, store, "equip_kr"), Obj("equip_en", 0, 0, -9, store, "equip_en") };
		s.equiptextSkin = new[] { Obj("equipskin_kr", 0, 0, -9, store, "equipskin_kr"), Obj("equipskin_en", 0, 0, -9, store, "equipskin_en") };
		// Thirteen descriptions per language, all at the same spot under the grid.
		s.descriptionKR = Enumerable.Range(0, 13).Select(i => Obj("description_kr_" + i, 0, -6, -8, store, "description_kr_" + i)).ToArray();
		s.descriptionEN = Enumerable.Range(0, 13).Select(i => Obj("description_en_" + i, 0, -6, -8, store, "description_en_" + i)).ToArray();
		s.itemSelect = Obj("itemSelect", 0, 0, -9, store, "select");
		// Hidden last, once every child exists, so the whole store starts hidden.
		return Hide(store);
	}

	/// <summary>A rising bubble prefab with its kind's script.</summary>
	static GameObject Bubble<T>(string tag, string texture) where T : Component, new()
	{
		// Made a prefab before its scripts are added, so they are never registered with the engine
		// and run only on copies.
		var go = Box(Obj(tag, 0, -1, 0, texture: texture, tag: tag).AsPrefab(), 1, 1);
		go.AddComponent<move>();
		go.AddComponent<T>();
		return go;
	}

	static ParticleEmitter Particles(string name)
	{
		var go = Obj(name, 0, 0, -1).AsPrefab();
		go.AddComponent<destroyEffect>();
		var p = go.AddComponent<ParticleEmitter>();
		p.localVelocity = new Vector3(0, 1.5f, 0);
		return p;
	}

	static GameObject Popup(string name, float x = 0, float y = 0)
	{
		var go = Obj(name, x, y, -4, texture: name).AsPrefab();
		go.AddComponent<effect>();
		return go;
	}

	static GameObject Character(string name, params string[] frames)
	{
		// Every character carries the bear tag, the penguin included.
		var go = Box(Obj(name, 0, 4, 0.3f, texture: frames[0], tag: "bear"), 1.5f, 1.5f);
		go.AddComponent<bearmove>();
		go.AddComponent<bear>().textures = Tex(frames);
		return Hide(go);
	}

	static void Game(bool timeAttack)
	{
		// Centred on (0.6, 7.5), where the pause wall, pause buttons and background are placed
		// too.
		MainCamera(0.6f, 7.5f).AddComponent<camera_manger>();
		var click = Sound("ClickSound");
		var main = Obj("main_B", 0, 0, 0, tag: "main_B");
		var m = main.AddComponent<main_B>();
		var l = main.AddComponent<life>();
		m.button = true;
		m.myTimer = timeAttack ? 60 : 0;
		// i runs from 1 to 3, giving fish at x = -3.5, -2.5 and -1.5.
		l.energyfish = Enumerable.Range(1, 3).Select(i => Obj("life" + i, -4.5f + i, 15.5f, -2, texture: "fish")).ToArray();
		// One pause wall, shared by life and play_gui.
		var wallPause = Hide(Obj("wall_pause", 0.6f, 7.5f, -5.5f, texture: "wall_pause"));
		l.wall_pause = wallPause;

		var c = Obj("score", 0, 0, 0).AddComponent<counter>();
		c.scoreT = Text("score_text", 3, 15.5f, -2, c.gameObject);
		c.StarCoin = Text("coin_text", 3, 14.5f, -2, c.gameObject);
		c.SlowItem = Text("slow_text", -3, -0.5f, -2, c.gameObject);
		c.StarItem = Text("star_text", 0, -0.5f, -2, c.gameObject);
		c.FishItem = Text("fish_text", 3, -0.5f, -2, c.gameObject);
		foreach (var n in new[] { "sound_touch", "sound_miss", "sound_star", "sound_combowave", "sound_pangTime", "sound_pirate", "sound_firework", "sound_cheers", "sound_siren" })
			Sound(n);
		Music("game_music");

		var g = Obj("gameover", 0, 0, 0).AddComponent<gameover>();
		g.button = true;
		g.prefab_B = Obj("shower", 0, 0, 0, texture: "blue").AsPrefab();
		g.prefab_B.AddComponent<move>();
		g._gameover = Hide(Obj("gameover_sign", 0.6f, 9, -6, texture: "gameover"));
		g.hiscore = Obj("hiscore", 0.6f, 7.5f, -6, texture: "hiscore");
		g.hiscore.AddComponent<hiscore_callback>().ClickSound = click;
		var last = Text("last_score", 0.6f, 8.5f, -7, g.hiscore);
		last.gameObject.AddComponent<s>().scoreT = last;
		var best = Text("best_score", 0.6f, 6.5f, -7, g.hiscore);
		best.gameObject.AddComponent<t>().scoreT = best;
		Hide(g.hiscore);
		g._new = Hide(Obj("new_record", 0.6f, 10, -7, texture: "new_record"));
		g._spark01 = Particles("spark01");
		g._spark02 = Particles("spark02");
		g._spark03 = Particles("spark03");

		var p = Obj("play_gui", 0, 0, 0).AddComponent<play_gui>();
		p.wall_pause = wallPause;
		p.replayquit_button = Hide(Obj("replayquit_button", 0.6f, 7.5f, -6, texture: "replayquit"));
		p.ClickSound = click;
		p.button = true;

		m.ComBoBar = Obj("combobar", 0.6f, 14.5f, -2, texture: "combobar").AddComponent<UIProgressBar>();
		m.pangtimeboard = Hide(Obj("pangtimeboard", 0.6f, 13, -2, texture: "pangtime"));
		m.bgObject = Obj("bgObject", 0.6f, 7.5f, 5, texture: "bg");
		m.textures = Tex("bg", "bg_skin1", "bg_skin2");
		// The penguin keeps its box and movement on this parent and its frames on a child, while
		// the other characters hold all of it on one object.
		var penguin = Box(Obj("Penguin_G", 0, 4, 0.3f, tag: "bear"), 1.5f, 1.5f);
		penguin.AddComponent<bearmove>();
		var sprite = Obj("penguin", 0, 4, 0.3f, penguin, "penguin1").AddComponent<bear>();
		sprite.textures = Tex("penguin1", "penguin2", "penguin3");
		sprite.penguin = true;
		// Same order as BuyBear, BuyCrab, BuyPenguin and BuyUfo in the store.
		m.CharacterA = new[] { Character("bear", "bear1", "bear2", "bear3"), Character("crab", "crab1", "crab2", "crab3"),
			Hide(penguin), Character("ufo", "ufo1", "ufo2", "ufo3") };
		Box(Obj("wall", 0.6f, 17.5f, 0, tag: "wall"), 40, 1);
		m.soapbubble_BG = Obj("soapbubble_BG", 0.6f, 0, 4).AddComponent<ParticleEmitter>();
		m.soapbubble_BG.localVelocity = new Vector3(0, 2, 0);

		// Made before the blue bubble so that the bubble and main_B hold the same miss popup.
		var miss = Popup("miss", 0.6f, 10);
		m.prefab_B = Bubble<pang_B>("pang_B", "blue");
		m.prefab_B.GetComponent<pang_B>().miss = miss;
		m.prefab_B.AddComponent<pang_B_Ch>();
		m.prefab_B.AddComponent<pingpong>();
		m.prefab_R = Bubble<pang_R>("pang_R", "red");
		var coin = Bubble<pang_S>("pang_S", "coin");
		var slow = Bubble<pang_T>("pang_T", "slow");
		var power = Bubble<pang_P>("pang_P", "power");
		var jelly = Bubble<pang_J>("pang_J", "jelly");
		var octopus = Bubble<pang_O>("pang_O", "octopus");
		var prize = Bubble<pang_Q>("pang_Q", "prize");
		// Parenting to the prize prefab makes this part of that prefab, copied with every prize.
		Obj("pang_Q_N", 0, -1, -0.1f, prize, "prize_bands", "pang_Q_N").AddComponent<pang_Q_N>();
		var star = Box(Obj("pang_E", 0, -1, 0, texture: "star", tag: "pang_E").AsPrefab(), 1, 1);
		star.AddComponent<E_move>();
		var e = star.AddComponent<pang_E>();
		e.textures = Tex("star", "badstar");
		// Points the renderer at the array's own first texture rather than the separate one Obj
		// made.
		star.renderer.material.mainTexture = e.textures[0];
		var pirate = Bubble<pang_pirate>("pirate", "pirate1");
		pirate.GetComponent<pang_pirate>().textures = Tex("pirate1", "pirate2");

		m.soapbubble = Particles("soapbubble");
		m.soapbubble_R = Particles("soapbubble_R");
		m.fire = Particles("fire");
		m.spark = Particles("spark");
		m.ten = Popup("ten");
		m.fifth = Popup("fifth");
		m.hundred = Popup("hundred");
		m.hundredfifth = Popup("hundredfifth");
		m.twohundred = Popup("twohundred");
		m.boom = Popup("boom");
		m.bonus = Popup("bonus");
		m.miss = miss;
		m.slow = Popup("slow");
		m.combo = Popup("combo");
		m.ComboEffect = Popup("ComboEffect");
		m.ink = Obj("ink", 0.6f, 7.5f, -3, texture: "ink").AsPrefab();
		m.ink.AddComponent<ink>();
		m.shark = Obj("shark", -8, 5, -0.5f, texture: "shark_go", tag: "shark").AsPrefab();
		m.shark.AddComponent<shark>().textures = Tex("shark_go", "shark_back");
		m.shark.AddComponent<sharkmove>();
		var trail = Obj("trail", 0, 0, -0.4f, texture: "trail").AsPrefab();
		trail.AddComponent<destroyEffect>();
		// Parented to the shark prefab, so it is copied with every shark, one unit to the left of
		// its x of -8.
		Obj("shark_spawn_R", -9, 5, -0.5f, m.shark, tag: "shark_spawn_R").AddComponent<shark_spawn_R>().prefab_S_R = trail;

		Obj("spawn_E", 0, 0, 0).AddComponent<spawn_E>().prefab_E = star;
		Obj("spawn_J", 0, 0, 0).AddComponent<spawn_J>().prefab_J = jelly;
		Obj("spawn_O", 0, 0, 0).AddComponent<spawn_O>().prefab_O = octopus;
		Obj("spawn_P", 0, 0, 0).AddComponent<spawn_P>().prefab_T = power;
		Obj("spawn_Q", 0, 0, 0).AddComponent<spawn_Q>().prefab_Q = prize;
		Obj("spawn_S", 0, 0, 0).AddComponent<spawn_S>().prefab_S = coin;
		Obj("spawn_T", 0, 0, 0).AddComponent<spawn_T>().prefab_T = slow;
		Obj("spawn_pirate", 0, 0, 0).AddComponent<spawn_pirate>().prefab_T = pirate;
		// Everything below exists only in time attack.
		if (!timeAttack) return;

		var ta = Obj("spawn_timeattack", 0, 0, 0).AddComponent<spawn_timeattack>();
		// A second blue and red prefab with only a box, texture and tag, without the moving
		// scripts of main_B's prefabs.
		ta.prefab_B = Box(Obj("pang_B", 0, 0, 0, texture: "blue", tag: "pang_B").AsPrefab(), 1, 1);
		ta.prefab_R = Box(Obj("pang_R", 0, 0, 0, texture: "red", tag: "pang_R").AsPrefab(), 1, 1);
		ta.soapbubble = m.soapbubble.gameObject;
		// Thirty hidden markers in five columns and six rows: x = -3.4 + (i % 5) * 2, y = 1.5 + (i
		// / 5) * 2.4, so marker 7 is at (0.6, 3.9) and marker 29 at (4.6, 13.5).
		ta.SpawnPosition = Enumerable.Range(0, 30)
			.Select(i => Hide(Obj("marker" + i, -3.4f + i % 5 * 2, 1.5f + i / 5 * 2.4f, 0.5f, texture: "marker", tag: "pang_B_G"))).ToArray();
	}
}
