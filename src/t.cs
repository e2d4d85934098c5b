/*
 * Every frame, writes the integer stored under the PlayerPrefs key hiscore into scoreT, showing 0
 * when the key is unset.
 */
using UnityEngine;

[System.Serializable]
public class t : MonoBehaviour {
	public TextMesh scoreT;
	
	public virtual void Update ()
	{
		int hiscore = PlayerPrefs.GetInt( "hiscore" );
		scoreT.text = string.Empty + hiscore;
	}
	
	
	public virtual void Main ()
	{
	}
}
