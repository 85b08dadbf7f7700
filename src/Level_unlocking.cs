/*
 * Keeps missions two to five locked on the selection screen until a saved flag unlocks them. Start
 * locks all four by hiding each button and showing its image, then Update reads the string flags
 * that Menu.FunNext saves and swaps button and image for each cleared mission. Escape returns to
 * the scene named "Menu".
 */
using UnityEngine;

public class Level_unlocking : MonoBehaviour {
	public GameObject btn_mission2,btn_mission3,btn_mission4,btn_mission5;
	public GameObject img_mission2,img_mission3,img_mission4,img_mission5;
	// Use this for initialization
	void Start () {
		// Start always locks; unlocking is left to Update, which runs before the first rendered
		// frame, so cleared missions still appear open.
		btn_mission2.SetActive (false);
		img_mission2.SetActive (true);
		btn_mission3.SetActive (false);
		img_mission3.SetActive (true);
		btn_mission4.SetActive (false);
		img_mission4.SetActive (true);
		btn_mission5.SetActive (false);
		img_mission5.SetActive (true);
		AdsManager.SharedObject ().ShowBanner();
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.LoadLevel ("Menu");
		}
		// Only the exact string "True" unlocks; a missing key or any other stored value leaves the
		// mission locked.
		if (PlayerPrefs.GetString ("MissiontwoClear") == "True") {
			btn_mission2.SetActive (true);
			img_mission2.SetActive (false);
		}
		if (PlayerPrefs.GetString ("MissionthreeClear") == "True") {
			btn_mission3.SetActive (true);
			img_mission3.SetActive (false);
		}
		if (PlayerPrefs.GetString ("MissionfourClear") == "True") {
			btn_mission4.SetActive (true);
			img_mission4.SetActive (false);
		}
		if (PlayerPrefs.GetString ("MissionfiveClear") == "True") {
			btn_mission5.SetActive (true);
			img_mission5.SetActive (false);
		}
	}
}
