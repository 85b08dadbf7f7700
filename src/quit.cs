/*
 * Swaps the main menu panel for the quit confirmation panel whenever Escape is pressed in the
 * scene named "Menu". The static isQuit holds the choice, and Menu.FunCancel also clears it.
 */
using UnityEngine;

public class quit : MonoBehaviour {
	public GameObject img_quit;
	public GameObject img_menu;
	public static bool isQuit;
	// Use this for initialization
	void Start () {
		// Restores time, since pausing in a level sets the global timeScale to 0.
		Time.timeScale = 1;
		isQuit = false;
		AdsManager.SharedObject ().ShowBanner();
	}
	
	// Update is called once per frame
	void Update () {
		if (Application.loadedLevelName.Equals ("Menu") && Input.GetKeyDown (KeyCode.Escape)) {
			isQuit = !isQuit;
		}
		
		if (isQuit) {
			img_menu.SetActive(false);
			img_quit.SetActive(true);
		} 
		else if(!isQuit)
		{
			img_menu.SetActive(true);
			img_quit.SetActive(false);
		}
	}
}
