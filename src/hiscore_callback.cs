/*
 * Handles the high-score panel: one button plays the click sound and loads the game scene, the
 * other loads the menu. Escape also returns to the menu while backN is 1.
 */
using UnityEngine;

[System.Serializable]
public class hiscore_callback : MonoBehaviour
{
	public GameObject ClickSound;
	public hiscore_callback(){}
	public virtual void StartButton ()
	{
		((sound_effect) ClickSound.GetComponent (typeof(sound_effect))).Pangsound ();
		Application.LoadLevel( 2);
	}
	public virtual void MainButton ()
	{
		((sound_effect) ClickSound.GetComponent (typeof(sound_effect))).Pangsound ();
		Application.LoadLevel(1);
	}
	public virtual void Update ()
	{
		// backN is set to 1 by the menu panels and by gameover.spawnend, and is reset to 0 in
		// button_callback.Start.
		if (Input.GetKeyUp (KeyCode.Escape) && button_callback.backN == 1) {
			Application.LoadLevel(1);
		}
	}
}
