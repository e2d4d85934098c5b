/*
 * Every frame, writes the integer stored under the PlayerPrefs key newscore into scoreT, showing 0
 * when the key is unset.
 */
using UnityEngine;

[System.Serializable]
public class s : MonoBehaviour {
	public TextMesh scoreT;
	
	public virtual void Update ()
	{
		int myscore = PlayerPrefs.GetInt( "newscore" );
		scoreT.text = string.Empty + myscore;
	}
	
	
	public virtual void Main ()
	{
	}
}
