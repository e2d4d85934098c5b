/*
 * Runs the pause flow. Escape alternates between Pause and Replay while bo on main_B's life
 * component is above zero, and the button field records which one comes next: true while running,
 * false while paused. Pause freezes time, shows wall_pause and replayquit_button, mutes the music
 * on sound_BG and clears main_B's button flag. Replay hides those objects, unmutes and sets both
 * flags true. Quit also restores timeScale, clears main_B.pangtime and loads scene 1.
 */
using UnityEngine;

[System.Serializable]
public class play_gui : MonoBehaviour {
	public GameObject wall_pause;
	public GameObject replayquit_button;
	public bool button;
	public GameObject ClickSound;
	
	public virtual void Update ()
	{
		life deadpang = (life)GameObject.Find( "main_B" ).GetComponent( typeof(life) );
		// When button is true the game is running, so Escape pauses; when it is false the game is
		// paused, so Escape resumes.
		if( Input.GetKeyUp( KeyCode.Escape ) && button && deadpang.bo > 0 ) Pause();
		else if( Input.GetKeyUp( KeyCode.Escape ) && !button && deadpang.bo > 0 ) Replay();
	}
	
	public virtual void Pause ()
	{
		AudioSource sound_music = (AudioSource)GameObject.Find( "sound_BG" ).GetComponent( typeof(AudioSource) );
		main_B button_stop = (main_B)GameObject.Find( "main_B" ).GetComponent( typeof(main_B) );
		
		ClickSound.GetComponent<sound_effect>().Pangsound();
		
		button_stop.button = false;
		// A timeScale of 0 stops movement based on deltaTime and stalls spawner coroutines that
		// wait with WaitForSeconds.
		Time.timeScale = 0;
		
		wall_pause.SetActiveRecursively( true );
		replayquit_button.SetActiveRecursively( true );
		
		sound_music.audio.mute = true;
		button = false;
	}
	
	public virtual void Quit ()
	{
		AudioSource sound_music = (AudioSource)GameObject.Find( "sound_BG" ).GetComponent( typeof(AudioSource) );
		main_B button_stop = (main_B)GameObject.Find( "main_B" ).GetComponent( typeof(main_B) );
		
		ClickSound.GetComponent<sound_effect>().Pangsound();
		
		sound_music.audio.mute = false;
		button = true;
		// pangtime is static on main_B, so it survives the scene load unless it is cleared here.
		main_B.pangtime = false;
		Time.timeScale = 1;
		button_stop.button = true;
		wall_pause.SetActiveRecursively( false );
		replayquit_button.SetActiveRecursively( false );
		// timeScale is global, which is why it is set back to 1 before scene 1 loads; otherwise
		// the new scene would start frozen.
		Application.LoadLevel( 1 );
	}
	
	public virtual void Replay ()
	{
		AudioSource sound_music = (AudioSource)GameObject.Find( "sound_BG" ).GetComponent( typeof(AudioSource) );
		main_B button_stop = (main_B)GameObject.Find( "main_B" ).GetComponent( typeof(main_B) );
		
		ClickSound.GetComponent<sound_effect>().Pangsound();
		
		button_stop.button = true;
		sound_music.audio.mute = false;
		button = true;
		wall_pause.SetActiveRecursively( false );
		replayquit_button.SetActiveRecursively( false );
	}
	
	/// <summary>
	/// Unity calls this when the application's pause state changes. It acts only while button is
	/// true and bo is above zero, so a second call while already paused does nothing.
	/// </summary>
	public virtual void OnApplicationPause ()
	{
		main_B button_stop = (main_B)GameObject.Find( "main_B" ).GetComponent( typeof(main_B) );
		AudioSource sound_music = (AudioSource)GameObject.Find( "sound_BG" ).GetComponent( typeof(AudioSource) );
		life deadpang = (life)GameObject.Find( "main_B" ).GetComponent( typeof(life) );
		if( deadpang.bo > 0 && button )
		{
			button_stop.button = false;
			Time.timeScale = 0;
			wall_pause.SetActiveRecursively( true );
			replayquit_button.SetActiveRecursively( true );
			sound_music.audio.mute = true;
			button = false;
		}
	}
	
	
	public virtual void Main ()
	{
	}
}
