/*
 * Tracks a level's end state and draws its HUD and end screens with the immediate-mode GUI. Update
 * counts enemies, runs the countdown, sets GameOver or Complt and records unlocked levels in
 * PlayerPrefs. OnGUI reads those flags to freeze time, disable the player's controls, show one ad
 * and draw the game over or level complete screen, whose buttons load scenes. The starting time
 * and the pause and escape flags come from a DinoMaster component. The "Mode" preference picks
 * between the health rule (1) and the timed rule (2).
 */
using UnityEngine;

public class LevelCmpltGmOverDino : MonoBehaviour {
		public GUIStyle timeStyle;
		public Rect timeR;

		public Texture2D healthBarText;
		public Rect healthBarR;

		public Texture2D healthText;
		public Rect healthR;

		public GUIStyle scoreStyle;
		public Rect scoreR;

		public GUIStyle animalNo;
		public Rect animalR;
	
		public Texture2D gameOverText;
		public Rect gameOverR;

		public Texture2D gameOverTexttitle;
		public Rect gameOvertitleR;
	
		public GUIStyle restartStyle;
		public Rect restartR;
	
		public GUIStyle mainMenuStyle;
		public Rect mainMenuR;
	
		public Texture2D gameOverBackgroundT;
		public Rect gameOverBackgroundR;
	
		public Texture2D levelcompletedText;
		public Rect levelcompletedR;

		public Texture2D levelcmplttitle;
		public Rect levelcmplttitleR;

		public GUIStyle restartStyle1;
		public Rect restartR1;
	
		public GUIStyle mainMenuStyle1;
		public Rect mainMenuR1;

		public GUIStyle nextLevelStyle;
		public Rect nextLevelR;

		public int score = 0;
		public float TotalTime;
		public int totalDinos;
		public GameObject[] Animal;
		public bool GameOver = false;
		public bool Complt = false;
		public float tempTime = 0.0f;
		/// <summary>
		/// Layout size that every Rect in this class is authored for; OnGUI scales it to the real
		/// screen.
		/// </summary>
		private float native_width = 1280;
		private float native_height = 800;
		public int ab;

		public GameObject playerGun;
		/// <summary>
		/// adAds is set to 1 in Start and becomes 2 once an end screen has shown an ad, so OnGUI,
		/// which can run several times per frame, shows at most one.
		/// </summary>
		public int adAds = 0;

		
		void Start() {		
			UnityEngine.Advertisements.Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID");
			Heyzap.HeyzapAds.Start ("YOUR_HEYZAP_PUBLISHER_ID", Heyzap.HeyzapAds.FLAG_NO_OPTIONS);
			Heyzap.HZVideoAd.Fetch ();
			Heyzap.HZInterstitialAd.Fetch ();
			ab = 1;
			adAds = 1;
		}

		
	void Update(){
		// ab is set to 1 in Start, so the starting time is copied from DinoMaster on the first
		// Update only and the countdown then runs from it.
		if(ab == 1){
		ab = 2;
		TotalTime = GameObject.Find("DinoMaster").GetComponent<DinoMaster>().totaltime;
		}
		// Enemies are recounted every frame, so the level counts as complete as soon as no object
		// tagged Enemy remains, however they were removed.
		Animal = GameObject.FindGameObjectsWithTag ("Enemy");
		totalDinos = Animal.Length;
		// Once an end screen sets Time.timeScale to 0, deltaTime is 0 and the countdown stops.
		TotalTime = TotalTime - Time.deltaTime;
		tempTime = Mathf.Round(TotalTime);
		if(PlayerPrefs.GetInt("Mode") == 1){
			// Mode 1 ends the game when the health bar width drops below zero; the width is read
			// from the copy of this component on the object named DinoMaster.
			if(GameObject.Find("DinoMaster").GetComponent<LevelCmpltGmOverDino>().healthR.width < 0f){
				GameOver = true;
			} 
		}else if(PlayerPrefs.GetInt("Mode") == 2){
			// Mode 2 ends below one second rather than at zero, e.g. with 0.6 seconds left the
			// game is over while the label still rounds to 1.
			if(TotalTime<1.0f){
				GameOver = true;
			}
		}

		if(totalDinos<1){
			Complt = true;

			// Finishing scene 2 to 5 stores a flag named after that scene index, with L for mode 1
			// and BL for mode 2, while scene 6 goes straight to scene 7; this runs on every frame
			// while no enemy is left.
			if(PlayerPrefs.GetInt("Mode") == 1){
				if(Application.loadedLevel == 2){
					PlayerPrefs.SetInt("L2", 1); }
				else if(Application.loadedLevel == 3){
					PlayerPrefs.SetInt("L3", 1); }
				else if(Application.loadedLevel == 4){
					PlayerPrefs.SetInt("L4", 1); }
				else if(Application.loadedLevel == 5){
					PlayerPrefs.SetInt("L5", 1); }
				else if(Application.loadedLevel == 6){
					Application.LoadLevel(7); 
				} 
			}else if (PlayerPrefs.GetInt("Mode") == 2){
				if(Application.loadedLevel == 2){
					PlayerPrefs.SetInt("BL2", 1); }
				else if(Application.loadedLevel == 3){
					PlayerPrefs.SetInt("BL3", 1); }
				else if(Application.loadedLevel == 4){
					PlayerPrefs.SetInt("BL4", 1); }
				else if(Application.loadedLevel == 5){
					PlayerPrefs.SetInt("BL5", 1); }
				else if(Application.loadedLevel == 6){
					Application.LoadLevel(7); 
				} 
			}
		}
	}
		
		void OnGUI () {

			// Scales the 1280x800 layout to the screen, e.g. a 1920x1200 screen gives rx = ry =
			// 1.5.
			float rx = Screen.width / native_width;
			float ry = Screen.height / native_height;
			GUI.matrix = Matrix4x4.TRS (new Vector3(0, 0, 0), Quaternion.identity, new Vector3 (rx, ry, 1));

			// The HUD shows only during play and is hidden by either end screen and by the pause
			// and escape flags on DinoMaster.
			if(!GameOver && !Complt && !gameObject.GetComponent<DinoMaster>().isPauseClicked && !gameObject.GetComponent<DinoMaster>().isEscapeClicked){
			GUI.Label(animalR, "Dinos Left: "+ totalDinos , animalNo);
			if(PlayerPrefs.GetInt("Mode") == 2){
				GUI.Label(timeR, "Time Left: "+ tempTime, timeStyle);
			
			} 
			if(PlayerPrefs.GetInt("Mode") == 1){
				GUI.DrawTexture(healthBarR, healthBarText);

				GUI.DrawTexture(healthR, healthText);
			}
		} 


		// GameOver is tested first, so if both flags are set the game over screen is the one
		// drawn.
		if(GameOver){

			// Both branches disable this object's audio and the Truck's source, so the end screen
			// is silent whatever MusicOn holds.
			if(PlayerPrefs.GetString("MusicOn") == "True"){
				audio.enabled = false;
				GameObject.FindGameObjectWithTag("Truck").GetComponent<AudioSource> ().enabled = false;
			} 
			if(PlayerPrefs.GetString("MusicOn") == "False"){
				
				audio.enabled = false;
				GameObject.FindGameObjectWithTag("Truck").GetComponent<AudioSource> ().enabled = false;
			}
			// Freezing time also stops the countdown in Update.
			Time.timeScale = 0;
				if(Application.loadedLevelName != "Manu"){
			GameObject.FindGameObjectWithTag("CF-FPP").GetComponent<TouchController> ().enabled = false;
				}
			playerGun.SetActive(false);

			// Tries the Heyzap video first and falls back to Unity Ads; if neither is ready, adAds
			// stays 1 and the next OnGUI call tries again.
			if(adAds == 1){

							if (Heyzap.HZVideoAd.IsAvailable ()) {
								Heyzap.HZVideoAd.Show ();
								adAds = 2;
							}
							else if (UnityEngine.Advertisements.Advertisement.IsReady ()) {
								UnityEngine.Advertisements.Advertisement.Show ();
								adAds = 2;
							}
						}

			if(!gameObject.GetComponent<DinoMaster>().isPauseClicked){

			GUI.DrawTexture(gameOverBackgroundR, gameOverBackgroundT);

			GUI.DrawTexture(gameOverR, gameOverText);
			GUI.DrawTexture(gameOvertitleR, gameOverTexttitle);

			// Restores audio to the MusicOn setting and re-enables the controls and gun, then
			// reloads the current scene; the main menu button below does the same but loads scene
			// 0.
			if (GUI.Button (restartR, "", restartStyle)) {
					if(PlayerPrefs.GetString("MusicOn") == "True"){
						audio.enabled = true;
						GameObject.FindGameObjectWithTag("Truck").GetComponent<AudioSource> ().enabled = true;
					} 
					if(PlayerPrefs.GetString("MusicOn") == "False"){
						audio.enabled = false;
						GameObject.FindGameObjectWithTag("Truck").GetComponent<AudioSource> ().enabled = false;
					}
					GameObject.FindGameObjectWithTag("CF-FPP").GetComponent<TouchController> ().enabled = true;
					playerGun.SetActive(true);
					Application.LoadLevel (Application.loadedLevel);
				}
				

			if (GUI.Button (mainMenuR, "", mainMenuStyle)) {
					if(PlayerPrefs.GetString("MusicOn") == "True"){
						audio.enabled = true;
						GameObject.FindGameObjectWithTag("Truck").GetComponent<AudioSource> ().enabled = true;
					} 
					if(PlayerPrefs.GetString("MusicOn") == "False"){
						audio.enabled = false;
						GameObject.FindGameObjectWithTag("Truck").GetComponent<AudioSource> ().enabled = false;
					}
					GameObject.FindGameObjectWithTag("CF-FPP").GetComponent<TouchController> ().enabled = true;
					playerGun.SetActive(true);
					Application.LoadLevel (0);
				}
			} 
		} else if (Complt) {
			if(PlayerPrefs.GetString("MusicOn") == "True"){
				audio.enabled = false;
				GameObject.FindGameObjectWithTag("Truck").GetComponent<AudioSource> ().enabled = false;
			} 
			if(PlayerPrefs.GetString("MusicOn") == "False"){
				audio.enabled = false;
				GameObject.FindGameObjectWithTag("Truck").GetComponent<AudioSource> ().enabled = false;
			}
			Time.timeScale = 0;

			GameObject.FindGameObjectWithTag("CF-FPP").GetComponent<TouchController> ().enabled = false;
			playerGun.SetActive(false);

			if(!gameObject.GetComponent<DinoMaster>().isPauseClicked){

				// The order is reversed here, Unity Ads first and then the Heyzap video, and no ad
				// is tried while paused.
				if (adAds == 1) {
					if (UnityEngine.Advertisements.Advertisement.IsReady ()) {
						UnityEngine.Advertisements.Advertisement.Show ();
						adAds = 2;
					} else if (Heyzap.HZVideoAd.IsAvailable ()) {
						Heyzap.HZVideoAd.Show ();
						adAds = 2;
					}
				}

				GUI.DrawTexture(levelcompletedR, levelcompletedText);
				GUI.DrawTexture(levelcmplttitleR, levelcmplttitle);

				if (GUI.Button (mainMenuR1, "", mainMenuStyle1)) {
					if(PlayerPrefs.GetString("MusicOn") == "True"){
						audio.enabled = true;
						GameObject.FindGameObjectWithTag("Truck").GetComponent<AudioSource> ().enabled = true;
					} 
					if(PlayerPrefs.GetString("MusicOn") == "False"){
						audio.enabled = false;
						GameObject.FindGameObjectWithTag("Truck").GetComponent<AudioSource> ().enabled = false;
					}
					GameObject.FindGameObjectWithTag("CF-FPP").GetComponent<TouchController> ().enabled = true;
					playerGun.SetActive(true);
					Application.LoadLevel (0);
				}

				if (GUI.Button (nextLevelR, "", nextLevelStyle)) {
					if(PlayerPrefs.GetString("MusicOn") == "True"){
						audio.enabled = true;
						GameObject.FindGameObjectWithTag("Truck").GetComponent<AudioSource> ().enabled = true;
					} 
					if(PlayerPrefs.GetString("MusicOn") == "False"){
						audio.enabled = false;
						GameObject.FindGameObjectWithTag("Truck").GetComponent<AudioSource> ().enabled = false;
					}
					GameObject.FindGameObjectWithTag("CF-FPP").GetComponent<TouchController> ().enabled = true;
					playerGun.SetActive(true);
					// The next level is the following build index, e.g. scene 3 loads scene 4.
					int level = Application.loadedLevel;
					Application.LoadLevel (level+1);
				}
			}
		}

		}

}
