using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Drives the in-game HUD, pause, and the three end states: mission complete, civilians reached,
/// and game over.
/// </summary>
public class Gui_controller : MonoBehaviour {
	public Text uscore;
	public Text ubestscore;
	public bool levelcomplete,humankilled,levelfailed,pausemenu,escapekey;
	public static int totalscore;
	public static int score;				// variable to store user score
	public static bool gameOver;			// variable for following the game condition
	public static bool missionComplete;		//	 mission complete
	public static bool isPause;				//	bool variable to observe pause button
	public static int zombieskilled=0;		//	static variable to observer the zombies killed
	public int killedzombies = 0;			//	zombie kill mission count 
	public int highscore;					// variable to store the high score
	public int left,top,width,height;		// left 
	public GUIStyle style;					// custom style for buttons
	public static bool bonusScore ;				//	bonus score 
	public Texture2D scoretexture;			//	custom score texture
	public Texture2D bestscoretexture;		//	custom best score texture
	public GUIStyle img_gamepause;			//	texture to pause the game
	public GameObject camera;				//	pause menu camera
	public GameObject img_pause;			//	game pause texures
	public GameObject img_levelfailedCivilian;//	failed mission
	public GameObject img_levelfailedZombies;//	 game end texture
	public GameObject img_levelcomplete;	//	mission complete texture
	public GameObject player;				//	player gameobject
	public GameObject score_textures;			//	score texture to be shown
	public static bool functioncall = false;//	 civilian reached setter
	public static bool pausefunctioncall= false;//	 pause function setter
	public GUISkin customskin;				//	custom skin to user 
	public static bool missioncomp = false;//	 mission complete setter

	public Transform actioncamera;

	/// <summary>
	/// Statics outlive a scene load, so every one this class reads is reset here. Otherwise a retry
	/// would start already paused, over or complete.
	/// </summary>
	void Start () {
		isPause=false;
		score = 0;
		// These flags start true and are cleared on first use. Each end state and the pause menu
		// therefore show ads only once per scene, even though they run every frame.
		levelcomplete = true;
		levelfailed = true;
		humankilled = true;
		pausemenu = true;
		escapekey = true;
		Time.timeScale=1;
		camera.SetActive(false);
		pausefunctioncall = false;
		img_pause.SetActive(false);
		img_levelfailedCivilian.SetActive(false);
		img_levelfailedZombies.SetActive(false);
		img_levelcomplete.SetActive(false);
		functioncall = false;
		missioncomp = false;
		bonusScore = true;
		score_textures.SetActive (false);
		zombieskilled = 0;

		// Throws in Start if the scene has no object named "AS_ActionCamera". Update and OnGUI
		// dereference actioncamera every frame.
		actioncamera=GameObject.Find("AS_ActionCamera").transform;
		style.normal.textColor =Color.red;		// set color to red
		highscore = PlayerPrefs.GetInt ("HighScore");			// get high score 
		gameOver = false;
		// Font size scales with screen height. For example, a 1080 px screen gives 72.
		customskin.customStyles [1].fontSize = Screen.height / 15;
		
		AdsManager.SharedObject ().HideBanner();

	}
	
	void Update () {
		if (Input.GetKeyDown ("p")) {
			isPause=true;
		}
		// Escape toggles pause only during live play, and not while the action camera is showing.
		if(!gameOver && !missioncomp && !functioncall)
		{
		if(!actioncamera.GetComponent<Camera>().enabled)
		{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
				FunGamePause();

		}
		}
		}
		// Runs once, when the kill count passes this scene's target. Clearing bonusScore stops it
		// repeating every frame. The complete screen appears 2 seconds later, and the 5000 bonus
		// is added at once.
		if (zombieskilled > killedzombies && bonusScore) {
			Invoke("MissionComplete",2);
			score += 5000;
			bonusScore =false;
			PlayerPrefs.GetInt("killedzombies", zombieskilled);

			highscore = PlayerPrefs.GetInt ("HighScore", score);
			print ("Your Total Score is: "+totalscore);
			PlayerPrefs.SetInt("Score",score);
			// totalscore is static, so it keeps adding across scenes. Each cleared mission adds
			// its final score to it.
			totalscore += PlayerPrefs.GetInt ("Score", 0);
			PlayerPrefs.Save();
		}
		// HighScore can be written from two places, the total here and the single-run score below.
		// Whichever exceeds the cached value last wins.
		if (totalscore > highscore) {
			highscore  = PlayerPrefs.GetInt ("HighScore", 0);
			PlayerPrefs.SetInt ("HighScore", totalscore);						//	setting high scores to user preference
			PlayerPrefs.Save();
		}
		// functioncall is set by followcivilian once a civilian is reached. This runs every frame
		// after that, so the ad guard inside matters.
		if (functioncall) 
		{
				FunCivilainKilled();
		} 
		// gameOver stays true, so a new 2-second Invoke is queued every frame. GameOver itself
		// runs repeatedly.
		if(gameOver)
		{
			Invoke("GameOver",2f);
		}

		if(score>highscore)															// check if score is greater then high score then set high score
		{
		PlayerPrefs.SetInt("HighScore",score);										//	set users preference 
		PlayerPrefs.Save();
		highscore= PlayerPrefs.GetInt ("HighScore", 0);
		}
	}
	/// <summary>
	/// Shared toggle for the Escape key. Ads are shown only when entering pause, and the banner is
	/// hidden when leaving.
	/// </summary>
	public void FunGamePause()
	{
		isPause=!isPause;
		if(isPause)
		{
			AdsManager.SharedObject ().ShowInterstitialAd();
			AdsManager.SharedObject ().ShowBanner();

		}
		if(!isPause)
		{
			AdsManager.SharedObject ().HideBanner ();

		}
	}
	//	following function calls when mission is complete
	void MissionComplete()
	{
		// Completes only if a "human" object still exists. If every civilian is gone by then, the
		// screen never appears.
		if(GameObject.FindWithTag("human")){
			if(levelcomplete)
			{
				AdsManager.SharedObject ().ShowInterstitialAd();
				AdsManager.SharedObject ().ShowBanner();
				levelcomplete = false;
			}
			missioncomp=true;
			Destroy(GameObject.FindWithTag("Player"));							//	destroy player object
			camera.SetActive(true);
			img_levelcomplete.SetActive(true);									//	set mission complete texture true (active)
		}
	}
	//	following function calls when game over
	void GameOver()
	{
		if(levelfailed)
		{
			AdsManager.SharedObject ().ShowInterstitialAd();
			AdsManager.SharedObject ().ShowBanner();
			levelfailed = false;
		}
		Destroy(GameObject.FindWithTag("Zombie"));								//	destroy a zombie in scene
		img_levelfailedCivilian.SetActive(true);								//	set true level failed texture
		Destroy(GameObject.FindWithTag("sight"));
		Destroy(player);
		camera.SetActive (true);
	}
//	functn to civilian killed
	public void FunCivilainKilled()
	{
		if(humankilled)
		{
			AdsManager.SharedObject ().ShowInterstitialAd();
			AdsManager.SharedObject ().ShowBanner();
			humankilled = false;
		}
		Destroy(GameObject.FindWithTag("Player"));
		Destroy (GameObject.FindWithTag ("sight"));
		Destroy(GameObject.FindWithTag("Zombie"));							//	destroy a zombie in scene
		camera.SetActive(true);
		img_levelfailedZombies.SetActive(true);								//	set true level failed texture
	}
	/// <summary>
	/// Immediate-mode GUI. It runs several times per frame, so every state change below must be
	/// safe to repeat.
	/// </summary>
	void OnGUI()
	{
		GUI.skin = customskin;

		// The score text is frozen once bonusScore is cleared. The bonus-added score still counts
		// toward the high score.
		if (!isPause && !gameOver && bonusScore  && !functioncall && !actioncamera.GetComponent<Camera>().enabled){			//	if user not paust the game
			uscore.text = ""+score;										//	display the user score
			ubestscore.text=""+highscore;								//	display best score of user
		}
		
		if(!isPause && !gameOver &&!missioncomp &&!functioncall&& !actioncamera.GetComponent<Camera>().enabled)				//	check for pause functionality
		{
			score_textures.SetActive(true);
			// Square button in the top-right corner, sized from screen width. For example, a 1000
			// px width gives an 80 px button at x=910, y=10.
			if(GUI.Button( new Rect(Screen.width- Screen.width*0.09f, Screen.width*0.01f, Screen.width*0.08f, Screen.width*0.08f), "", img_gamepause))

			{
				
				isPause=true;													//	bool pause to true
				
				AdsManager.SharedObject ().ShowBanner();
				AdsManager.SharedObject ().ShowInterstitialAd();	

			}
		}
		else
		{
			score_textures.SetActive(false);
		}
		if(isPause)															// check if game is in pause state
		{
			if(pausemenu)
			{
				AdsManager.SharedObject ().ShowBanner ();
				AdsManager.SharedObject ().ShowInterstitialAd();
				pausemenu = false;
			}
			// Freezing time also stops the Invoke timers queued for the end screens until unpause.
			Time.timeScale=0;												// set time scale to 0 
			Destroy (GameObject.FindWithTag ("sight"));

			img_pause.SetActive(true);										// set true background texture of pause 
			if (player) {
				player.SetActive (false);									// set false player
			}
			camera.SetActive(true); 										// set camera to active
		}
		// Leaving pause restores time and the player, unless the action camera is active.
		if(!isPause && !actioncamera.GetComponent<Camera>().enabled)													// check for pause state to false
		{
			Time.timeScale=1;												// set time scale to 1
			
			img_pause.SetActive(false);										// remove pause text
			if(player)
			{
				player.SetActive(true);										// set player to again active player true
			}

			if(!gameOver && !missioncomp && !functioncall)					// check if game is still in play
			{
				camera.SetActive(false);									// set pause menu camera inactive
			}
		}
	}
}
