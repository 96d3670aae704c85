/*
 * Spawns the saved car at its spawn point and keeps its VehicleParent; CtrlVoid shows the buttons
 * only for 1, and PauseVoid stops time by setting its scale to 0.
 */
using UnityEngine;

public class VehicleMenu : MonoBehaviour {

	public Vector3 spawnPoint;
	public Vector3 spawnRot;
	public GameObject newVehicle;
	public VehicleParent vp;
	public GameObject buttons;
	public bool pause;

	void Awake () {
		GameObject[] cars = Resources.LoadAll<GameObject> ("cars");
		newVehicle = Instantiate (cars [PlayerPrefs.GetInt ("carsave")], spawnPoint, Quaternion.LookRotation (spawnRot, GlobalControl.worldUpDir));
		vp = newVehicle.GetComponent<VehicleParent> ();
	}

	public void CtrlVoid (int ctrl) {
		buttons.SetActive (ctrl == 1);
	}

	public void PauseVoid (bool p) {
		pause = p;
		Time.timeScale = p ? 0 : 1;
	}
}
