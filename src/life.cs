/*
 * Keeps the player's life count bo, from 3 down to 0, and shows one energyfish icon per life.
 * life_S takes a life. On the last one it saves the score and high score, adds this run's coins to
 * the stored total and shows the pause wall. life_F gives back a life, or adds 200 points when
 * lives are full.
 */
using UnityEngine;

[System.Serializable]
public class life : MonoBehaviour
{
	public int bo;
	public GameObject[] energyfish;
	public GameObject wall_pause;
	private int _coinCounter;
	public life()
	{
		bo=3;
	}
	public virtual void life_S ()
	{
		var counterS = (counter) GameObject.Find ("score").GetComponent (typeof(counter));
		var mainS = (main_B) GameObject.Find ("main_B").GetComponent (typeof(main_B));
		// Losing from 3 hides icon 0 and from 2 hides icon 1, so energyfish needs three entries.
		// At 0, or at -1 after game over, nothing happens.
		switch (bo) {
			case 3:
				bo--;
				energyfish[0].SetActiveRecursively(false);
			break;
			case 2:
				bo--;
				energyfish[1].SetActiveRecursively(false);
			break;
			case 1:
				bo--;
				energyfish[2].SetActiveRecursively(false);
				// newscore is always written. hiscore is rewritten when the key is missing or on a
				// tie, which gameover then treats as a new record.
				PlayerPrefs.SetInt ("newscore",counterS.ay);
				if (!PlayerPrefs.HasKey ("hiscore")) {
					PlayerPrefs.SetInt ("hiscore",counterS.ay);
				} else if (counterS.ay >= PlayerPrefs.GetInt ("hiscore")) {
					PlayerPrefs.SetInt ("hiscore",counterS.ay);
				}
				_coinCounter = PlayerPrefs.GetInt("Coincounter");
				// For example, a stored total of 10 plus 4 coins from this run saves 14.
				PlayerPrefs.SetInt("Coincounter",_coinCounter + counterS.coincounter);
				wall_pause.SetActiveRecursively(true);
				mainS._timeScale = 1.0f;
				mainS.button = true;
				main_B.pangtime = false;
			break;
		}
	}
	public virtual void life_F ()
	{
		var counterS = (counter) GameObject.Find ("score").GetComponent (typeof(counter));
		switch (bo) {
			// At full life the fish is worth 200 points. Otherwise one life comes back and the
			// icon hidden for it is shown again, so bo 2 becomes 3 with icon 0 shown.
			case 3:
				counterS.ay = counterS.ay + 200;
			break;
			case 2:
				bo++;
				energyfish[0].SetActiveRecursively(true);
			break;
			case 1:
				bo++;
				energyfish[1].SetActiveRecursively(true);
			break;
		}
	}
}
