/*
 * Button handlers for the menu and in-level UI. They load scenes by build index or by name, open
 * store pages per platform, quit, retry, toggle the pause flag that Gui_controller reads, and
 * dismiss the quit panel through quit.isQuit. FunNext picks the next mission from
 * Gui_controller.zombieskilled and saves the unlock flag that Level_unlocking reads.
 */
using UnityEngine;

public class Menu : MonoBehaviour {
	public bool soundplay;
	public AudioClip btn_click;
	public GameObject img_quit;
	public GameObject img_menu;
	public string loadedLevel;
public bool admin=true;
	void Start () {
	}
	void Update()
	{	
	}
	/// <summary>
	/// Build index 1; the level buttons below use indices 2 to 6 and FunBack uses 0, so these
	/// handlers depend on the scene order in the build settings.
	/// </summary>
	public void FuncGamePlay()
	{
		Application.LoadLevel (1);
		
	}
	public void Rate()
	{
		// Any platform other than Android, the editor included, takes the second branch.
		if (Application.platform == RuntimePlatform.Android){
			
			// open the store page if the game is running on android
			
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.zombie.sniper.mission");
			
		}
		else{
			// open the store page if the game is running on iphone
			
			Application.OpenURL("https://itunes.apple.com/us/app/zombie-sniper-mission/id0000000000?ls=1&mt=8");	
		}
		
	}
	public void FuncMore()
	{
		if (Application.platform == RuntimePlatform.Android){
			
			// open the developer page if the game is running on android
			
			Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
			
		}
		else{
			// open the developer page if the game is running on iphone
			
			Application.OpenURL("https://itunes.apple.com/us/developer/example-developer/id0000000000");	
		}
		
	}
	public void FunLevelOne()
	{
		Application.LoadLevel (2);
		
	}
	public void FunLevelTwo()
	{
		Application.LoadLevel (3);
		
	}
	public void FunLevelThree()
	{
		Application.LoadLevel (4);
		
	}
	public void FunLevelFour()
	{
		Application.LoadLevel (5);
		
	}
	public void FunLevelFive()
	{
		Application.LoadLevel (6);
		
	}			
	public void FunBack()
	{
		Application.LoadLevel (0);
		
	}
	public void FunQuit()
	{
		Application.Quit();
	}
	public void FunCancel()
	{
		// Clearing the static flag makes quit.Update switch back to the menu image on its next
		// frame.
		quit.isQuit = false;
	}
	public void FunRetry()
	{
		// score is static and survives the reload, so it is zeroed here.
		Application.LoadLevel (Application.loadedLevel);
		Gui_controller.score = 0;
	}
	public void FunPause()
	{
		// Flips the same static flag Gui_controller reads in OnGUI; the banner is hidden only when
		// this toggle resumes play.
		Gui_controller.isPause= !Gui_controller.isPause;
		if(!Gui_controller.isPause)
		{
			AdsManager.SharedObject ().HideBanner ();
		}
	}
	public void FunNext()
{
	// The kill count selects the next mission: 3 goes to Mission2, 5 to Mission3, 6 to Mission4, 8
	// to Mission5; any other count does nothing.
	if (Gui_controller.zombieskilled == 3) {
		
		// Requesting the scene load does not end this method, so the unlock flag below is still
		// stored and saved.
		Application.LoadLevel("Mission2");
		PlayerPrefs.SetString("MissiontwoClear","True");
		PlayerPrefs.Save();
	}
	else if (Gui_controller.zombieskilled == 5) {
		
		Application.LoadLevel("Mission3");
		PlayerPrefs.SetString("MissionthreeClear","True");
		PlayerPrefs.Save();
	}
	else if (Gui_controller.zombieskilled == 6) {
		
		Application.LoadLevel("Mission4");
		PlayerPrefs.SetString("MissionfourClear","True");
		PlayerPrefs.Save();
	}
	else if (Gui_controller.zombieskilled == 8) {
		
		Application.LoadLevel("Mission5");
		PlayerPrefs.SetString("MissionfiveClear","True");
		PlayerPrefs.Save();
	}
}
}
