/*
 * Starts loading the scene at build index 1 when launch is called.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class mobinnputmenu : MonoBehaviour {

	public void launch () {
		SceneManager.LoadSceneAsync (1);
	}
}
