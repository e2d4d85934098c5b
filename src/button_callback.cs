/*
 * Runs the main menu. Start writes default item and coin counts the first time the game runs, and
 * the menu buttons open the help, store or high-score panels over a wall. Escape opens a quit
 * dialog whose texture and button depend on the system language. The static backN is shared with
 * hiscore_callback and gameover: while it is 1, Escape reloads scene 1 instead of opening the
 * dialog.
 */
using UnityEngine;
[System.Serializable]
public class button_callback : MonoBehaviour
{
	public GameObject hiscore;
	public GameObject gameEscape;
	public Texture[] textures;
	public GameObject[] EscapeButton;
	private string Language;
	public bool EscapeFlag;
	public bool EscapeClose;
	public GameObject help;
	public GameObject store;
	public GameObject wall;
	public GameObject ClickSound;
	public long score;
	[System.NonSerialized]
	public static int backN;
	public button_callback(){}
	[System.NonSerialized]
	public static int sound_C=1;

	public virtual void Awake ()
	{
		// Keeps the current resolution but switches to full screen. A sleep timeout of 0 stops the
		// screen from dimming.
		Screen.SetResolution (Screen.width, Screen.height, true);
		Screen.sleepTimeout = 0;
	}
	public virtual void Start ()
	{
		// Each key gets its default only when it is missing, so stored counts survive a restart.
		// counter.Start seeds the same keys.
		if (!PlayerPrefs.HasKey ("SlowItem")) {
			PlayerPrefs.SetInt ("SlowItem",3);
		}
		if (!PlayerPrefs.HasKey ("StarItem")) {
			PlayerPrefs.SetInt ("StarItem", 3);
		}
		if (!PlayerPrefs.HasKey ("FishItem")) {
			PlayerPrefs.SetInt ("FishItem", 3);
		}
		if (!PlayerPrefs.HasKey ("Coincounter")) {
			PlayerPrefs.SetInt ("Coincounter", 0);
		}
		Language =	Application.systemLanguage.ToString();
		backN = 0;
	}
	public virtual void Update ()
	{
		// The dialog opens only when it is not already shown, no panel has cleared EscapeClose,
		// and backN is 0. Setting EscapeFlag to false keeps the else branch from closing the
		// dialog in the same frame; the next Escape closes it.
		if (Input.GetKeyUp (KeyCode.Escape) && EscapeFlag == true && EscapeClose == true && backN == 0) {
			wall.SetActiveRecursively(true);
			gameEscape.SetActiveRecursively(true);
			// Texture 0 and button 0 are for Korean, and index 1 is for every other language, so
			// both arrays need at least two entries.
			if (Language == "Korean") {
				gameEscape.renderer.material.mainTexture = textures[0];
				EscapeButton[0].SetActiveRecursively(true);
				EscapeButton[1].SetActiveRecursively(false);
			} else if (Language != "Korean") {
				gameEscape.renderer.material.mainTexture = textures[1];
				EscapeButton[0].SetActiveRecursively(false);
				EscapeButton[1].SetActiveRecursively(true);
			}
			EscapeFlag = false;
		} else if (Input.GetKeyUp (KeyCode.Escape) && EscapeFlag == false) {
			EscapeCancle();
		}
		// This check is separate from the ones above, so Escape from a panel always returns to
		// scene 1.
		if (Input.GetKeyUp (KeyCode.Escape) && backN == 1) {
			Application.LoadLevel(1);
		}
	}
	public virtual void EscapeOk ()
	{
		System.Diagnostics.Process.GetCurrentProcess().Kill();
	}
	public virtual void EscapeCancle ()
	{
		wall.SetActiveRecursively(false);
		gameEscape.SetActiveRecursively(false);
		EscapeFlag = true;
	}
	public virtual void StartButton ()
	{
		((sound_effect) ClickSound.GetComponent (typeof(sound_effect))).Pangsound ();
		// The help panel is shown before the first game. Once the "Help" key exists, the game
		// scene 2 loads directly.
		if (!PlayerPrefs.HasKey ("Help")) {
			help.SetActiveRecursively(true);
			wall.SetActiveRecursively(true);
		} else if (PlayerPrefs.HasKey ("Help")) {
			Application.LoadLevel(2);
		}
	}
	public virtual void ScoreButton ()
	{
		((sound_effect) ClickSound.GetComponent (typeof(sound_effect))).Pangsound ();
		hiscore.SetActiveRecursively(true);
		wall.SetActiveRecursively(true);
		EscapeClose = false;
		backN = 1;
	}
	public virtual void StoreButton ()
	{
		((sound_effect) ClickSound.GetComponent (typeof(sound_effect))).Pangsound ();
		store.SetActiveRecursively (true);
		wall.SetActiveRecursively (true);
		EscapeClose = false;
		backN = 1;
	}
	public virtual void HelpButton ()
	{
		((sound_effect) ClickSound.GetComponent (typeof(sound_effect))).Pangsound ();
		help.SetActiveRecursively(true);
		wall.SetActiveRecursively(true);
		EscapeClose = false;
		backN = 1;
		// Opening help from the menu also marks it as seen, so later starts skip it.
		if (!PlayerPrefs.HasKey("Help")) {
			PlayerPrefs.SetString ("Help","help");
		}
	}
}
