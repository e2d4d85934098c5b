/*
 * Runs a timed round from pooled objects. SpawnBubble fills two pools with inactive copies of
 * prefab_B and prefab_R. Sapwan runs up to 59 passes: each pass activates pooled objects at free
 * random SpawnPosition slots, waits, then deactivates everything tagged pang_B, pang_R or
 * pang_B_G. prefab_B_C and prefab_R_C drop by one per pass, so each pass can show more objects.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class spawn_timeattack : MonoBehaviour {
	public GameObject prefab_B;
	public GameObject[] prefab_B_All;
	public GameObject prefab_R;
	public GameObject[] prefab_R_All;
	public GameObject soapbubble;
	public GameObject[] SpawnPosition;
	public int prefab_B_C = 29;
	public int prefab_R_C = 3;
	
	public virtual void Start ()
	{
		// These sizes set the pool, and with it the loop limits in Sapwan.
		prefab_B_All = new GameObject[20];
		prefab_R_All = new GameObject[3];
		StartCoroutine( "Sapwan" );
		StartCoroutine( "SpawnBubble" );
	}
	
	public virtual void Update ()
	{
	}
	
	public virtual IEnumerator Sapwan () {
		main_B speed_F = (main_B)GameObject.Find( "main_B" ).GetComponent( typeof(main_B) );
		life deadpang = (life)GameObject.Find( "main_B" ).GetComponent( typeof(life) );
		int i, j;
		
		for( i = 0; i < 60 - 1; i++)
		{
			// The timer is checked only at the start of a pass, so after myTimer reaches zero the
			// round ends within one pass of about 1.7 seconds.
			if(speed_F.myTimer == 0)
			{
				deadpang.bo = 0;
				break;
			}
			yield return new WaitForSeconds(0.5f);
			
			// The limit is the pool length minus prefab_B_C. With the defaults of 20 and 29 it
			// starts at -9, so nothing shows until pass 10, when the count is 19 and the limit is
			// 1.
			for( j = 0; j < prefab_B_All.Length - prefab_B_C; j++)
			{
				// An integer Random.Range(0,30) yields 0 to 29, so SpawnPosition needs at least 30
				// entries.
				int positionN = Random.Range(0,30);
				// A slot that is already active is skipped, so a pass may show fewer objects than
				// its limit.
				if( !SpawnPosition[positionN].active )
				{
					prefab_B_All[j].SetActiveRecursively(true);
					SpawnPosition[positionN].SetActiveRecursively(true);
					prefab_B_All[j].transform.position = SpawnPosition[positionN].transform.position;
				}
			}
			
			if(i > 10)
			{
				// With the defaults of 3 and 3, the limit is 0 at pass 11 and 1 at pass 12, so R
				// objects first appear on pass 12.
				for( j = 0; j < prefab_R_All.Length - prefab_R_C; j++)
				{
					int positionN = Random.Range(0,30);
					
					if( !SpawnPosition[positionN].active )
					{
						prefab_R_All[j].SetActiveRecursively(true);
						SpawnPosition[positionN].SetActiveRecursively(true);
						prefab_R_All[j].transform.position = SpawnPosition[positionN].transform.position;
					}
				}
				
				if(prefab_R_C > 0)
				{
					prefab_R_C--;
				}
			}
			
			if(prefab_B_C > 0)
			{
				prefab_B_C--;
			}
			
			yield return new WaitForSeconds(1.2f);
			
			
			GameObject[] pang_B_Deads = GameObject.FindGameObjectsWithTag("pang_B");
			foreach ( GameObject dA in pang_B_Deads)
			{
				dA.SetActiveRecursively(false);
			}
			
			GameObject[] pang_R_Deads = GameObject.FindGameObjectsWithTag("pang_R");
			foreach ( GameObject dA in pang_R_Deads)
			{
				dA.SetActiveRecursively(false);
			}
			
			GameObject[] pang_B_G_Deads = GameObject.FindGameObjectsWithTag("pang_B_G");
			foreach ( GameObject dB in pang_B_G_Deads)
			{
				dB.SetActiveRecursively(false);
			}
			
		}
	}
	
	public virtual void SpawnBubble ()
	{
		int i = 0;
		Vector3 position = Vector3.zero;
		for(i = 0; i < prefab_B_All.Length; i++)
		{
			position = new Vector3(0,0,0);
			this.prefab_B_All[i] = (GameObject)Instantiate( this.prefab_B, position, Quaternion.identity );
			this.prefab_B_All[i].SetActiveRecursively(false);
		}
		for(i = 0; i < prefab_R_All.Length; i++)
		{
			this.prefab_R_All[i] = (GameObject)Instantiate( this.prefab_R, position, Quaternion.identity );
			this.prefab_R_All[i].SetActiveRecursively(false);
		}
	}
	
	public virtual void Main ()
	{
	}
}
