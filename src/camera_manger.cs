/*
 * Picks the orthographic camera size from the screen's aspect ratio when the scene starts. Each
 * frame it turns all audio on or off from the static sound_manger.sound_C flag.
 */
using UnityEngine;

[System.Serializable]
public class camera_manger : MonoBehaviour
{
	private int height;
	private int width;
	private int screenHeight;
	private int screenWidth;
	private int height16;
	private int width10;
	public camera_manger(){}
	public virtual void Start ()
	{ 
		// Integer division is used, so near matches also count. A 1080x1920 screen gives 120 for
		// both values and a size of 9.8. An 800x1280 screen fails the first test, gives 80 and 80
		// on the second, and gets a size of 8.7.
		height = Screen.height / 16;
		width = Screen.width / 9;
		height16 = Screen.height / 16;
		width10 = Screen.width / 10;
		screenHeight = Screen.height;
		screenWidth = Screen.width;

		if (height == width) {
			Camera.main.orthographicSize = 9.8f;
		} else if (height16 == width10){
			Camera.main.orthographicSize = 8.7f;
		}  else if (screenHeight == 800 && screenWidth ==480){
			Camera.main.orthographicSize = 9.1f;
		}else {
			Camera.main.orthographicSize = 8.58f;
		}

	}
	public virtual void Update ()
	{
		// Values other than 0 or 1 leave the volume as it is.
		if(sound_manger.sound_C == 0){
			AudioListener.volume = 0;
			}
		else if(sound_manger.sound_C == 1){
			AudioListener.volume = 1;
		}
	}
}
