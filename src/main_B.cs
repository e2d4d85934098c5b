/*
 * Runs one bubble-popping round. A coroutine begun in Start spawns bubble prefabs on a timer, and
 * Update turns each held touch into a raycast whose hit tag decides score, coin, combo and penalty
 * effects. Counted hits feed a combo streak that fills a progress bar. When the bar reads exactly
 * 1, a bonus phase (pangtime) clears the field, speeds up the emitters and pauses spawning for six
 * scaled seconds. Helpers started by name from Update every frame ramp Time.timeScale, drain the
 * bar and spend stored slow, fish and star items through PlayerPrefs. Score and coins live on the
 * counter component of the object named score.
 */
using UnityEngine;
using System.Collections;

public class main_B : MonoBehaviour {

	public GameObject prefab_B;
	public GameObject prefab_R;
	/// <summary>
	/// Burst effect for harmless bubbles; its localVelocity y is set to 5 when the bonus phase
	/// opens and back to 1.5 when it ends.
	/// </summary>
	public ParticleEmitter soapbubble;
	public ParticleEmitter soapbubble_R;
	/// <summary>
	/// Background emitter switched between vertical speeds 10 and 2 by PangTimeCall and
	/// PangTimeOff.
	/// </summary>
	public ParticleEmitter soapbubble_BG;
	public GameObject ComboEffect;
	/// <summary>
	/// Turned on by Combo once more than four hits are counted within 0.8 timer seconds of each
	/// other; a timeout or any penalty bubble clears it. While it is true, each counted hit grows
	/// the combo bar.
	/// </summary>
	public bool ComboTime;
	public ParticleEmitter fire;
	public ParticleEmitter spark;
	public GameObject shark;
	/// <summary>
	/// Popups spawned alongside score gains of 10, 50, 100, 150 and 200 in that order.
	/// </summary>
	public GameObject ten;
	public GameObject fifth;
	public GameObject hundred;
	public GameObject hundredfifth;
	public GameObject twohundred;
	public GameObject boom;
	public GameObject bonus;
	public GameObject miss;
	public GameObject slow;
	public GameObject combo;
	public GameObject ink;
	/// <summary>
	/// Speed advances the round timer and time scale only while this is true.
	/// </summary>
	public bool button;

	/// <summary>
	/// Seconds between spawn ticks in Start. Slow lowers it to 0.3 and restores 0.5 afterwards.
	/// WaitForSeconds counts scaled time, so the real gap also shrinks as timeScale rises.
	/// </summary>
	public float respawntime = 0.5f;
	/// <summary>
	/// Target Time.timeScale that Speed raises during the round and reapplies each frame unless a
	/// 0.6 slow is active.
	/// </summary>
	public float _timeScale = 1;
	/// <summary>
	/// Whole-second, truncated copy of _myTimer; Speed resets both once it passes 300.
	/// </summary>
	public int myTimer;
	float _myTimer;
	/// <summary>
	/// Spawn tick counter cycling 1 to 6: ticks 1 to 4 give one B bubble, tick 5 a burst, and tick
	/// 6 an R bubble plus a reset.
	/// </summary>
	int blueCount;

	public GameObject pangtimeboard;

	[System.NonSerialized]
	public static bool pangtime;
	/// <summary>
	/// Grows by 0.5 per P bubble, so it reaches exactly 1 on every second P bubble, pays one coin
	/// and returns to 0. Halves are exact in float, so the equality test holds.
	/// </summary>
	float powerscore;

	/// <summary>
	/// Lets only one fishitem wait be pending at a time; it is cleared on entry and set again after
	/// the one-second check.
	/// </summary>
	public bool BonusCheck = true;

	/// <summary>
	/// Indexed by the equipped item read in Start: 0 bear, 1 crab, 2 penguin, 3 ufo. It therefore
	/// needs at least four entries.
	/// </summary>
	public GameObject[] CharacterA;
	
	public GameObject bgObject;
	/// <summary>
	/// Skins for bgObject. Start applies only indices 1 and 2, so slot 0 is never applied here.
	/// </summary>
	public Texture[] textures;
	

	public UIProgressBar ComBoBar;
	/// <summary>
	/// While true, comBoBarOff drains the bar. PangTimeOff sets it, and comBoBarOff clears it when
	/// the value reads exactly 0.
	/// </summary>
	bool ComBoBarOff;

	/// <summary>
	/// Hits counted by ComboCheck since the last combo reset.
	/// </summary>
	int TouchCount;
	/// <summary>
	/// _myTimer value at the last counted hit; Combo measures the gap from it.
	/// </summary>
	float TouchTime;

	
	void Awake(){
		Screen.SetResolution(Screen.width, Screen.height, true);
		Screen.sleepTimeout = 0;
	}

	/// <summary>
	/// Applies the equipped character and background skin, then loops for good. Each tick waits
	/// respawntime and spawns bubbles in a six-tick cycle, but only while bo is positive and no
	/// bonus phase is running.
	/// </summary>
	IEnumerator Start () {

		// Fetched once; the loop rereads bo from it on every tick.
		life dead = (life)gameObject.GetComponent(typeof(life));

		// PlayerPrefs.GetString returns an empty string for a missing key, so an unset or
		// unmatched item leaves every character inactive.
		if(PlayerPrefs.GetString("equipitem")=="BuyBear")            CharacterA[0].SetActiveRecursively(true);
		else if(PlayerPrefs.GetString("equipitem")=="BuyCrab")       CharacterA[1].SetActiveRecursively(true);
		else if(PlayerPrefs.GetString("equipitem")=="BuyPenguin")    CharacterA[2].SetActiveRecursively(true);
		else if(PlayerPrefs.GetString("equipitem")=="BuyUfo")        CharacterA[3].SetActiveRecursively(true);
		
		if(PlayerPrefs.GetString("equipitemskin")=="BuySkin01")      bgObject.renderer.material.mainTexture = textures[1];                                                         		
		else if(PlayerPrefs.GetString("equipitemskin")=="BuySkin02") bgObject.renderer.material.mainTexture = textures[2];  


		for (int i = 0;; i++) {   
			Vector3 position_B = new Vector3(Random.Range(-2f,5.2f), -1, 0);
			float RandomSpawnB = Random.Range(0f, 5f);
			float xpositionR 	= 0;
			Vector3 position_R;
						
			yield return new WaitForSeconds (respawntime);
			// blueCount stops at 6. During pangtime it still climbs to 6, but nothing spawns and
			// nothing resets it. So the first tick after a bonus phase spawns the R pair.
			if(dead.bo>0 && blueCount<6) blueCount++;	
			if(dead.bo>0 &&!pangtime&& blueCount<5) Instantiate (prefab_B, position_B, Quaternion.identity);
			else if(dead.bo>0 &&!pangtime&& blueCount==5)
			{
				Vector3 _position_B = new Vector3(Random.Range(-2f,5.2f), -1, 0);
				Vector3 _position_B1 = new Vector3(Random.Range(-2f,5.2f), -1, 0);
				Instantiate (prefab_B, _position_B, Quaternion.identity);
				yield return new WaitForSeconds (0.07f);
		        Instantiate (prefab_B, position_B, Quaternion.identity);
				yield return new WaitForSeconds (0.07f);
				if(RandomSpawnB<4)Instantiate (prefab_B, _position_B1, Quaternion.identity);
			}
			else if(dead.bo>0 &&!pangtime&& blueCount==6){
				 // The R bubble goes at x between -3.5 and 3.5, with one B bubble on the opposite
				 // side. For example, x = 1.2 puts the B between -2 and 0, and x = -1.2 puts it
				 // between 2 and 5.2. At exactly 0, no B is spawned.
				 xpositionR = Random.Range(-3.5f,3.5f);
				position_R = new Vector3( xpositionR , -1, 0);
				Vector3 xpositionBL = new Vector3(Random.Range(-2f,0) , -1, 0);
				Vector3 xpositionBR = new Vector3(Random.Range(2f,5.2f) , -1, 0);

				Instantiate (prefab_R, position_R , Quaternion.identity);

				if(xpositionR>0){
					yield return new WaitForSeconds (0.07f);
					Instantiate (prefab_B, xpositionBL , Quaternion.identity);
				}
				else if(xpositionR<0){
					yield return new WaitForSeconds (0.07f);
					Instantiate (prefab_B, xpositionBR , Quaternion.identity);
				}

		        // This is the only reset, so a new cycle starts only after an R bubble has
		        // spawned.
		        blueCount=0;
			}

		}
	}
	
	// Update is called once per frame
	void Update () {
	
		// These four helpers are started by name on every frame, so many runs overlap. fishitem
		// limits itself through BonusCheck.
		StartCoroutine("Speed");
		StartCoroutine("fishitem");
		StartCoroutine("comBoBarOff");
		StartCoroutine("Combo");

		if(pangtime)  pangtimeboard.SetActiveRecursively(true);
		else if(!pangtime) pangtimeboard.SetActiveRecursively(false);
		
		// The test is exact equality, so the bonus phase opens only on a full bar (pirate also
		// sets it to 1). PangTimeOff turns on the drain, which lowers the bar so this block stops
		// repeating. Each started PangTimeOff ends pangtime six scaled seconds later.
		if(ComBoBar.Value==1){
			pangtime = true;
			StartCoroutine("PangTimeCall");
			StartCoroutine("PangTimeOff");
			
		}

		// Every touch that has not ended or been canceled is tested on every frame. A held finger
		// therefore keeps hitting any bubble that passes under it.
		foreach(Touch t in Input.touches){
			if(t.phase != TouchPhase.Canceled && t.phase != TouchPhase.Ended){
				Ray	ray = Camera.main.ScreenPointToRay (t.position);
				RaycastHit hit = new RaycastHit();
				// These lookups by object name run per touch per frame. The scene must contain
				// objects named score, sound_touch, sound_miss and sound_star.
				counter myitem = (counter)GameObject.Find("score").GetComponent(typeof(counter));
				sound_effect sfx = (sound_effect)GameObject.Find("sound_touch").GetComponent(typeof(sound_effect));	
				sound_effect misssfx = (sound_effect)GameObject.Find("sound_miss").GetComponent(typeof(sound_effect));				
				sound_effect starsfx = (sound_effect)GameObject.Find("sound_star").GetComponent(typeof(sound_effect));
				life dead = (life)gameObject.GetComponent(typeof(life));

				// The tag of the first collider hit picks the branch; any other tag does nothing.
				if(Physics.Raycast (ray, out hit) ){
									
					if(hit.collider.tag=="pang_B"){

						sfx.Pangsound();
						Destroy(hit.collider.gameObject);
						Instantiate (soapbubble	, hit.transform.position, Quaternion.identity);
						ComboCheck(hit);
						myitem.score+=1;
						
					}
					else if(hit.collider.tag=="pang_R"){
						// R is the only tag that calls life_S. It also cuts the bar by 0.1 and
						// resets the combo, but does not count a hit.
						dead.life_S();
						misssfx.Pangsound();
						Instantiate (soapbubble_R	, hit.transform.position, Quaternion.identity);
						Instantiate (miss);
						ComBoBar.Value = ComBoBar.Value-0.1f;
						ComboTime = false;
						TouchCount=0;
						Destroy(hit.collider.gameObject);
					}
					else if(hit.collider.tag=="pang_S"){

						sfx.Pangsound();
						Instantiate (soapbubble	, hit.transform.position, Quaternion.identity);
						Instantiate (ten	, hit.transform.position, Quaternion.identity);
						ComboCheck(hit);
						Destroy(hit.collider.gameObject);
						myitem.score+=10;
						myitem.coincounter+=1;
						
					}
					else if(hit.collider.tag=="pang_Q"){

						// The prize comes from random. The coin is paid even when the prize is an
						// explosion.
						Instantiate (soapbubble	, hit.transform.position, Quaternion.identity);
						random(hit);
						ComboCheck(hit);
						myitem.coincounter+=1;
						Destroy(hit.collider.gameObject);
					}
					else if(hit.collider.tag=="pang_T"){
						// Slow runs alongside. Overlapping Slow runs each restore the scale when
						// their own wait ends.
						StartCoroutine("Slow");
						Instantiate (slow, hit.transform.position , Quaternion.identity);
						ComboCheck(hit);
						sfx.Pangsound();
						myitem.coincounter+=1;
						Instantiate (soapbubble	, hit.transform.position, Quaternion.identity);
						Destroy(hit.collider.gameObject);
					}
					
					else if(hit.collider.tag=="pang_E"){
						// staritem destroys the star for either known texture. The combo hit is
						// counted whatever the texture, and its position is still readable because
						// Destroy is deferred.
						staritem(hit);
						ComboCheck(hit);	
						
					}
					else if(hit.collider.tag=="pirate"){
						// pirate fills the bar and starts PangTimeCall. The flag and the
						// six-second end timer are set here instead.
						pirate(hit);
						pangtime = true;
						myitem.coincounter+=1;
						StartCoroutine("PangTimeOff");
					}
					else if(hit.collider.tag=="pang_P"){

						// Each P bubble gives 10 points, with a coin on every second one, but
						// counts no combo hit.
						starsfx.Pangsound();
						Instantiate (soapbubble	, hit.transform.position, Quaternion.identity);
						Instantiate (ten	, hit.transform.position, Quaternion.identity);
						Destroy(hit.collider.gameObject);
						myitem.score+=10;
						powerscore+=0.5f;
						if(powerscore==1){
							myitem.coincounter+=1;
							powerscore=0;
						}
					}
					else if(hit.collider.tag=="pang_J"){
						
						// Works like R without the life_S call; instead it sends a shark across.
						misssfx.Pangsound();
						Instantiate (soapbubble_R	, hit.transform.position, Quaternion.identity);
						Instantiate (miss);
						Destroy(hit.collider.gameObject);
						Shark();
						ComBoBar.Value = ComBoBar.Value-0.1f;
						ComboTime = false;
						TouchCount=0;
					}
					else if(hit.collider.tag=="pang_O"){
						
						// Works like R without life_S, and it also spawns the ink prefab at that
						// prefab's own position.
						misssfx.Pangsound();
						Instantiate (soapbubble_R	, hit.transform.position, Quaternion.identity);
						Instantiate (miss);
						Instantiate (ink);
						ComBoBar.Value = ComBoBar.Value-0.1f;
						ComboTime = false;
						TouchCount=0;
						Destroy(hit.collider.gameObject);
					}					
				}
			}
		}
			

	}
	/// <summary>
	/// Pops a B bubble at a given point: same sound, effect and one point as a tapped B. It counts
	/// no combo and destroys nothing, so the caller removes the bubble.
	/// </summary>
	public void PangB(Vector3 _position){
		sound_effect sfx = (sound_effect)GameObject.Find("sound_touch").GetComponent(typeof(sound_effect));	
		counter myitem = (counter)GameObject.Find("score").GetComponent(typeof(counter));
		sfx.Pangsound();
		Instantiate (soapbubble, 	_position	, Quaternion.identity);
		myitem.score+=1;

	}


	/// <summary>
	/// Drains 0.5 of the bar per scaled second (0.1 * 5 * deltaTime), which takes a full bar to 0
	/// in two seconds. The flag clears only when the value reads exactly 0.
	/// </summary>
	public void comBoBarOff(){
		if(ComBoBarOff)	ComBoBar.Value -= 0.1f*Time.deltaTime*5;
		if(ComBoBar.Value==0)   ComBoBarOff=false;
	}

	/// <summary>
	/// Starts the drain at once. After six scaled seconds it ends the bonus phase and sets the
	/// emitter speeds back to 2 and 1.5, undoing PangTimeCall.
	/// </summary>
	IEnumerator PangTimeOff(){
		ComBoBarOff = true;
		yield return new WaitForSeconds(6.0f);
		pangtime = false;
		Vector3 _soapbubble_BG_Speed = soapbubble_BG.localVelocity;
		_soapbubble_BG_Speed.y = 2;
		soapbubble_BG.localVelocity = _soapbubble_BG_Speed;
		
		Vector3 _soapbubble_Speed = soapbubble.localVelocity;
		_soapbubble_Speed.y = 1.5f;
		soapbubble.localVelocity = _soapbubble_Speed;


	}
	/// <summary>
	/// With five or more counted hits, it compares the timer to the last hit. More than 0.8 timer
	/// seconds since then ends the combo and zeroes the count; less turns ComboTime on. For
	/// example, a fifth hit at 10.0 checked at 10.5 starts the combo, and no hit by 10.9 resets it.
	/// A gap of exactly 0.8 matches neither branch.
	/// </summary>
	void Combo(){
	
		if(TouchCount > 4 && _myTimer >TouchTime+0.8f){
			ComboTime = false;
			TouchCount=0;
			
		}
		else if(TouchCount > 4 && _myTimer <TouchTime+0.8f){
			ComboTime = true;
		}
	}
	
	/// <summary>
	/// Counts a hit and stamps its time. With ComboTime already on, the bar gain grows with the
	/// streak: the sixth hit adds (6-5)*0.005 = 0.005, and the tenth adds 0.025. Only Combo turns
	/// ComboTime on, and only after the count passes 4, so the first five hits add nothing.
	/// </summary>
	public void ComboCheck(RaycastHit _hit){
		sound_effect sfx = (sound_effect)GameObject.Find("sound_combowave").GetComponent(typeof(sound_effect));
		// Fixed spot for the combo banner, whatever the hit position.
		Vector3 position = new Vector3(0,7,-4);
		TouchCount+=1;
		TouchTime = _myTimer;
		if(ComboTime){ComBoBar.Value +=(TouchCount-5)*0.005f;
			Instantiate (combo, position, Quaternion.identity);
			Instantiate (ComboEffect, _hit.transform.position, Quaternion.identity);
			sfx.Pangsound();
		}

	 
	}

	
	/// <summary>
	/// Drops timeScale to 0.6 and the spawn gap to 0.3 s. If a slow item is stored, one is spent
	/// from PlayerPrefs and the slow lasts 6 scaled seconds (10 real at 0.6). Otherwise it lasts
	/// 4.8 scaled seconds (8 real). Speed sees the 0.6 scale and leaves it alone meanwhile.
	/// </summary>
	IEnumerator Slow(){
		counter myitem = (counter)GameObject.Find("score").GetComponent(typeof(counter));
		respawntime = 0.3f;
		Time.timeScale = 0.6f;
		if(myitem._SlowItem >0){
			PlayerPrefs.SetInt("SlowItem",myitem._SlowItem-1);
			yield return new WaitForSeconds(6.0f);
			Time.timeScale = _timeScale;
			respawntime = 0.5f;
		}
		else if(myitem._SlowItem ==0){
			yield return new WaitForSeconds(4.8f);
			Time.timeScale = _timeScale;
			respawntime = 0.5f;
		}
	}

	/// <summary>
	/// Runs when bo is between 0 and 3 exclusive and no check is pending. It waits one second,
	/// then, if a fish item is stored and bo is still positive, spends one and calls life_F.
	/// BonusCheck then reopens, so the check repeats about every second while bo stays below 3.
	/// </summary>
	IEnumerator fishitem(){
		life dead = (life)gameObject.GetComponent(typeof(life));
		Vector3 position = new Vector3(0,5.12f,-4);
		counter myitem = (counter)GameObject.Find("score").GetComponent(typeof(counter));
		if(dead.bo<3 && dead.bo>0 && BonusCheck){

		BonusCheck = false;

		yield return new WaitForSeconds(1.0f);
			if(myitem._FishItem >0 && dead.bo>0){
				Instantiate (bonus, position, Quaternion.identity);
				PlayerPrefs.SetInt("FishItem",myitem._FishItem-1);
				dead.life_F();
			}	

		BonusCheck=true;

		}
	}


	/// <summary>
	/// Star bubble. Its effect depends on the texture of the tapped star. Texture 0 clears every
	/// bubble kind except E; texture 1 only plays the miss sound.
	/// </summary>
	public void staritem(RaycastHit _hit){
		counter myitem = (counter)GameObject.Find("score").GetComponent(typeof(counter));
		sound_effect sfx = (sound_effect)GameObject.Find("sound_touch").GetComponent(typeof(sound_effect));	
		sound_effect misssfx = (sound_effect)GameObject.Find("sound_miss").GetComponent(typeof(sound_effect));				
		sound_effect starsfx = (sound_effect)GameObject.Find("sound_star").GetComponent(typeof(sound_effect));
		pang_E star = (pang_E)_hit.collider.GetComponent(typeof(pang_E));
		
		// The branch is chosen by reference comparison of the star's current texture with its
		// textures array. Any other texture leaves the star in place and does nothing.
		if(star.renderer.material.mainTexture==star.textures[0]){
			starsfx.Pangsound();
			Instantiate (soapbubble	, _hit.transform.position, Quaternion.identity);
			Destroy(_hit.collider.gameObject);
			// With a star item stored, one is spent from PlayerPrefs. The tapped star and each
			// cleared bubble are then worth 50, otherwise 10, and every cleared bubble also gives
			// one coin. For example, with an item stored, 3 B and 2 S bubbles on screen give 50 +
			// 5*50 = 300 points and 5 coins.
			if(myitem._StarItem>0){
				PlayerPrefs.SetInt("StarItem",myitem._StarItem-1);
				Instantiate (fifth	, _hit.transform.position, Quaternion.identity);
				myitem.score+=50;
			}
			else if(myitem._StarItem==0){
				Instantiate (ten	, _hit.transform.position, Quaternion.identity);
				myitem.score+=10;
			}
					//pang_B
					GameObject[] _go_all = GameObject.FindGameObjectsWithTag("pang_B");
		
					if(myitem._StarItem >0) myitem.score+= (_go_all.Length* 50);
					else if(myitem._StarItem==0) myitem.score+= (_go_all.Length* 10);
					myitem.coincounter+= (_go_all.Length* 1);
					
					// Destroy takes effect at the end of the frame, so the position is still
					// readable for the effects spawned after it.
					foreach (GameObject _go in _go_all) {
					Destroy(_go);
					Instantiate (soapbubble	, _go.transform.position, Quaternion.identity);
					Instantiate (spark	, _go.transform.position, Quaternion.identity);

					if(myitem._StarItem >0) Instantiate (fifth	, _go.transform.position, Quaternion.identity);
					else if(myitem._StarItem==0) Instantiate (ten	, _go.transform.position, Quaternion.identity);

					}
					
				//pang_R
				GameObject[] _go_all_R = GameObject.FindGameObjectsWithTag("pang_R");
				
				if(myitem._StarItem >0) myitem.score+= (_go_all_R.Length* 50);
				else if(myitem._StarItem==0) myitem.score+= (_go_all_R.Length* 10);
				myitem.coincounter+= (_go_all_R.Length* 1);
				
				// R, J and O bubbles cleared here show the red burst but pay like the rest. Unlike
				// a tap, they cost no life and reset no combo.
				foreach (GameObject _go_R in _go_all_R) {
					Destroy(_go_R);
					Instantiate (soapbubble_R	, _go_R.transform.position, Quaternion.identity);
					Instantiate (spark	, _go_R.transform.position, Quaternion.identity);
					
					if(myitem._StarItem >0) Instantiate (fifth	, _go_R.transform.position, Quaternion.identity);
					else if(myitem._StarItem==0) Instantiate (ten	, _go_R.transform.position, Quaternion.identity);
					
				}
				
	
					//pang_S
				GameObject[] _go_all_S = GameObject.FindGameObjectsWithTag("pang_S");
				
				if(myitem._StarItem >0) myitem.score+= (_go_all_S.Length* 50);
				else if(myitem._StarItem==0) myitem.score+= (_go_all_S.Length* 10);
				myitem.coincounter+= (_go_all_S.Length* 1);
				
				foreach (GameObject _go_S in _go_all_S) {
					Destroy(_go_S);
					Instantiate (soapbubble	, _go_S.transform.position, Quaternion.identity);
					Instantiate (spark	, _go_S.transform.position, Quaternion.identity);
					
					if(myitem._StarItem >0) Instantiate (fifth	, _go_S.transform.position, Quaternion.identity);
					else if(myitem._StarItem==0) Instantiate (ten	, _go_S.transform.position, Quaternion.identity);
					
				}
				
				
				//pang_T
				GameObject[] _go_all_T = GameObject.FindGameObjectsWithTag("pang_T");
				
				if(myitem._StarItem >0) myitem.score+= (_go_all_T.Length* 50);
				else if(myitem._StarItem==0) myitem.score+= (_go_all_T.Length* 10);
				myitem.coincounter+= (_go_all_T.Length* 1);
				
				foreach (GameObject _go_T in _go_all_T) {
					Destroy(_go_T);
					Instantiate (soapbubble	, _go_T.transform.position, Quaternion.identity);
					Instantiate (spark	, _go_T.transform.position, Quaternion.identity);
					
					if(myitem._StarItem >0) Instantiate (fifth	, _go_T.transform.position, Quaternion.identity);
					else if(myitem._StarItem==0) Instantiate (ten	, _go_T.transform.position, Quaternion.identity);
					
				}
				
				
				
				//pang_J
				GameObject[] _go_all_J = GameObject.FindGameObjectsWithTag("pang_J");
				
				if(myitem._StarItem >0) myitem.score+= (_go_all_J.Length* 50);
				else if(myitem._StarItem==0) myitem.score+= (_go_all_J.Length* 10);
				myitem.coincounter+= (_go_all_J.Length* 1);
				
				foreach (GameObject _go_J in _go_all_J) {
					Destroy(_go_J);
					Instantiate (soapbubble_R	, _go_J.transform.position, Quaternion.identity);
					Instantiate (spark	, _go_J.transform.position, Quaternion.identity);
					
					if(myitem._StarItem >0) Instantiate (fifth	, _go_J.transform.position, Quaternion.identity);
					else if(myitem._StarItem==0) Instantiate (ten	, _go_J.transform.position, Quaternion.identity);
					
				}
				
				//pang_O
				GameObject[] _go_all_O = GameObject.FindGameObjectsWithTag("pang_O");
				
				if(myitem._StarItem >0) myitem.score+= (_go_all_O.Length* 50);
				else if(myitem._StarItem==0) myitem.score+= (_go_all_O.Length* 10);
				myitem.coincounter+= (_go_all_O.Length* 1);
				
				foreach (GameObject _go_O in _go_all_O) {
					Destroy(_go_O);
					Instantiate (soapbubble_R	, _go_O.transform.position, Quaternion.identity);
					Instantiate (spark	, _go_O.transform.position, Quaternion.identity);
					
					if(myitem._StarItem >0) Instantiate (fifth	, _go_O.transform.position, Quaternion.identity);
					else if(myitem._StarItem==0) Instantiate (ten	, _go_O.transform.position, Quaternion.identity);
					
				}

				//pang_Q
				GameObject[] _go_all_Q = GameObject.FindGameObjectsWithTag("pang_Q");
				
				if(myitem._StarItem >0) myitem.score+= (_go_all_Q.Length* 50);
				else if(myitem._StarItem==0) myitem.score+= (_go_all_Q.Length* 10);
				myitem.coincounter+= (_go_all_Q.Length* 1);
				
				foreach (GameObject _go_Q in _go_all_Q) {
					Destroy(_go_Q);
					Instantiate (soapbubble	, _go_Q.transform.position, Quaternion.identity);
					Instantiate (spark	, _go_Q.transform.position, Quaternion.identity);
					
					if(myitem._StarItem >0) Instantiate (fifth	, _go_Q.transform.position, Quaternion.identity);
					else if(myitem._StarItem==0) Instantiate (ten	, _go_Q.transform.position, Quaternion.identity);
					
				}

				//pang_F
				GameObject[] _go_all_F = GameObject.FindGameObjectsWithTag("pang_F");
				
				if(myitem._StarItem >0) myitem.score+= (_go_all_F.Length* 50);
				else if(myitem._StarItem==0) myitem.score+= (_go_all_F.Length* 10);
				myitem.coincounter+= (_go_all_F.Length* 1);
				
				foreach (GameObject _go_F in _go_all_F) {
					Destroy(_go_F);
					Instantiate (soapbubble	, _go_F.transform.position, Quaternion.identity);
					Instantiate (spark	, _go_F.transform.position, Quaternion.identity);
					
					if(myitem._StarItem >0) Instantiate (fifth	, _go_F.transform.position, Quaternion.identity);
					else if(myitem._StarItem==0) Instantiate (ten	, _go_F.transform.position, Quaternion.identity);
					
				}

				
				
				
				
			
		}
		else if(star.renderer.material.mainTexture==star.textures[1]){
			
			misssfx.Pangsound();
			Instantiate (soapbubble	, _hit.transform.position, Quaternion.identity);
			Destroy(_hit.collider.gameObject);
		}

	}
	
	
	/// <summary>
	/// Opens the bonus phase: plays its sound, raises the emitter speeds to 10 and 5, and destroys
	/// every bubble of the nine tags listed, including E. It shows only a burst effect and gives no
	/// points or coins. Pirate bubbles are not among the cleared tags.
	/// </summary>
	public void PangTimeCall(){
		
		sound_effect sfx = (sound_effect)GameObject.Find("sound_pangTime").GetComponent(typeof(sound_effect));
		sfx.Pangsound();

		Vector3 _soapbubble_BG_Speed = soapbubble_BG.localVelocity;
		_soapbubble_BG_Speed.y = 10;
		soapbubble_BG.localVelocity = _soapbubble_BG_Speed;

		Vector3 _soapbubble_Speed = soapbubble.localVelocity;
		_soapbubble_Speed.y = 5;
		soapbubble.localVelocity = _soapbubble_Speed;

		GameObject[] _go_all_B = GameObject.FindGameObjectsWithTag("pang_B");
	
		foreach (GameObject _go in _go_all_B) {
			Destroy(_go);
			Instantiate (soapbubble	, _go.transform.position, Quaternion.identity);
		}


		GameObject[] _go_all_R = GameObject.FindGameObjectsWithTag("pang_R");
		
		foreach (GameObject _go_R in _go_all_R) {
			Destroy(_go_R);
			Instantiate (soapbubble_R	, _go_R.transform.position, Quaternion.identity);
		}

		GameObject[] _go_all_S = GameObject.FindGameObjectsWithTag("pang_S");
		
		foreach (GameObject _go_S in _go_all_S) {
			Destroy(_go_S);
			Instantiate (soapbubble	, _go_S.transform.position, Quaternion.identity);
		}
		
		
		GameObject[] _go_all_T = GameObject.FindGameObjectsWithTag("pang_T");
		
		foreach (GameObject _go_T in _go_all_T) {
			Destroy(_go_T);
			Instantiate (soapbubble	, _go_T.transform.position, Quaternion.identity);
		}
		
		
		GameObject[] _go_all_J = GameObject.FindGameObjectsWithTag("pang_J");
		
		foreach (GameObject _go_J in _go_all_J) {
			Destroy(_go_J);
			Instantiate (soapbubble_R	, _go_J.transform.position, Quaternion.identity);
		}
		
		
		GameObject[] _go_all_O = GameObject.FindGameObjectsWithTag("pang_O");
		
		foreach (GameObject _go_O in _go_all_O) {
			Destroy(_go_O);
			Instantiate (soapbubble_R	, _go_O.transform.position, Quaternion.identity);
		}
		
		
		GameObject[] _go_all_Q = GameObject.FindGameObjectsWithTag("pang_Q");
		
		foreach (GameObject _go_Q in _go_all_Q) {
			Destroy(_go_Q);
			Instantiate (soapbubble	, _go_Q.transform.position, Quaternion.identity);
		}
		
		
		GameObject[] _go_all_F = GameObject.FindGameObjectsWithTag("pang_F");
		
		foreach (GameObject _go_F in _go_all_F) {
			Destroy(_go_F);
			Instantiate (soapbubble	, _go_F.transform.position, Quaternion.identity);
		}
		
		
		GameObject[] _go_all_E = GameObject.FindGameObjectsWithTag("pang_E");
		
		foreach (GameObject _go_E in _go_all_E) {
			Destroy(_go_E);
			Instantiate (soapbubble	, _go_E.transform.position, Quaternion.identity);
		}
		
	}
	
	/// <summary>
	/// Filling the bar to 1 also meets the full-bar test in Update if the drain has not lowered it
	/// by then.
	/// </summary>
	public void pirate(RaycastHit _hit){

		sound_effect sfx = (sound_effect)GameObject.Find("sound_pirate").GetComponent(typeof(sound_effect));
		sfx.Pangsound();
		ComBoBar.Value = 1;
		StartCoroutine("PangTimeCall");
		Instantiate (fire, _hit.transform.position, Quaternion.identity);
		Destroy(_hit.collider.gameObject);
	}
	
	/// <summary>
	/// The shark enters off the left edge at x = -8, at a random height from 2 to 12, with z at
	/// -0.5.
	/// </summary>
	public void Shark(){
		Vector3 position = new Vector3(-8, Random.Range(2f,12f), -0.5f);
		Instantiate (shark, position, Quaternion.identity);
	}

	/// <summary>
	/// Prize table for Q bubbles from band.offset in 0..1: up to 0.2 explodes for 0 points, then 50,
	/// 100, 150 and 200 in bands of 0.2, each band's upper edge included. Values outside 0..1 match
	/// no branch and give nothing.
	/// </summary>
	public void random(RaycastHit _hit){
		// The band component is searched on the hit object and its children. For example, an
		// offset of 0.55 falls in the 0.4 to 0.6 band, giving 100 points and the hundred popup.
		pang_Q_N band = (pang_Q_N)_hit.transform.GetComponentInChildren(typeof(pang_Q_N));
		counter myitem = (counter)GameObject.Find("score").GetComponent(typeof(counter));
		sound_effect sfx = (sound_effect)GameObject.Find("sound_touch").GetComponent(typeof(sound_effect));	
		sound_effect misssfx = (sound_effect)GameObject.Find("sound_miss").GetComponent(typeof(sound_effect));
		if(band.offset > 0  && band.offset <0.2f){
			misssfx.Pangsound();
			myitem.score+=0;
			Instantiate (boom	, _hit.transform.position , Quaternion.identity);

		}
		else if(band.offset ==0 || band.offset==0.2f){
			misssfx.Pangsound();
			myitem.score+=0;
			Instantiate (boom	, _hit.transform.position , Quaternion.identity);
		}
		else if(band.offset > 0.2f  && band.offset <0.4f){
			myitem.score+=50;
			sfx.Pangsound();
			Instantiate (fifth	, _hit.transform.position , Quaternion.identity);
		}
		else if(band.offset ==0.4f){
			myitem.score+=50;
			sfx.Pangsound();
			Instantiate (fifth	, _hit.transform.position , Quaternion.identity);
		}
		else if(band.offset > 0.4f  && band.offset <0.6f){
			myitem.score+=100;
			sfx.Pangsound();
			Instantiate (hundred	, _hit.transform.position , Quaternion.identity);

		}
		else if(band.offset ==0.6f){
			myitem.score+=100;
			sfx.Pangsound();
			Instantiate (hundred	, _hit.transform.position , Quaternion.identity);
		}
		else if(band.offset > 0.6f  && band.offset <0.8f){
			myitem.score+=150;
			sfx.Pangsound();
			Instantiate (hundredfifth	, _hit.transform.position , Quaternion.identity);

		}
		else if(band.offset ==0.8f){
			myitem.score+=150;
			sfx.Pangsound();
			Instantiate (hundredfifth	, _hit.transform.position , Quaternion.identity);

		}
		else if(band.offset > 0.8f  && band.offset <1){
			myitem.score+=200;
			sfx.Pangsound();
			Instantiate (twohundred	, _hit.transform.position , Quaternion.identity);
		}
		else if(band.offset ==1){
			myitem.score+=200;
			sfx.Pangsound();
			Instantiate (twohundred	, _hit.transform.position , Quaternion.identity);
		}	
		

	}
	/// <summary>
	/// Advances the round timer by scaled frame time while bo is positive and button is set.
	/// Outside a 0.6 slow it reapplies _timeScale each frame; during one it waits 4.8 s instead.
	/// The scale grows by 0.0016 per timer second for the first 240 seconds, from 1 to about 1.38.
	/// It then holds until 300, when the timer and scale reset.
	/// </summary>
	IEnumerator Speed(){
		life dead = (life)gameObject.GetComponent(typeof(life));
		if(dead.bo>0 && button) {
			_myTimer += Time.deltaTime;
			myTimer = (int)_myTimer;
			// This is an exact float match against the value Slow sets. After the 4.8 s wait, this
			// run still applies the ramp below.
			if(Time.timeScale==0.6f) yield return new WaitForSeconds(4.8f);
			else Time.timeScale = _timeScale;
			if(myTimer<240) _timeScale += 0.0016f*Time.deltaTime;
			
			else if(myTimer>300)
			{
				_myTimer = 0;
				myTimer =0;
				_timeScale=1;
			}
		}
	
	}
}
