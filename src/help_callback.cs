/*
 * Handles the help screen buttons. Closing help after the first view marks it as seen and starts
 * the game. Later it returns to the menu scene. Page buttons swap the texture shown on helpRender.
 */
using UnityEngine;

[System.Serializable]
public class help_callback : MonoBehaviour
{
	public GameObject ClickSound;
	public GameObject helpRender;
	public Texture[] textures;
	private string Language;
	public help_callback(){}
	public virtual void Helpclose ()
	{
		((sound_effect) ClickSound.GetComponent (typeof(sound_effect))).Pangsound ();
		// Without a "Help" key this is the first-run help opened from Start, so it goes straight
		// to game scene 2.
		if (!PlayerPrefs.HasKey ("Help")) {
			PlayerPrefs.SetString ("Help", "help");
			Application.LoadLevel(2);
		} else if (PlayerPrefs.HasKey ("Help")) {
			Application.LoadLevel(1);
		}
	}
	public virtual void Helpload01 ()
	{
		((sound_effect) ClickSound.GetComponent (typeof(sound_effect))).Pangsound ();
		helpRender.renderer.material.mainTexture = textures[0];

	}
	public virtual void Helpload02 ()
	{
		// Page two uses texture 1 for Korean and texture 2 for other languages, so textures needs
		// at least three entries.
		Language =	Application.systemLanguage.ToString();
		((sound_effect) ClickSound.GetComponent (typeof(sound_effect))).Pangsound ();
		if (Language == "Korean") {
			helpRender.renderer.material.mainTexture = textures[1];
		} else if (Language != "Korean") {
			helpRender.renderer.material.mainTexture = textures[2];
		}
	}
}
