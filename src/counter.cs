/*
 * Shows the current score, the coins gathered in this run and the three item counts on text
 * meshes. Item counts are read back from PlayerPrefs every frame, so changes elsewhere appear
 * right away.
 */
using UnityEngine;

[System.Serializable]
public class counter : MonoBehaviour
{
	public int ay;
	/// <summary>
	/// Gives another name for ay, the same field that life reads and adds to.
	/// </summary>
	public int score { get { return ay; } set { ay = value; } }
	public int coincounter;
	public int _SlowItem;
	public int _StarItem;
	public int _FishItem;
	public TextMesh scoreT;
	public TextMesh StarCoin;
	public TextMesh SlowItem;
	public TextMesh StarItem;
	public TextMesh FishItem;
	public counter(){}
	public virtual void Start ()
	{
		// Writes the same defaults as button_callback.Start, so the keys exist whichever scene
		// loads first.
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
	}
	public virtual void Update ()
	{
		_SlowItem = PlayerPrefs.GetInt ("SlowItem");
		_StarItem = PlayerPrefs.GetInt ("StarItem");
		_FishItem = PlayerPrefs.GetInt ("FishItem");


		scoreT.text = ""+ay;
		// coincounter counts only the coins gathered in this run. life adds it to the stored
		// "Coincounter" total when the last life is lost.
		StarCoin.text = ""+coincounter;
		SlowItem.text = ""+_SlowItem;
		StarItem.text = ""+_StarItem;
		FishItem.text = ""+_FishItem;
	}
}
