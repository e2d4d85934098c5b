/*
 * Joins the numbers in _data into a comma-separated string, stores it under "Data" in PlayerPrefs,
 * then reads it back and turns it into integers.
 */
using UnityEngine;

[System.Serializable]
public class datamanger : MonoBehaviour
{
	public UnityScript.Lang.Array _data;
	public datamanger()
	{
		_data = new UnityScript.Lang.Array(new object[]{0, 1, 2, 3, 4});
	}
	public virtual void Start ()
	{
		// With the default data the stored string is "0,1,2,3,4". The comma is left off after the
		// last item.
		var gameString = "";

		for(var i = 0; i<_data.length; i++){
			gameString+=_data[i];
			if( i < _data.length - 1){
				gameString+=",";
			}
		}
		PlayerPrefs.SetString("Data",gameString);
		
		// Load depends on Start having written "Data" first. A missing or non-numeric entry would
		// make the conversion throw.
		Load();
	}
	public virtual void Load ()
	{
		var stringDatas = PlayerPrefs.GetString("Data").Split(',');

		var nums = new int[stringDatas.Length];
		for(var i=0; i<stringDatas.Length; i++){
			nums[i] = System.Convert.ToInt32(stringDatas[i]);
		}
	}
}
