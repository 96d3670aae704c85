/*
 * Runs a garage scene that spawns one car prefab from the Resources "cars" folder at a fixed point
 * and lets the player cycle through cars, buy or rent them, buy two extra modes, and buy or equip
 * tuning parts, with money and ownership kept in PlayerPrefs and PlayerPrefsX. UI buttons call the
 * public methods, which mostly set flags (garagemenu, tun, part, setpart) or start spawn
 * coroutines. Update reads those flags every frame to refresh button visibility and to apply a
 * pending part action once. The spawned flag is shared by the coroutines and Update: it is false
 * while a new car settles, and during that time car switching is blocked. Per-car data is read
 * from the carstatistica component on newVehicle, which Update uses every frame.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class vehicles : MonoBehaviour
{
	public Vector3 spawnPoint;
	public Vector3 spawnRot;
	public GameObject [] cars;
	public GameObject newVehicle;
	public int currentcar;
	public int btcar;
	public int playermoneycount;
	public string resourceName;
	public bool garagemenu;
	public bool spawned;
	public bool tun;

	public bool bought1;
	public bool bought2;
	/// <summary>
	/// -2 means no pending tuning action; SetPart stores 1 to 4, and Update's switch sets it back
	/// to -2 after applying it, so each click acts once.
	/// </summary>
	public int part = -2;

	public int price1;
	public int price2;

	public GameObject mod1;		public GameObject mod2;
	public GameObject modn1;	public GameObject modn2;

	public GameObject b1e;		public GameObject b1n;
	public GameObject b2e;		public GameObject b2n;

	public Text b1t;			public Text b2t;

	public Text timerentt;

	public GameObject[] buyen1;
	public GameObject[] buyen2;
	public GameObject[] buyen3;

	public int[] h2;
	public bool[] s2;

	public int b1stat;
	public int b2stat;
	public int b3stat;

	public Button buyen;
	public Button buynen;
	public Button take;
	public Button rentb; 
	public Button renttimeb;

	public GameObject header2;
	public GameObject maincargargemenu;
	public GameObject tuningmenu;
	public Text price;
	public Text plmoney;
	public Text cartag;
	public Text[] ppries;
	public int[] statam;
	/// <summary>
	/// Selects a group of three consecutive slots in carstatistica's h1, s1 and e1 arrays, starting
	/// at setpart * 3; for example, setpart 2 uses indices 6, 7 and 8.
	/// </summary>
	public int setpart;

	public Slider[] har;

	public bool load;
	
	void Start()
	{
		// Restores normal time flow so that the WaitForSeconds delays in the spawn coroutines
		// elapse.
		Time.timeScale = 1;
		// The coroutine runs synchronously up to its first yield, so newVehicle is assigned before
		// Update's first frame reads it.
		StartCoroutine(strtspawn ());
		playermoneycount = PlayerPrefs.GetInt ("plmoney");
		part = -2;
		bought1 = PlayerPrefsX.GetBool ("m1");
		bought2 = PlayerPrefsX.GetBool ("m2");
	}
	public void SetPart(int f){
		part = f;
	}
	public void SetPartType(int type){
		setpart = type;
	}
	public void tuningscen(bool t){
		tun = t;
	}

	/// <summary>
	/// Deducts the car price and saves ownership under "carb2" plus the car index, then saves money
	/// and makes this the selected car; no affordability check is made here, because Update shows
	/// the buyen button only when playermoneycount &gt;= carprice.
	/// </summary>
	public void buycar(){

			playermoneycount -= newVehicle.GetComponent<carstatistica>().carprice;
			newVehicle.GetComponent<carstatistica>().boughtthis = true;
			PlayerPrefsX.SetBool ("carb2" + currentcar,  newVehicle.GetComponent<carstatistica>().boughtthis);
			PlayerPrefs.SetInt("plmoney", playermoneycount);
			PlayerPrefs.SetInt ("carsave", currentcar);

	}

	/// <summary>
	/// Deducts any amount i, but only 3000 marks the first mode bought and only 9999 marks the
	/// second; for example, buymode(3000) leaves 7000 of 10000 and saves "m1" as true.
	/// </summary>
	public void buymode(int i){
		playermoneycount -= i;
		PlayerPrefs.SetInt("plmoney", playermoneycount);
		if (i == 3000) {bought1 = true;
			PlayerPrefsX.SetBool ("m1", bought1);
		} else if (i == 9999) {bought2 = true; 
			PlayerPrefsX.SetBool ("m2", bought2);
		}
	}
	/// <summary>
	/// Changes money in memory only; the new total is stored when a later purchase writes
	/// "plmoney".
	/// </summary>
	public void admoneyTEMP(){
		{ playermoneycount += 10000;}
	}
	/// <summary>
	/// Clears every saved key, including money, cars and modes, while the fields already loaded in
	/// this object keep their values until they are read again.
	/// </summary>
	public void resetTEMP(){
		PlayerPrefs.DeleteAll();
	}
	public void garage(){
		garagemenu = true;
	}

	/// <summary>
	/// Leaving the garage keeps the displayed car as the saved selection only if it is owned;
	/// otherwise "carsave" still points to the last owned car.
	/// </summary>
	public void ungarage(){
		garagemenu = false;
		if (newVehicle.GetComponent<carstatistica> ().boughtthis == true) {
			PlayerPrefs.SetInt ("carsave", currentcar);}
	}

	/// <summary>
	/// Selects car 0 and respawns it, which replaces the displayed car immediately.
	/// </summary>
	public void resetendrent(){
		PlayerPrefs.SetInt("carsave", 0);
		StartCoroutine(strtspawn ());
	}

	public void destroy(){
	}

	/// <summary>
	/// The coroutine runs up to its yield before spawned is set false below, so it sees the old
	/// value; after that, spawned stays false for 0.5 s, and clicks made in that window do nothing.
	/// </summary>
	public void nextcar(){
		StartCoroutine(spnnext ());
		spawned = false;
	}
	
	public void backcar(){
		StartCoroutine(spnprew ());
		spawned = false;
	}

	/// <summary>
	/// If the car being viewed is not the saved selection (btcar), the saved car is respawned, so
	/// browsing never leaves an unselected car on display.
	/// </summary>
	public void backmenu(){
		if (newVehicle.GetComponent<carstatistica> ().carnum != btcar) {
			StartCoroutine (strtspawn ());
			spawned = false;
		}
		garagemenu = false;
	}

	/// <summary>
	/// Stores the chosen game mode under "gmod" after launch() has been called on mobinnputmenu,
	/// and sets load.
	/// </summary>
	public void LunchGame(int i){
		GetComponent<mobinnputmenu>().launch();
		PlayerPrefs.SetInt ("gmod", i);
		load = true;
	}

	/// <summary>
	/// Hides aenormr and shows thisob and rentendnotif on the Adds component of this object.
	/// </summary>
	public void RENTTIMEUP(){
		GetComponent<Adds>().aenormr.SetActive (false);
		GetComponent<Adds>().thisob.SetActive(true);
		GetComponent<Adds>().rentendnotif.SetActive (true);
	}

	void Update(){
		// Re-read every frame, so backmenu always compares against the latest saved selection.
		btcar = PlayerPrefs.GetInt ("carsave");
		plmoney.text = ""+playermoneycount;

		// While the first mode is unbought, its price is shown and b1e or b1n is enabled depending
		// on whether money covers price1; once bought, only mod1 is shown. The second mode below
		// follows the same pattern.
		if (bought1 == false) {
			b1t.text = price1.ToString ();
			mod1.gameObject.SetActive (false);
			modn1.gameObject.SetActive (true);
			if (playermoneycount >= price1) {
				b1e.gameObject.SetActive (true);
				b1n.gameObject.SetActive (false);
			} else {
				b1e.gameObject.SetActive (false);
				b1n.gameObject.SetActive (true);
			}
		} else {
			mod1.gameObject.SetActive (true);
			modn1.gameObject.SetActive (false);
		}

		if (bought2 == false) {
			b2t.text = price2.ToString ();
			mod2.gameObject.SetActive (false);
			modn2.gameObject.SetActive (true);
			if (playermoneycount >= price2) {
				b2e.gameObject.SetActive (true);
				b2n.gameObject.SetActive (false);
			} else {
				b2e.gameObject.SetActive (false);
				b2n.gameObject.SetActive (true);
			}
		} else {
			mod2.gameObject.SetActive (true);
			modn2.gameObject.SetActive (false);
		}

		// Once settled, the car's velocity is zeroed every frame, and it is frozen as kinematic
		// only when all four wheels report ground contact.
		if (spawned) {
			newVehicle.GetComponent<Rigidbody>().velocity = Vector3.zero;
			spawnPoint.y = newVehicle.transform.position.y;
			if (newVehicle.GetComponent<VehicleParent>().groundedWheels == 4){
			newVehicle.GetComponent<Rigidbody>().isKinematic = true;
			}
		} else {
			// While a car is settling, x and z are pinned to spawnPoint, but y is copied from the
			// car first, so it can still drop onto the ground.
			newVehicle.GetComponent<Rigidbody>().velocity = Vector3.zero;
			spawnPoint.y = newVehicle.transform.position.y;
			newVehicle.transform.position = spawnPoint;
		}

		// While resourceName is non-empty, the car list is reloaded from Resources every frame.
		if (resourceName != string.Empty)
		{cars = Resources.LoadAll<GameObject>("cars");}

		if (garagemenu == true) {
			// Copies four stats into the sliders, so stata, statam and har each need at least four
			// entries or an IndexOutOfRangeException is thrown.
			for (int i = 0; i < 4; i++) {
				statam[i] = newVehicle.GetComponent<carstatistica> ().stata [i];
				har[i].value = statam [i];
			}
			cartag.text = newVehicle.GetComponent<carstatistica>().name;
			// For an unowned car, either buyen (affordable) or buynen (not affordable) is shown
			// with the price; rentb appears only if the car's rent flag is set, and take stays
			// hidden.
			if (newVehicle.GetComponent<carstatistica>().boughtthis == false) {
				if (playermoneycount < newVehicle.GetComponent<carstatistica>().carprice) {
					
					buyen.gameObject.SetActive (false);
					take.gameObject.SetActive (false);

					buynen.gameObject.SetActive (true);
					header2.gameObject.SetActive (true);
					if (newVehicle.GetComponent<carstatistica>().rent == true) {
						rentb.gameObject.SetActive (true);
					renttimeb.gameObject.SetActive (false);
					} else {
						rentb.gameObject.SetActive (false);
						renttimeb.gameObject.SetActive (false);
					}
					price.text = newVehicle.GetComponent<carstatistica>().carprice.ToString ();
				} else if (playermoneycount >= newVehicle.GetComponent<carstatistica>().carprice) {
					buynen.gameObject.SetActive (false);
					take.gameObject.SetActive (false);

					buyen.gameObject.SetActive (true);
					header2.gameObject.SetActive (true);
					
					if (newVehicle.GetComponent<carstatistica>().rent == true) {
						rentb.gameObject.SetActive (true);
					renttimeb.gameObject.SetActive (false);
					} else {
						rentb.gameObject.SetActive (false);
						renttimeb.gameObject.SetActive (false);
					}
					price.text = newVehicle.GetComponent<carstatistica>().carprice.ToString ();
				}
			} else if (newVehicle.GetComponent<carstatistica>().boughtthis == true) {  
				if (newVehicle.GetComponent<carstatistica>().rentnow == false) {
					buynen.gameObject.SetActive (false);
					buyen.gameObject.SetActive (false);
					header2.gameObject.SetActive(false);
					rentb.gameObject.SetActive (false);
				
					renttimeb.gameObject.SetActive (false);
					take.gameObject.SetActive (true); 
					price.text = "TAKE";
					Debug.Log ("RENT BUG");
				} else {
					buynen.gameObject.SetActive (false);
					buyen.gameObject.SetActive (false);
					header2.gameObject.SetActive(false);
					rentb.gameObject.SetActive (false);
					take.gameObject.SetActive (true);
					renttimeb.gameObject.SetActive (true);

					// No zero padding is applied, so difM 3 and difS 7 display as "3:7".
					timerentt.text = string.Format("{0}:{1}", newVehicle.GetComponent<carstatistica>().difM, newVehicle.GetComponent<carstatistica>().difS);
					price.text = "TAKE";
				}
			}
		}
		// The tuning menu is forced closed whenever the garage is closed or the car is unowned, so
		// tuning can only stay open on an owned car.
		if (garagemenu == false || newVehicle.GetComponent<carstatistica> ().boughtthis == false) {
			tuningmenu.gameObject.SetActive(false);
			maincargargemenu.gameObject.SetActive(true);
		}

		// Everything below, including the part switch, runs only while tun is true, so a part set
		// with SetPart waits until the tuning scene is active.
		if (tun == true) {
			// Each of the three slot values in the selected group is written to two text fields.
			ppries [0].text = newVehicle.GetComponent<carstatistica> ().h1 [(setpart * 3)] + "";
			ppries [1].text = newVehicle.GetComponent<carstatistica> ().h1 [(setpart * 3)] + "";
			ppries [2].text = newVehicle.GetComponent<carstatistica> ().h1 [1 + (setpart * 3)] + "";
			ppries [3].text = newVehicle.GetComponent<carstatistica> ().h1 [1 + (setpart * 3)] + "";
			ppries [4].text = newVehicle.GetComponent<carstatistica> ().h1 [2 + (setpart * 3)] + "";
			ppries [5].text = newVehicle.GetComponent<carstatistica> ().h1 [2 + (setpart * 3)] + "";

			// For each slot, one of four buttons is shown: [0] when the h1 amount exceeds money
			// and s1 is unset, [1] when it is affordable and s1 is unset, [2] when s1 is set but
			// e1 is not, and [3] when both are set. buyen2 and buyen3 repeat this for the second
			// and third slots.
			if (playermoneycount < newVehicle.GetComponent<carstatistica> ().h1 [(setpart * 3)] &&
			    newVehicle.GetComponent<carstatistica> ().s1 [(setpart * 3)] == false) {
				buyen1 [0].gameObject.SetActive (true);
				buyen1 [1].gameObject.SetActive (false);
				buyen1 [2].gameObject.SetActive (false);
				buyen1 [3].gameObject.SetActive (false);
			} else if (playermoneycount >= newVehicle.GetComponent<carstatistica> ().h1 [(setpart * 3)] && 
						newVehicle.GetComponent<carstatistica> ().s1 [(setpart * 3)] == false) {
				buyen1 [0].gameObject.SetActive (false);
				buyen1 [1].gameObject.SetActive (true);
				buyen1 [2].gameObject.SetActive (false);
				buyen1 [3].gameObject.SetActive (false);
			} else if (newVehicle.GetComponent<carstatistica> ().s1 [(setpart * 3)] == true && 
				newVehicle.GetComponent<carstatistica> ().e1 [(setpart * 3)] == false) {
				buyen1 [0].gameObject.SetActive (false);
				buyen1 [1].gameObject.SetActive (false);
				buyen1 [2].gameObject.SetActive (true);
				buyen1 [3].gameObject.SetActive (false);
			} else if (newVehicle.GetComponent<carstatistica> ().s1 [(setpart * 3)] == true && 
				newVehicle.GetComponent<carstatistica> ().e1 [(setpart * 3)] == true) {
				buyen1 [0].gameObject.SetActive (false);
				buyen1 [1].gameObject.SetActive (false);
				buyen1 [2].gameObject.SetActive (false);
				buyen1 [3].gameObject.SetActive (true);
			}

			if (playermoneycount < newVehicle.GetComponent<carstatistica> ().h1 [1 + (setpart * 3)] &&
				newVehicle.GetComponent<carstatistica> ().s1 [1 + (setpart * 3)] == false) {
				buyen2 [0].gameObject.SetActive (true);
				buyen2 [1].gameObject.SetActive (false);
				buyen2 [2].gameObject.SetActive (false);
				buyen2 [3].gameObject.SetActive (false);
			} else if (playermoneycount >= newVehicle.GetComponent<carstatistica> ().h1 [1 + (setpart * 3)] && 
				newVehicle.GetComponent<carstatistica> ().s1 [1 + (setpart * 3)] == false) {
				buyen2 [0].gameObject.SetActive (false);
				buyen2 [1].gameObject.SetActive (true);
				buyen2 [2].gameObject.SetActive (false);
				buyen2 [3].gameObject.SetActive (false);
			} else if (newVehicle.GetComponent<carstatistica> ().s1 [1 + (setpart * 3)] == true && 
				newVehicle.GetComponent<carstatistica> ().e1 [1 + (setpart * 3)] == false) {
				buyen2 [0].gameObject.SetActive (false);
				buyen2 [1].gameObject.SetActive (false);
				buyen2 [2].gameObject.SetActive (true);
				buyen2 [3].gameObject.SetActive (false);
			} else if (newVehicle.GetComponent<carstatistica> ().s1 [1 + (setpart * 3)] == true && 
				newVehicle.GetComponent<carstatistica> ().e1 [1 + (setpart * 3)] == true) {
				buyen2 [0].gameObject.SetActive (false);
				buyen2 [1].gameObject.SetActive (false);
				buyen2 [2].gameObject.SetActive (false);
				buyen2 [3].gameObject.SetActive (true);
			}

			if (playermoneycount < newVehicle.GetComponent<carstatistica> ().h1 [2 + (setpart * 3)] &&
				newVehicle.GetComponent<carstatistica> ().s1 [2 + (setpart * 3)] == false) {
				buyen3 [0].gameObject.SetActive (true);
				buyen3 [1].gameObject.SetActive (false);
				buyen3 [2].gameObject.SetActive (false);
				buyen3 [3].gameObject.SetActive (false);
			} else if (playermoneycount >= newVehicle.GetComponent<carstatistica> ().h1 [2 + (setpart * 3)] && 
				newVehicle.GetComponent<carstatistica> ().s1 [2 + (setpart * 3)] == false) {
				buyen3 [0].gameObject.SetActive (false);
				buyen3 [1].gameObject.SetActive (true);
				buyen3 [2].gameObject.SetActive (false);
				buyen3 [3].gameObject.SetActive (false);
			} else if (newVehicle.GetComponent<carstatistica> ().s1 [2 + (setpart * 3)] == true && 
				newVehicle.GetComponent<carstatistica> ().e1 [2 + (setpart * 3)] == false) {
				buyen3 [0].gameObject.SetActive (false);
				buyen3 [1].gameObject.SetActive (false);
				buyen3 [2].gameObject.SetActive (true);
				buyen3 [3].gameObject.SetActive (false);
			} else if (newVehicle.GetComponent<carstatistica> ().s1 [2 + (setpart * 3)] == true && 
				newVehicle.GetComponent<carstatistica> ().e1 [2 + (setpart * 3)] == true) {
				buyen3 [0].gameObject.SetActive (false);
				buyen3 [1].gameObject.SetActive (false);
				buyen3 [2].gameObject.SetActive (false);
				buyen3 [3].gameObject.SetActive (true);
			}
		
		// Cases 1 to 3 charge the slot's h1 amount only if its s1 flag is unset, then set s1 and
		// e1 on that slot and clear e1 on the other two, so at most one slot per group has e1 set.
		// For example, with setpart 1 and part 2, index 4 is set while indices 3 and 5 are
		// cleared.
		switch (part) {
		case 1:
			if (newVehicle.GetComponent<carstatistica> ().s1 [(setpart * 3)] == false) {
				playermoneycount -= newVehicle.GetComponent<carstatistica> ().h1 [(setpart * 3)];
				PlayerPrefs.SetInt("plmoney", playermoneycount);
			}
			newVehicle.GetComponent<carstatistica> ().e1 [1 + (setpart * 3)] = false;
			newVehicle.GetComponent<carstatistica> ().e1 [2 + (setpart * 3)] = false;

			newVehicle.GetComponent<carstatistica> ().s1 [(setpart * 3)] = true;
			newVehicle.GetComponent<carstatistica> ().e1 [(setpart * 3)] = true;
			// Both arrays are saved whole, under keys suffixed with the current car index,
			// together with the "t2save" flag.
			PlayerPrefsX.SetBoolArray ("s2save" + currentcar, newVehicle.GetComponent<carstatistica> ().s1);
			PlayerPrefsX.SetBoolArray ("e2save" + currentcar, newVehicle.GetComponent<carstatistica> ().e1);
			PlayerPrefsX.SetBool ("t2save" + currentcar, true);
			part = -2;
			break;
		case 2:
			if (newVehicle.GetComponent<carstatistica> ().s1 [1 + (setpart * 3)] == false) {
				playermoneycount -= newVehicle.GetComponent<carstatistica> ().h1 [1 + (setpart * 3)];
				PlayerPrefs.SetInt("plmoney", playermoneycount);
			}
			newVehicle.GetComponent<carstatistica> ().e1 [2 + (setpart * 3)] = false;
			newVehicle.GetComponent<carstatistica> ().e1 [(setpart * 3)] = false;

			newVehicle.GetComponent<carstatistica> ().s1 [1 + (setpart * 3)] = true;
			newVehicle.GetComponent<carstatistica> ().e1 [1 + (setpart * 3)] = true;
			PlayerPrefsX.SetBoolArray ("s2save" + currentcar, newVehicle.GetComponent<carstatistica> ().s1);
			PlayerPrefsX.SetBoolArray ("e2save" + currentcar, newVehicle.GetComponent<carstatistica> ().e1);
			PlayerPrefsX.SetBool ("t2save" + currentcar, true);
			part = -2;
			break;
		case 3:
			if (newVehicle.GetComponent<carstatistica> ().s1 [2 + (setpart * 3)] == false) {
				playermoneycount -= newVehicle.GetComponent<carstatistica> ().h1 [2 + (setpart * 3)];
				PlayerPrefs.SetInt("plmoney", playermoneycount);
			}
			newVehicle.GetComponent<carstatistica> ().e1 [(setpart * 3)] = false;
			newVehicle.GetComponent<carstatistica> ().e1 [1 + (setpart * 3)] = false;

			newVehicle.GetComponent<carstatistica> ().s1 [2 + (setpart * 3)] = true;
			newVehicle.GetComponent<carstatistica> ().e1 [2 + (setpart * 3)] = true;
			PlayerPrefsX.SetBoolArray ("s2save" + currentcar, newVehicle.GetComponent<carstatistica> ().s1);
			PlayerPrefsX.SetBoolArray ("e2save" + currentcar, newVehicle.GetComponent<carstatistica> ().e1);
			PlayerPrefsX.SetBool ("t2save" + currentcar, true);
			part = -2;
			break;
		// Clears e1 on all three slots of the group but keeps their s1 flags, so nothing is
		// charged again.
		case 4:
			newVehicle.GetComponent<carstatistica> ().e1 [(setpart * 3)] = false;
			newVehicle.GetComponent<carstatistica> ().e1 [1 + (setpart * 3)] = false;
			newVehicle.GetComponent<carstatistica> ().e1 [2 + (setpart * 3)] = false;
			PlayerPrefsX.SetBoolArray ("s2save" + currentcar, newVehicle.GetComponent<carstatistica> ().s1);
			PlayerPrefsX.SetBoolArray ("e2save" + currentcar, newVehicle.GetComponent<carstatistica> ().e1);
			PlayerPrefsX.SetBool ("t2save" + currentcar, true);
			part = -2;
			break;
		}
		}
	}

	/// <summary>
	/// Steps to the previous car and wraps from index 0 to the last one; for example, with 5 cars,
	/// 0 becomes 4. Any object tagged Player is destroyed first, so only one car exists.
	/// </summary>
	IEnumerator spnprew ()
	{
		if (spawned == true) {
						Destroy (GameObject.FindWithTag ("Player"));
						currentcar--;
						if (currentcar == -1) {
								currentcar = cars.Length - 1;
						} else if (currentcar > cars.Length - 1) {
								currentcar = 0;
						}
				newVehicle = Instantiate (cars [currentcar], spawnPoint, Quaternion.LookRotation (spawnRot, GlobalControl.worldUpDir));
						yield return new WaitForSeconds (0.5f);
						spawned = true;
				}
	}
	
	/// <summary>
	/// Steps to the next car and wraps past the end; with 5 cars, 4 becomes 5, which exceeds 4, so
	/// it becomes 0.
	/// </summary>
	IEnumerator spnnext ()
	{
		if (spawned == true) {
						Destroy (GameObject.FindWithTag ("Player"));
						currentcar++;
						if (currentcar == -1) {
								currentcar = cars.Length;
						} else if (currentcar > cars.Length - 1) {
								currentcar = 0;
						}
			
			newVehicle = Instantiate (cars [currentcar], spawnPoint, Quaternion.LookRotation (spawnRot, GlobalControl.worldUpDir));
						yield return new WaitForSeconds (0.5f);
						spawned = true;
				}
	}
	/// <summary>
	/// Unlike the stepping coroutines, this one ignores spawned and always replaces any
	/// Player-tagged object with the saved car.
	/// </summary>
	IEnumerator strtspawn ()
	{
		if (GameObject.FindWithTag ("Player") != null) {
						Destroy (GameObject.FindWithTag ("Player"));
				}
				if (resourceName != string.Empty) {
						cars = Resources.LoadAll<GameObject> ("cars");
				}
		// The saved index must be within the loaded cars array, or the Instantiate below throws.
		currentcar = PlayerPrefs.GetInt ("carsave");
			
				newVehicle = Instantiate (cars [currentcar], spawnPoint, Quaternion.LookRotation (spawnRot, GlobalControl.worldUpDir));
				yield return new WaitForSeconds (0.5f);
				spawned = true;
		}
}
