/*
 * Keeps the global audio volume and the on and off buttons in step with the "sound" PlayerPrefs
 * value, 1 for on and 0 for off. Start treats a missing key as 1; the two button handlers set and
 * save the value.
 */
using UnityEngine;

public class soundonoff : MonoBehaviour {
	public GameObject sound_on;
	public GameObject sound_off;
	// Use this for initialization
	void Start () {
		if(!PlayerPrefs.HasKey("sound"))
		{
		PlayerPrefs.SetInt("sound",1);
		}
		// A stored value other than 0 or 1 matches neither branch and leaves the volume and both
		// buttons as they are.
		if(PlayerPrefs.GetInt("sound") ==0)
		{
			AudioListener.volume=0;
			sound_on.SetActive(false);
			sound_off.SetActive(true);
		}
		else if(PlayerPrefs.GetInt("sound") ==1)
		{
			AudioListener.volume=1;
			sound_on.SetActive(true);
			sound_off.SetActive(false);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void FunSoundOn()
	{
		AudioListener.volume = 1;
		PlayerPrefs.SetInt ("sound", 1);
		PlayerPrefs.Save();
		print ("I am in : 1");
		sound_on.SetActive (true);
		sound_off.SetActive (false);
	}
	
	public void FunSoundOff()
	{
		
		print ("I am in : 0");
		AudioListener.volume = 0;
		PlayerPrefs.SetInt ("sound", 0);
		PlayerPrefs.Save();
		
		
		sound_on.SetActive (false);
		sound_off.SetActive (true);
	}
}
