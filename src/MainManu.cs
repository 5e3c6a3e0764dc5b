/*
 * Runs the main menu. Start normalises the SoundOn and MusicOn preferences, and Update mirrors
 * MusicOn onto the audio source and toggles an exit dialog on Escape. OnGUI draws either that
 * dialog or the menu. Settings are kept as the strings "True" and "False" in PlayerPrefs and saved
 * on each change, and the level end screens read MusicOn too.
 */
using UnityEngine;

public class MainManu : MonoBehaviour {

		public Texture2D backgroundTex;
		public Rect BackgroundR;

		public Texture2D backgroundTex1;
		public Rect BackgroundR1;

		public Texture2D titleText;
		public Rect titleR;

		public GUIStyle playStyle;
		public Rect playR;

		public GUIStyle soundOnStyle;
		public Rect soundOnR;

		public GUIStyle soundOffStyle;
		public Rect soundOffR;

		public GUIStyle musicOnStyle;
		public Rect musicOnR;
		
		public GUIStyle musicOffStyle;
		public Rect musicOffR;
		
		public GUIStyle moreStyle;
		public Rect moreR;
		
		public GUIStyle helpStyle;
		public Rect helpR;

	private bool togAdd;
	
		public Texture2D EscapeBGText;
		public Rect EscapeR;

		public GUIStyle YesStyel;
		public Rect yesR;

		public GUIStyle noStyle;
		public Rect noR;

		public bool isEscapeClicked=false, ishelp=false;
		private float native_height = 800, native_width = 1280;

	// Use this for initialization
	void Start () {	
		StartApp.StartAppWrapper.loadAd ();

			isEscapeClicked = false;
			ishelp = false;
		// Any value other than "False", including an unset key, becomes "True", so the checks
		// below find one of the two strings.
		if(PlayerPrefs.GetString("SoundOn") == "False"){
			PlayerPrefs.SetString("SoundOn", "False");
			PlayerPrefs.Save();
		}
		else{
			PlayerPrefs.SetString("SoundOn", "True");
			PlayerPrefs.Save();
		}
				if(PlayerPrefs.GetString("MusicOn") == "False"){
						PlayerPrefs.SetString("MusicOn", "False");
						PlayerPrefs.Save();
				}
				else{
						PlayerPrefs.SetString("MusicOn", "True");
						PlayerPrefs.Save();
				}
	}

	void Update () {
		// This runs every frame, so pressing the music button takes effect on the next frame.
		if(PlayerPrefs.GetString("MusicOn") == "True"){
			audio.enabled = true;
		}
		if(PlayerPrefs.GetString("MusicOn") == "False"){
			audio.enabled = false;
		}
		// Each Escape press, which is also the Android back key, opens or closes the exit dialog.
		if(Input.GetKeyDown(KeyCode.Escape)){
			togAdd = true;
			isEscapeClicked = !isEscapeClicked;
		} 

	}

	void OnGUI () {

		float rx = Screen.width / native_width;
		float ry = Screen.height / native_height;
		GUI.matrix = Matrix4x4.TRS (new Vector3(0, 0, 0), Quaternion.identity, new Vector3 (rx, ry, 1));


		//Escape Button
		if(isEscapeClicked){
			if(togAdd){
				togAdd = false;
			} 
			if(PlayerPrefs.GetString("MusicOn") == "True"){
				audio.enabled = false;
				
			} 
			if(PlayerPrefs.GetString("MusicOn") == "False"){
				audio.enabled = false;
			}
			// The branch below sets time back to 1 once the dialog is closed.
			Time.timeScale = 0.0f;

			GUI.DrawTexture(BackgroundR1, backgroundTex1);
			
			GUI.DrawTexture(EscapeR, EscapeBGText);
			
			if (GUI.Button (yesR, "", YesStyel)) {
				Application.Quit();
			}
			
			// No reloads the menu scene, and Start then clears isEscapeClicked, which closes the
			// dialog.
			if (GUI.Button (noR, "", noStyle)) {
				if(PlayerPrefs.GetString("MusicOn") == "True"){
					audio.enabled = true;
				} 
				if(PlayerPrefs.GetString("MusicOn") == "False"){
					audio.enabled = false;
				}
				Application.LoadLevel (Application.loadedLevel);
			}
		}

		if(!isEscapeClicked){
		// Time runs again whenever the dialog is not shown, as after Escape, No or a level's end
		// screen, which leave it at 0.
		Time.timeScale = 1.0f;

		GUI.DrawTexture(BackgroundR, backgroundTex);

		GUI.DrawTexture(titleR, titleText);
		if (GUI.Button (playR, "", playStyle)) {
			Application.LoadLevel (1);
		}
		
		// Only the button for the current state is drawn, and pressing it flips the stored value,
		// so the other button appears on the next GUI pass.
		if(PlayerPrefs.GetString("SoundOn") == "True"){
			if (GUI.Button (soundOnR, "", soundOnStyle)) {
				PlayerPrefs.SetString("SoundOn", "False");
						PlayerPrefs.Save();
			}
		} 
		else if(PlayerPrefs.GetString("SoundOn") == "False"){
			if (GUI.Button (soundOffR, "", soundOffStyle)) {
				PlayerPrefs.SetString("SoundOn", "True");
						PlayerPrefs.Save();
			}
		}

		if(PlayerPrefs.GetString("MusicOn") == "True"){
			if (GUI.Button (musicOnR, "", musicOnStyle)) {
				PlayerPrefs.SetString("MusicOn", "False");
						PlayerPrefs.Save();
			}
		} 
		else if(PlayerPrefs.GetString("MusicOn") == "False"){
			if (GUI.Button (musicOffR, "", musicOffStyle)) {
				PlayerPrefs.SetString("MusicOn", "True");
						PlayerPrefs.Save();
			}
		}
		
		// Help opens a store page in the system browser.
		if (GUI.Button (helpR, "", helpStyle)) {
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.sampleapp");
		}
	}
}
}
