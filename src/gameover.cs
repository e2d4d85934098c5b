/*
 * Runs the end of a game, keyed on the life count bo in the life component on main_B. When bo hits
 * 0, it speeds time to 1.3, shows the game-over banner and schedules the menu, the new-record
 * effects and the cleanup with Invoke. spawnend sets bo to -1, which stops both the spawning loop
 * and the game-over branch. It also sets backN so that Escape returns to the menu. The new-record
 * effects fire only when the newscore saved by life equals a hiscore above 0.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class gameover : MonoBehaviour
{
	public GameObject prefab_B;
	public GameObject _gameover;
	public GameObject hiscore;
	public bool button;
	public GameObject _new;
	public ParticleEmitter _spark01;
	public ParticleEmitter _spark02;
	public ParticleEmitter _spark03;
	public gameover(){}
	public virtual IEnumerator Start ()
	{
		var dead = (life) GameObject.FindWithTag ("main_B").GetComponent (typeof(life));
		// Runs for as long as this object exists. Every 0.2 s it spawns a row of five prefab_B
		// copies at x -4 to 4, but only while bo is 0.
		for (var i = 0; true; i++) {

			var position_A = new Vector3 (-4, 0, 0);
			var position_B = new Vector3 (-2, 0, 0);
			var position_C = new Vector3 (0, 0, 0);
			var position_D = new Vector3 (2, 0, 0);
			var position_E = new Vector3 (4, 0, 0);

			yield return new WaitForSeconds (0.2f);

			if(dead.bo==0){
				Instantiate (prefab_B, position_A, Quaternion.identity);
				Instantiate (prefab_B, position_B, Quaternion.identity);
				Instantiate (prefab_B, position_C, Quaternion.identity);
				Instantiate (prefab_B, position_D, Quaternion.identity);
				Instantiate (prefab_B, position_E, Quaternion.identity);
			}
		}
	}
	public virtual void Update ()
	{
		var mainS = (main_B) GameObject.Find ("main_B").GetComponent (typeof(main_B));
		var lifeS = (life) GameObject.Find ("main_B").GetComponent (typeof(life));
		if (lifeS.bo == 0) {
			mainS.button=false;
			Time.timeScale= 1.3f;
		}
		// This branch runs once, because button is then cleared. The delays set the order: menu at
		// 4 s, new-record check at 4.5 s, and sparks at 5, 5.5 and 6 s.
		if (lifeS.bo == 0 && button== true) {
			_gameover.SetActiveRecursively(true);
			Invoke("menucreate",4.0f);
			Invoke("new_effect",4.5f);
			Invoke ("spark01",5f);
			Invoke ("spark02",5.5f);
			Invoke ("spark03",6f);
			button=false;
		}
		// While button is false, spawnend and gameoverdel are scheduled again every frame. This
		// stops once menucreate sets button back to true.
		if (!button) {
			Invoke ("spawnend",1.7f);
			Invoke ("gameoverdel",3.5f);
		}
	}
	public virtual void spawnend ()
	{
		var mainS = (main_B) GameObject.FindWithTag ("main_B").GetComponent (typeof(main_B));
		var lifeS = (life) GameObject.FindWithTag ("main_B").GetComponent (typeof(life));
		// A value of -1 takes the game out of the bo == 0 state that every check in this class
		// looks for.
		lifeS.bo = -1; 
		button_callback.backN = 1;
		mainS.button = true;
		mainS._timeScale = 1.0f;
	}
	public virtual void gameoverdel ()
	{
		_gameover.SetActiveRecursively (false);
	}
	public virtual void menucreate ()
	{
		hiscore.SetActiveRecursively (true);
		button = true;

	}
	public virtual void new_effect ()
	{
		var fireworkS = (sound_effect) GameObject.Find ("sound_firework").GetComponent (typeof(sound_effect));
		var cheersS = (sound_effect) GameObject.Find ("sound_cheers").GetComponent (typeof(sound_effect));
		// life saves hiscore when the score ties the old record, so a tie also counts here.
		if (PlayerPrefs.GetInt ("newscore") == PlayerPrefs.GetInt ("hiscore") && PlayerPrefs.GetInt ("hiscore") > 0) {
			_new.SetActiveRecursively (true);
			fireworkS.Pangsound ();
			cheersS.Pangsound();
			// Only sets a "reviewopen" flag and only while "onereview" is absent. The hiscore test
			// repeats the outer one.
			if (!PlayerPrefs.HasKey ("onereview") && PlayerPrefs.GetInt ("hiscore")>0) {
				PlayerPrefs.SetString("reviewopen","reviewopen");
			}
		}
	}
	public virtual void spark01 ()
	{
		if (PlayerPrefs.GetInt ("newscore") == PlayerPrefs.GetInt ("hiscore") && PlayerPrefs.GetInt ("hiscore") > 0) {
			Instantiate (_spark01);
		}
	}
	public virtual void spark02 ()
	{
		if (PlayerPrefs.GetInt ("newscore") == PlayerPrefs.GetInt ("hiscore") && PlayerPrefs.GetInt ("hiscore") > 0) {
			Instantiate (_spark02);
		}
	}
	public virtual void spark03 ()
	{
		if (PlayerPrefs.GetInt ("newscore") == PlayerPrefs.GetInt ("hiscore") && PlayerPrefs.GetInt ("hiscore") > 0) {
			Instantiate (_spark03);
		}
	}
}
