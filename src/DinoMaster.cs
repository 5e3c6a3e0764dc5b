/*
 * Sets up and runs one level. Start spawns a per-level number of prefabs, loaded as Dino1 to
 * Dino5, at numbered spawn points and sets the level's time and speed values. Update turns Escape
 * into a quit-menu toggle and applies the pause flag to Time.timeScale. OnGUI draws the weapon HUD
 * and the pause and quit menus. Each menu hides the player, disables the TouchController on CF-FPP
 * and silences this object's audio and the Truck's, then restores them on leaving.
 */
using UnityEngine;

public class DinoMaster : MonoBehaviour {
	
	public Texture2D wlktext;
	
	public Rect walkR;
	
	public Texture2D M4TExt;
	
	public Rect M4R;
	
	public Texture2D ShortGunTExt;
	
	public Rect ShortGunR;
	
	public Texture2D pistolText;
	
	public Rect pistolR;
	
	public GUIStyle pauseStyle;
	
	public Rect pauseR;
	
	public Texture2D pauseBGText;
	
	public Rect PausebgR;
	
	public Texture2D GpauseText;
	
	public Rect GpauseR;
	
	public GUIStyle MainMenuStyel;
	
	public Rect MainMenuR;
	
	public GUIStyle ResumeStyle;
	
	public Rect ResumeR;
	
	public GUIStyle RestartStyel;

	public Rect RestartR;
	
	public Texture2D EscapeBGText;

	public Rect EscapeR;
	
	public GUIStyle YesStyel;
	
	public Rect yesR;
	
	public GUIStyle noStyle;
	
	public Rect noR;
	
	public bool isEscapeClicked;
	
	public GameObject[] SpawnPoints;
	
	public bool isPauseClicked;

	public float totaltime;

	public GameObject[] dinoAll;

	public int totalDinoInLevel;

	public GameObject player;

	public float CareSpeed;

	private float native_height = 800f;
	private float native_width = 1280f;

	public int adAds;

	public static GameObject LoadingObj;
	public static GameObject ControlObj;

	void Start()
	{

		LoadingObj = GameObject.Find("Canvas");
		ControlObj = GameObject.Find("CF-FPP");	
		
		// The Canvas is stored in LoadingObj before it is hidden, because GameObject.Find cannot
		// locate inactive objects later.
		LoadingObj.gameObject.SetActive(false);

		UnityEngine.Advertisements.Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID");
		Heyzap.HeyzapAds.Start ("YOUR_HEYZAP_PUBLISHER_ID",Heyzap.HeyzapAds.FLAG_NO_OPTIONS);
		Heyzap.HZVideoAd.Fetch ();
		Heyzap.HZInterstitialAd.Fetch ();
		adAds = 1;
		
		
		isPauseClicked = false;
		// Spawn points are looked up by the names SpawnPoint_1 to SpawnPoint_22. A missing one
		// leaves a null entry, which only fails if a level spawns at that index.
		SpawnPoints = new GameObject[22];
		for (int i = 0; i < SpawnPoints.Length; i++)
		{
			SpawnPoints[i] = GameObject.Find ("SpawnPoint_" + (i + 1));
		}
		
		dinoAll = new GameObject[5];
		
		for (int i = 0; i < dinoAll.Length; i++)
		{
			
			dinoAll[i] = (GameObject) Resources.Load ("Dino" + (i + 1), typeof (GameObject)); 
		}
		
		// The build index picks the level settings; for example, index 4 spawns 5 prefabs with 110
		// seconds and CareSpeed 4. Any other index leaves totalDinoInLevel at its Inspector value.
		if (Application.loadedLevel == 2)
		{
			totalDinoInLevel = 3;
			totaltime = 90;
			CareSpeed = 3;
		}
		
		else if (Application.loadedLevel == 3)
		{
			totalDinoInLevel = 4;
			totaltime = 100;
			CareSpeed = 3;
			
		}
		
		else if (Application.loadedLevel == 4)
		{
			totalDinoInLevel = 5;
			totaltime = 110;
			CareSpeed = 4;
		}

		else if (Application.loadedLevel == 5)
		{
			totalDinoInLevel = 6;
			totaltime = 130;
			CareSpeed = 5;
		}

		else if (Application.loadedLevel == 6)
		{
			totalDinoInLevel = 8;
			totaltime = 160;
			CareSpeed = 6;
		}
		

		
		// Each of the first totalDinoInLevel spawn points gets one prefab. The int Random.Range
		// excludes its top, so dinoIndex is 0..4 and the same prefab can repeat.
		for (int i = 0; i < totalDinoInLevel; i++)
		{
			int dinoIndex = UnityEngine.Random.Range (0, dinoAll.Length);
			Instantiate (dinoAll[dinoIndex], SpawnPoints[i].transform.position, SpawnPoints[i].transform.rotation);
		}

		// Only the exact strings True and False change the audio; any other stored value leaves it
		// as set in the scene.
		if (PlayerPrefs.GetString("MusicOn") == "True")
		{
			audio.enabled = true;
		}
		if (PlayerPrefs.GetString("MusicOn") == "False")
		{
			audio.enabled = false;
		}


		
	}


	

	
	void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			isEscapeClicked = !isEscapeClicked;
			// A second press closes the quit menu and gives back what it turned off.
			if (!isEscapeClicked)
			{
				player.SetActive(true);
				GameObject.FindGameObjectWithTag("CF-FPP").GetComponent<TouchController>().enabled = true;
				if (PlayerPrefs.GetString("MusicOn") == "True")
				{
					audio.enabled = true;
					GameObject.FindGameObjectWithTag("Truck").GetComponent<AudioSource>().enabled = true;
				}
			}
		}



		// This is reapplied every frame from the pause flag alone, so time runs again at the next
		// Update once the quit menu closes.
		if (isPauseClicked)
		{
			Time.timeScale = 0;
		}
		
		else if(!isPauseClicked)
		{
			Time.timeScale = 1;
		}
		
	}

	
	void OnGUI() {


		// GUI rects are laid out for 1280x800 and stretched per axis; a 1920x1080 screen gives rx
		// 1.5 and ry 1.35.
		float rx = Screen.width / native_width;
		float ry = Screen.height / native_height;
		GUI.matrix = Matrix4x4.TRS (new Vector3 (0, 0, 0), Quaternion.identity, new Vector3 (rx, ry, 1)); 

		if (isEscapeClicked)
		{

			// Opening the quit menu only marks adAds as used, so the next pause shows no ad until
			// Resume sets it back to 1.
			if (adAds ==  1 ){
				adAds = 2;
			}

			player.SetActive(false);

			GameObject.FindGameObjectWithTag("CF-FPP").GetComponent<TouchController>().enabled = false;

			
			
			if (PlayerPrefs.GetString("MusicOn") == "True")
			{
				audio.enabled = false;
				GameObject.FindGameObjectWithTag("Truck").GetComponent<AudioSource>().enabled = false;
			}
			
			
			if (PlayerPrefs.GetString("MusicOn") == "False")
			{
				audio.enabled = false;
				GameObject.FindGameObjectWithTag("Truck").GetComponent<AudioSource>().enabled = false;
			}
			
			Time.timeScale = 0;
			GUI.DrawTexture(EscapeR, EscapeBGText);
			
			if (GUI.Button(yesR, string.Empty, YesStyel))
			{

				player.SetActive(true);
				
				
				GameObject.FindGameObjectWithTag("CF-FPP").GetComponent<TouchController>().enabled = true;
				Application.Quit();
			}
			
			// Cancelling restores audio according to the setting, then reloads the current level
			// instead of only closing the menu.
			if (GUI.Button(noR, string.Empty, noStyle))
			{


				
				if (PlayerPrefs.GetString("MusicOn") == "True")
				{
					audio.enabled = true;
					GameObject.FindGameObjectWithTag("Truck").GetComponent<AudioSource>().enabled = true;
				}

				if (PlayerPrefs.GetString("MusicOn") == "False")
				{
					audio.enabled = false;
					GameObject.FindGameObjectWithTag("Truck").GetComponent<AudioSource>().enabled = false;
				}

				Application.LoadLevel (Application.loadedLevel);

				player.SetActive(true);
				
				
				GameObject.FindGameObjectWithTag("CF-FPP").GetComponent<TouchController>().enabled = true;
			}
		}


		// The HUD shows only while no menu is open and neither GameOver nor Complt is set. Because
		// it is hidden during pause, this toggle only ever turns pause on.
		if  (!isPauseClicked && !isEscapeClicked && !gameObject.GetComponent<LevelCmpltGmOverDino>().GameOver && !gameObject.GetComponent<LevelCmpltGmOverDino>().Complt){
			GUI.DrawTexture (walkR, wlktext);
			GUI.DrawTexture (M4R, M4TExt);
			GUI.DrawTexture (ShortGunR, ShortGunTExt);
			GUI.DrawTexture (pistolR, pistolText);
			if (GUI.Button (pauseR, string.Empty, pauseStyle))
			{
				isPauseClicked = !isPauseClicked;
			}
		}



		if (isPauseClicked)
		{
			if (adAds ==  1 ){
				print ("PAUSE");
				// adAds moves to 2 only when an ad was ready, so an unready ad is tried again on
				// each GUI pass while paused.
				if ( UnityEngine.Advertisements.Advertisement.IsReady() ){
					UnityEngine.Advertisements.Advertisement.Show();
					adAds = 2;
				}
			}

			player.SetActive(false);

			GameObject.FindGameObjectWithTag("CF-FPP").GetComponent<TouchController>().enabled = false;
			// Clearing the quit flag keeps the two menus from being drawn together.
			isEscapeClicked = false;
			
			
			if (PlayerPrefs.GetString("MusicOn") == "True")
			{
				audio.enabled = false;
				GameObject.FindGameObjectWithTag("Truck").GetComponent<AudioSource>().enabled = false;
			}
			
			
			if (PlayerPrefs.GetString("MusicOn") == "False")
			{
				audio.enabled = false;
				GameObject.FindGameObjectWithTag("Truck").GetComponent<AudioSource>().enabled = false;
			}
			
			
			Time.timeScale = 0;
			GUI.DrawTexture(PausebgR, pauseBGText);
			GUI.DrawTexture (GpauseR, GpauseText);
			
			if(GUI.Button(MainMenuR, string.Empty, MainMenuStyel))
			{


				player.SetActive(true);
				
				
				GameObject.FindGameObjectWithTag("CF-FPP").GetComponent<TouchController>().enabled = true;
				// Time.timeScale persists across level loads, so it is set back to 1 here, or the
				// loaded scene would start frozen.
				Application.LoadLevel (0);
				isPauseClicked =false;
				Time.timeScale = 1;

				if (PlayerPrefs.GetString("MusicOn") == "True")
				{
					audio.enabled = true;
					GameObject.FindGameObjectWithTag("Truck").GetComponent<AudioSource>().enabled = true;
				}
				
				
				if (PlayerPrefs.GetString("MusicOn") == "False")
				{
					audio.enabled = false;
					GameObject.FindGameObjectWithTag("Truck").GetComponent<AudioSource>().enabled = false;
				}
			}
			
			if(GUI.Button(ResumeR, string.Empty, ResumeStyle))
			{	
				// Resume is the only place adAds returns to 1, which allows an ad on the next
				// pause.
				adAds = 1;
				player.SetActive(true);
				
				
				GameObject.FindGameObjectWithTag("CF-FPP").GetComponent<TouchController>().enabled = true;
				isPauseClicked =false;
				Time.timeScale = 1;


				if (PlayerPrefs.GetString("MusicOn") == "True")
				{
					audio.enabled = true;
					GameObject.FindGameObjectWithTag("Truck").GetComponent<AudioSource>().enabled = true;
				}
				
				
				if (PlayerPrefs.GetString("MusicOn") == "False")
				{
					audio.enabled = false;
					GameObject.FindGameObjectWithTag("Truck").GetComponent<AudioSource>().enabled = false;
				}
				
			}
			
			if(GUI.Button(RestartR, string.Empty, RestartStyel))
			{


				
				
				player.SetActive(true);
				
				
				GameObject.FindGameObjectWithTag("CF-FPP").GetComponent<TouchController>().enabled = true;
				Application.LoadLevel (Application.loadedLevel);	
				isPauseClicked = false;
				Time.timeScale = 1;

				if (PlayerPrefs.GetString("MusicOn") == "True")
				{
					audio.enabled = true;
					GameObject.FindGameObjectWithTag("Truck").GetComponent<AudioSource>().enabled = true;
				}
				
				
				if (PlayerPrefs.GetString("MusicOn") == "False")
				{
					audio.enabled = false;
					GameObject.FindGameObjectWithTag("Truck").GetComponent<AudioSource>().enabled = false;
				}
			}
		} 
	}
}
