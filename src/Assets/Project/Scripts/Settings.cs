/*
 * Drives a settings menu. Start loads saved shadow, music, volume, quality and control choices
 * from PlayerPrefs and PlayerPrefsX, sets the toggle icons and applies the choices. Button
 * handlers only change fields. Update then applies gmode and ctrl and saves them every frame, and
 * it steps the volume while sp holds. When a VehicleMenu sits on the same object, its pause flag
 * decides the listener volume.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class Settings : MonoBehaviour {

	public Light dlight;
	public bool shad;

	/// <summary>
	/// Static, so it keeps its value across scene loads: the music prefab is spawned only by the
	/// first Start that sees it false, and later instances find that object by the "music" tag.
	/// </summary>
	public static bool muscreated;
	public GameObject shx;
	public GameObject shv;

	public bool mus;
	public bool musch;
	public GameObject mx;
	public GameObject mv;

	public GameObject musicpref;
	public GameObject musicprefinscene;

	public int gmode;
	public Text gtext;

	public int soundloud;
	public bool soundch;
	/// <summary>
	/// Set by Setsp or Setmp; Update raises the level by one each frame while it is exactly 1,
	/// lowers it while it is exactly -1, and leaves it alone for any other value.
	/// </summary>
	[System.NonSerialized] public float sp;
	public Text stext;

	public int ctrl;
	public Text ctext;

	void Start(){
		shad = PlayerPrefsX.GetBool ("shadowssave");
		gmode = PlayerPrefs.GetInt ("qual");

		if (shad == false) {
			shx.gameObject.SetActive (true);
			shv.gameObject.SetActive (false);
			dlight.shadows = LightShadows.None;
		} else {
			shv.gameObject.SetActive (true);
			shx.gameObject.SetActive (false);
			dlight.shadows = LightShadows.Soft;
		}

		// False until music() has run once; until then mus defaults to true and the icons keep
		// their scene state.
		musch = PlayerPrefsX.GetBool ("musschsave");

		if (musch == true) {
			mus = PlayerPrefsX.GetBool ("musssave");

			if (mus == false) {
				mv.gameObject.SetActive (false);
				mx.gameObject.SetActive (true);
			} else {
				mv.gameObject.SetActive (true);
				mx.gameObject.SetActive (false);
			}
		} else {
			mus = true;
		}

		soundch = PlayerPrefsX.GetBool ("soundchsave");

		// If the volume was never changed, it starts at 100 and stext keeps its scene text.
		if (soundch == false) {
			soundloud = 100;
		} else {
			soundloud = PlayerPrefs.GetInt ("soundlvl");
			stext.text = soundloud.ToString ();
		}

		// Maps 0..100 to the listener's 0..1 range, e.g. 75 gives 0.75.
		AudioListener.volume = soundloud / 100f;

		ctrl = PlayerPrefs.GetInt ("ctrls");

		if (muscreated == false) {
			Instantiate (musicpref, transform.position, transform.rotation);
			muscreated = true;
		}

		musicprefinscene = GameObject.FindWithTag ("music");
	}

	/// <summary>
	/// Cycles 0, 1, 2 and back to 0; an out-of-range 3 stays unchanged.
	/// </summary>
	public void graficspl(){
		if (gmode == 2) {
			gmode = 0;
		} else if (gmode < 3) {
			gmode++;
		}
	}
	public void graficsml(){
		if (gmode == 0) {
			gmode = 2;
		} else if (gmode > -1) {
			gmode--;
		}
	}

	public void shadows(){
		if (shad == false) {
			shad = true;
			PlayerPrefsX.SetBool ("shadowssave", shad);
			shv.gameObject.SetActive (true);
			shx.gameObject.SetActive (false);
			dlight.shadows = LightShadows.Soft;
		} else {
			shad = false;
			PlayerPrefsX.SetBool ("shadowssave", shad);
			shv.gameObject.SetActive (false);
			shx.gameObject.SetActive (true);
			dlight.shadows = LightShadows.None;
		}
	}

	public void controlspl(){
		// Resetting 1 to -1 lets the increment below wrap it to 0, so the value alternates between
		// 0 and 1.
		if (ctrl == 1) {
			ctrl = -1;
		}
		if (ctrl < 2) {
			ctrl++;
		}
	}
	public void controlsml(){
		// Setting 0 to 2 lets the decrement below turn it into 1.
		if (ctrl == 0) {
			ctrl = 2;
		}
		if (ctrl > -1) {
			ctrl--;
		}
	}

	public void Setsp (float f){
		sp = f;
		PlayerPrefsX.SetBool ("soundchsave", true);
	}
	public void Setmp (float f){
		sp = f;
		PlayerPrefsX.SetBool ("soundchsave", true);
	}

	public void music(){
		if (mus == false) {
			mus = true;
			PlayerPrefsX.SetBool ("musssave", mus);
			mv.gameObject.SetActive (true);
			mx.gameObject.SetActive (false);

			PlayerPrefsX.SetBool ("musschsave", true);

			musicprefinscene.GetComponent<music> ().isPlaying = true;

		} else {
			mus = false;
			PlayerPrefsX.SetBool ("musssave", mus);
			mv.gameObject.SetActive (false);
			mx.gameObject.SetActive (true);

			PlayerPrefsX.SetBool ("musschsave", true);

			musicprefinscene.GetComponent<music> ().isPlaying = false;
		}
	}

	void Update () {

		// Quality index order differs from gmode: 0 uses level 1, 1 uses level 2, and 2 uses level
		// 0.
		switch (gmode) {
		default:
			break;
		case 0:
			QualitySettings.SetQualityLevel (1, true);
			gtext.text = "DEFAULT";
			PlayerPrefs.SetInt ("qual", gmode);
			break;
		case 1:
			QualitySettings.SetQualityLevel (2, true);
			gtext.text = "GOOD";
			PlayerPrefs.SetInt ("qual", gmode);
			break;
		case 2:
			QualitySettings.SetQualityLevel (0, true);
			gtext.text = "LOW";
			PlayerPrefs.SetInt ("qual", gmode);
			break;
		}

		switch (ctrl) {
		default:
			break;
		case 0:
			PlayerPrefs.SetInt ("ctrls", ctrl);
			if (GetComponent<VehicleMenu> () != null) {
				GetComponent<VehicleMenu> ().CtrlVoid (ctrl);
			}
			ctext.text = "ACCELEROMETER";
			break;
		case 1:
			PlayerPrefs.SetInt ("ctrls", ctrl);
			if (GetComponent<VehicleMenu> () != null) {
				GetComponent<VehicleMenu> ().CtrlVoid (ctrl);
			}
			ctext.text = "BUTTONS";
			break;
		}

		if (sp == 1f && soundloud < 100) {
			soundloud++;
			stext.text = soundloud.ToString ();
			PlayerPrefs.SetInt ("soundlvl", soundloud);
			// With a VehicleMenu present, the pause block at the end sets the volume instead.
			if (GetComponent<VehicleMenu> () == null) {
				AudioListener.volume = soundloud / 100f;
			}
		} else if (sp == -1f && soundloud > 0) {
			soundloud--;
			stext.text = soundloud.ToString ();
			PlayerPrefs.SetInt ("soundlvl", soundloud);
			if (GetComponent<VehicleMenu> () == null) {
				AudioListener.volume = soundloud / 100f;
			}
		}

		// At zero the label reads OFF instead of a number.
		if (soundloud == 0) {
			stext.text = "OFF";
			PlayerPrefs.SetInt ("soundlvl", soundloud);
			AudioListener.volume = soundloud / 100f;
		}

		// Runs last, so a paused VehicleMenu mutes audio whatever was set earlier in this frame.
		if (GetComponent<VehicleMenu> () != null && GetComponent<VehicleMenu> ().pause == true) {
			AudioListener.volume = 0f;
		} else if (GetComponent<VehicleMenu> () != null && GetComponent<VehicleMenu> ().pause == false) {
			AudioListener.volume = soundloud / 100f;
		}
	}
}
