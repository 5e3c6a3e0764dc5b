/*
 * Runs an animal-and-level selection screen with immediate-mode GUI, switching between three views
 * by two flags. In the picker, next and previous cycle animalNum through 1 to 3. The picker also
 * activates only the matching animal object and stores its number under the PlayerPrefs key Enemy.
 * Meanwhile Update turns and moves this object toward whichever animal is active. The hunt button
 * opens a level grid for the animal in Enemy, where level 1 always opens and levels 2 to 6 open
 * only when their unlock key is 1; Escape toggles a quit dialog over either view that freezes
 * time.
 */
using UnityEngine;

public class level_Selection : MonoBehaviour {
	
	/// <summary>
	/// Assigned in Start by tag, overwriting any inspector value; once the picker has drawn, only
	/// the shown animal stays active.
	/// </summary>
	public GameObject bear,boar,wolf;
	public Texture mainBG1;
	public Texture mainBG2;
	public Texture mainBG3;
	public Texture mainBG11;
	public Texture bear_sapie;
	public Texture boar_sapie;
	public Texture wolf_sapie;
	public Texture go_for_hunt;
	public Texture main_manu;
	public Texture select_hunt;
	/// <summary>
	/// Level buttons for the bear grid (Enemy 1); BL1 to BL6 serve the boar grid (Enemy 2) and WL1
	/// to WL6 the wolf grid (Enemy 3), and in each grid button n loads scene n+1.
	/// </summary>
	public Texture L1;
	public Texture L2;
	public Texture L3;
	public Texture L4;
	public Texture L5;
	public Texture L6;
	public Texture BL1;
	public Texture BL2;
	public Texture BL3;
	public Texture BL4;
	public Texture BL5;
	public Texture BL6;
	public Texture WL1;
	public Texture WL2;
	public Texture WL3;
	public Texture WL4;
	public Texture WL5;
	public Texture WL6;
	/// <summary>
	/// Drawn in place of any level whose unlock key is not 1; its click result is ignored.
	/// </summary>
	public Texture Locekd;
	/// <summary>
	/// True while the level grid is shown instead of the animal picker; the hunt button sets it and
	/// each grid's Back button clears it.
	/// </summary>
	public bool slect_Level;
	/// <summary>
	/// Toggled by Escape in Update and cleared by the dialog's no button; while true, only the quit
	/// dialog is drawn.
	/// </summary>
	public bool isEscapeClickd;
	public Texture BackGround;
	public Texture yes;
	public Texture no;
	public bool Select_Animal;
	public bool isBearSelected,isBoarSelected,isWolfSelected;
	/// <summary>
	/// Units per second that Update moves this object toward the active animal; Start sets it to 2,
	/// overriding the inspector value.
	/// </summary>
	public float speed;
	public Texture Back;
	public Texture next;
	public Texture title;
	public Texture previous;
	public bool isButtonClicked;
	
	public GUISkin LevlSkin;
	/// <summary>
	/// animalNum is the shown animal, 1 bear, 2 boar, 3 wolf; OnGUI compares ab against it to
	/// decide whether to play the animal's call.
	/// </summary>
	public int ab,animalNum;

	public AudioClip BearSound,BoarSound,WolfSound,music;
	

	// Use this for initialization
	void Start () {
		// Music plays only when the key reads True on entry; it passes through False and the next
		// check sets it back, so a True or False key always ends as True, and any other value is
		// left unchanged with no music.
		if (PlayerPrefs.GetString("MusicOn") == "True") {
			audio.PlayOneShot(music, 1);
			PlayerPrefs.SetString("MusicOn", "False");
		}
		
		if (PlayerPrefs.GetString("MusicOn") == "False") {
			PlayerPrefs.SetString("MusicOn", "True");		
		}
		// Every scene load starts on the bear, with the picker open and no dialog.
		animalNum = 1;
		slect_Level = false;
		isEscapeClickd = false;
		Select_Animal = true;


		
		bear = GameObject.FindGameObjectWithTag("BEAR");
		boar = GameObject.FindGameObjectWithTag("BOAR");
		wolf = GameObject.FindGameObjectWithTag("WOLF");

		// All three start active; the first OnGUI pass deactivates all but animal 1.
		bear.SetActive(true);
		boar.SetActive(true);
		wolf.SetActive(true);

		isBearSelected = true;
		isBoarSelected = true;
		isWolfSelected = true;
		speed=2f;
	}

	/// <summary>
	/// Both steps below scale with Time.deltaTime, so while the quit dialog holds timeScale at 0
	/// this object stands still, though the Escape check still runs.
	/// </summary>
	void Update(){
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			isEscapeClickd = !isEscapeClickd;
		}
		// If more than one animal is active, as on the first frame before OnGUI has run, the three
		// blocks apply one after another in the order bear, wolf, boar.
		if (bear.gameObject.activeInHierarchy) {
			Quaternion rotation=Quaternion.LookRotation((bear.transform.position-transform.position).normalized);
			// Lerp by deltaTime*2 closes a share of the remaining angle each frame: at 50 frames
			// per second, 0.02*2 = 0.04, so 4% per frame, easing in rather than turning at a fixed
			// rate.
			transform.rotation=Quaternion.Lerp(transform.rotation,rotation,Time.deltaTime*2.0f);

			float distance=Vector3.Distance(bear.transform.position,transform.position);
			// Approach stops at 10 units from the bear or wolf and 13 from the boar; inside that
			// range only the turn applies. At speed 2 and 0.02 s per frame, each step covers 0.04
			// units.
			if(distance >10.0)
			{
				transform.position=Vector3.MoveTowards(transform.position,bear.transform.position,Time.deltaTime*speed);
			}
		}
		
		if (wolf.gameObject.activeInHierarchy) {
			Quaternion rotation=Quaternion.LookRotation((wolf.transform.position-transform.position).normalized);
			transform.rotation=Quaternion.Lerp(transform.rotation,rotation,Time.deltaTime*2.0f);

			float distance=Vector3.Distance(wolf.transform.position,transform.position);
			if(distance >10.0)
			{
				transform.position=Vector3.MoveTowards(transform.position,wolf.transform.position,Time.deltaTime*speed);
			}
		}
		
		if (boar.gameObject.activeInHierarchy) {
			Quaternion rotation=Quaternion.LookRotation((boar.transform.position-transform.position).normalized);
			transform.rotation=Quaternion.Lerp(transform.rotation,rotation,Time.deltaTime*2.0f);
			
			float distance=Vector3.Distance(boar.transform.position,transform.position);
			if(distance >13.0)
			{
				transform.position=Vector3.MoveTowards(transform.position,boar.transform.position,Time.deltaTime*speed);
			}
		}
	}
	/// <summary>
	/// OnGUI can run several times per frame, so everything in these branches repeats on each pass.
	/// That includes the PlayerPrefs writes, but an animal's call plays once each time it is shown:
	/// ab holds the animal whose call was played.
	/// </summary>
	void OnGUI () {
		GUI.skin = LevlSkin;
		
		// Picker view: drawn only when neither the grid nor the dialog is up. timeScale goes back
		// to 1 because the dialog may have set it to 0.
		if (!slect_Level && !isEscapeClickd) {
			Time.timeScale = 1;
			// Drawn as a button only for its look; the click result is ignored.
			GUI.Button(new Rect(Screen.width*0.0f,Screen.height*0.1f,Screen.width*0.4f,Screen.height*0.2f),title,LevlSkin.customStyles[0]);
			if(GUI.Button(new Rect(Screen.width*0.8f,Screen.height*0.4f,Screen.width*0.2f,Screen.height*0.15f),next, LevlSkin.customStyles[0])){	
								// Next wraps 3 back to 1, so clicks starting from the bear go 1,
								// 2, 3, 1; previous below wraps the other way, 1 to 3.
								if (animalNum == 3){
									animalNum = 1;
								}
								else{
									animalNum++;
								}
						
			}
			if(GUI.Button(new Rect(Screen.width*0.1f,Screen.height*0.4f,Screen.width*0.2f,Screen.height*0.15f),previous, LevlSkin.customStyles[0])){	
								if (animalNum == 1){
									animalNum = 3;
								}
								else{
									animalNum--;
								}
			}
			// Loads scene 0 straight away; Enemy keeps the last animal this picker stored.
			if(GUI.Button(new Rect(Screen.width*0.0f,Screen.height*0.7f,Screen.width*0.3f,Screen.height*0.3f),main_manu, LevlSkin.customStyles[0])){	
				Application.LoadLevel(0);
			
			}
			
			// The grid branch below checks this flag later in the same pass, so the grid is drawn
			// at once, after the rest of this picker pass.
			if(GUI.Button(new Rect(Screen.width*0.7f,Screen.height*0.7f,Screen.width*0.3f,Screen.height*0.3f),go_for_hunt, LevlSkin.customStyles[0])){	
				slect_Level = true;
				
			}
			// Exactly one of these three blocks matches, because the buttons above keep animalNum
			// within 1 to 3. Each block rewrites Enemy on every pass, and the grid reads it to
			// choose its level set.
			if (animalNum == 1){
				// SoundOn must read True; the quit dialog sets it to False and only the grid sets
				// it back, so after the dialog the calls stay silent until the grid is visited.
				if (PlayerPrefs.GetString("SoundOn") == "True" && ab != animalNum) {
					audio.PlayOneShot(BearSound,1);
				}
				GUI.Label(new Rect(Screen.width*0.3f,Screen.height*0.62f,Screen.width*0.5f,Screen.height*0.38f),bear_sapie);
				bear.SetActive(true);
				boar.SetActive(false);
				wolf.SetActive(false);
				PlayerPrefs.SetInt("Enemy",1);
			}
			if (animalNum == 2){
				if (PlayerPrefs.GetString("SoundOn") == "True" && ab != animalNum) {
					audio.PlayOneShot(BoarSound,1);
				}
				GUI.Label(new Rect(Screen.width*0.3f,Screen.height*0.62f,Screen.width*0.5f,Screen.height*0.38f),boar_sapie);
				bear.SetActive(false);
				boar.SetActive(true);
				wolf.SetActive(false);
				PlayerPrefs.SetInt("Enemy",2);
			}
			if (animalNum == 3){
				if (PlayerPrefs.GetString("SoundOn") == "True" && ab != animalNum) {
					audio.PlayOneShot(WolfSound,1);
				}
				GUI.Label(new Rect(Screen.width*0.3f,Screen.height*0.62f,Screen.width*0.5f,Screen.height*0.38f),wolf_sapie);
				bear.SetActive(false);
				boar.SetActive(false);
				wolf.SetActive(true);
				PlayerPrefs.SetInt("Enemy",3);
			}
			// After next moves 1 to 2, ab still reads 1 on that pass, so the boar call plays; then
			// ab becomes 2 and later passes stay silent.
			ab = animalNum;
		}

		if(slect_Level && !isEscapeClickd)
		{
			// Entering the grid turns SoundOn back on for when the player returns to the animal
			// picker, and clears ab so that the animal's call plays again there.
			PlayerPrefs.SetString("SoundOn", "True");
			ab = 0;
			Time.timeScale = 1;
			// The grid follows Enemy rather than animalNum, though the picker keeps them equal.
			// The three checks are separate ifs, but Enemy holds one value per pass, so only one
			// grid draws.
			if (PlayerPrefs.GetInt("Enemy") == 1){
				
				GUI.DrawTexture(new Rect(Screen.width*0,Screen.height*0,Screen.width*1,Screen.height*1),mainBG1);
				
				// Back only clears the flag; animalNum is untouched, so the picker reopens on the
				// same animal.
				if(GUI.Button(new Rect(Screen.width*0.64f,Screen.height*0.7f,Screen.width*0.2f,Screen.height*0.17f),Back,LevlSkin.customStyles[0])){
					slect_Level = false;
				}
				
				// Level 1 has no unlock check. Like every level button, it rewrites Enemy with
				// animalNum before loading; level 1 loads scene 2.
				if(GUI.Button(new Rect(Screen.width*(0.21f),Screen.height*(0.30f),Screen.width*(0.14f),Screen.height*(0.18f)),L1,LevlSkin.customStyles[0])){			
                    PlayerPrefs.SetInt("Enemy",animalNum);
					Application.LoadLevel(2);
				}
				// Levels 2 to 6 open only if their key, L2 to L6 for the bear, is 1; GetInt
				// returns 0 for an unset key, so they start locked.
				if (PlayerPrefs.GetInt("L2") == 1){
				if(GUI.Button(new Rect(Screen.width*(0.376f),Screen.height*(0.301f),Screen.width*(0.14f),Screen.height*(0.18f)),L2,LevlSkin.customStyles[0])){			
                     PlayerPrefs.SetInt("Enemy",animalNum);
					 Application.LoadLevel(3);
				}}
				else
				{
					GUI.Button(new Rect(Screen.width*(0.37f),Screen.height*(0.301f),Screen.width*(0.13f),Screen.height*(0.18f)),Locekd,LevlSkin.customStyles[0]);
				}
				if (PlayerPrefs.GetInt("L3") == 1){
					if(GUI.Button(new Rect(Screen.width*(0.53604f),Screen.height*(0.301f),Screen.width*(0.14f),Screen.height*(0.18f)),L3,LevlSkin.customStyles[0])){			
                     PlayerPrefs.SetInt("Enemy",animalNum);
					Application.LoadLevel(4);
				}}
				else
				{
					GUI.Button(new Rect(Screen.width*(0.5304f),Screen.height*(0.301f),Screen.width*(0.13f),Screen.height*(0.18f)),Locekd,LevlSkin.customStyles[0]);
				}
				if (PlayerPrefs.GetInt("L4") == 1){
					if(GUI.Button(new Rect(Screen.width*(0.212f),Screen.height*(0.52f),Screen.width*(0.14f),Screen.height*(0.18f)),L4,LevlSkin.customStyles[0])){			
                     PlayerPrefs.SetInt("Enemy",animalNum);
					Application.LoadLevel(5);
				}}
				else
				{
					GUI.Button(new Rect(Screen.width*(0.2f),Screen.height*(0.52f),Screen.width*(0.13f),Screen.height*(0.18f)),Locekd,LevlSkin.customStyles[0]);
				}
				if (PlayerPrefs.GetInt("L5") == 1){
					if(GUI.Button(new Rect(Screen.width*(0.375f),Screen.height*(0.52f),Screen.width*(0.14f),Screen.height*(0.18f)),L5,LevlSkin.customStyles[0])){			
                     PlayerPrefs.SetInt("Enemy",animalNum);
					Application.LoadLevel(6);
				}}
				else
				{
					GUI.Button(new Rect(Screen.width*(0.37f),Screen.height*(0.52f),Screen.width*(0.13f),Screen.height*(0.18f)),Locekd,LevlSkin.customStyles[0]);
				}
				if (PlayerPrefs.GetInt("L6") == 1){
					if(GUI.Button(new Rect(Screen.width*(0.54504f),Screen.height*(0.52f),Screen.width*(0.14f),Screen.height*(0.18f)),L6,LevlSkin.customStyles[0])){			
						PlayerPrefs.SetInt("Enemy",animalNum);
						Application.LoadLevel(7);
					}}
				else
				{
					GUI.Button(new Rect(Screen.width*(0.5378f),Screen.height*(0.52f),Screen.width*(0.13f),Screen.height*(0.18f)),Locekd,LevlSkin.customStyles[0]);
				}
			}
			// Boar grid: same structure, with unlock keys BL2 to BL6 and the same scenes 2 to 7.
			if (PlayerPrefs.GetInt("Enemy") == 2)
			{
				GUI.DrawTexture(new Rect(Screen.width*0,Screen.height*0,Screen.width*1,Screen.height*1),mainBG2);
				
				if(GUI.Button(new Rect(Screen.width*0.64f,Screen.height*0.7f,Screen.width*0.2f,Screen.height*0.17f),Back,LevlSkin.customStyles[0])){
					slect_Level = false;
				}
				
				if(GUI.Button(new Rect(Screen.width*(0.209f),Screen.height*(0.30f),Screen.width*(0.13f),Screen.height*(0.18f)),BL1,LevlSkin.customStyles[0])){			
                    PlayerPrefs.SetInt("Enemy",animalNum);
					Application.LoadLevel(2);
				}
				if (PlayerPrefs.GetInt("BL2") == 1){
					if(GUI.Button(new Rect(Screen.width*(0.375f),Screen.height*(0.301f),Screen.width*(0.13f),Screen.height*(0.18f)),BL2,LevlSkin.customStyles[0])){			
                        PlayerPrefs.SetInt("Enemy",animalNum);
						Application.LoadLevel(3);
					}}
				else
				{
					GUI.Button(new Rect(Screen.width*(0.37f),Screen.height*(0.301f),Screen.width*(0.13f),Screen.height*(0.18f)),Locekd,LevlSkin.customStyles[0]);
				}
				if (PlayerPrefs.GetInt("BL3") == 1){
					if(GUI.Button(new Rect(Screen.width*(0.5304f),Screen.height*(0.301f),Screen.width*(0.13f),Screen.height*(0.18f)),BL3,LevlSkin.customStyles[0])){			
                        PlayerPrefs.SetInt("Enemy",animalNum);
						Application.LoadLevel(4);
					}}
				else
				{
					GUI.Button(new Rect(Screen.width*(0.5304f),Screen.height*(0.301f),Screen.width*(0.13f),Screen.height*(0.18f)),Locekd,LevlSkin.customStyles[0]);
				}
				if (PlayerPrefs.GetInt("BL4") == 1){
					if(GUI.Button(new Rect(Screen.width*(0.208f),Screen.height*(0.52f),Screen.width*(0.13f),Screen.height*(0.18f)),BL4,LevlSkin.customStyles[0])){			
                        PlayerPrefs.SetInt("Enemy",animalNum);
						Application.LoadLevel(5);
					}}
				else
				{
					GUI.Button(new Rect(Screen.width*(0.2f),Screen.height*(0.52f),Screen.width*(0.13f),Screen.height*(0.18f)),Locekd,LevlSkin.customStyles[0]);
				}
				if (PlayerPrefs.GetInt("BL5") == 1){
					if(GUI.Button(new Rect(Screen.width*(0.37f),Screen.height*(0.52f),Screen.width*(0.13f),Screen.height*(0.18f)),BL5,LevlSkin.customStyles[0])){			
                        PlayerPrefs.SetInt("Enemy",animalNum);
						Application.LoadLevel(6);
					}}
				else
				{
					GUI.Button(new Rect(Screen.width*(0.37f),Screen.height*(0.52f),Screen.width*(0.13f),Screen.height*(0.18f)),Locekd,LevlSkin.customStyles[0]);
				}
				if (PlayerPrefs.GetInt("BL6") == 1){
					if(GUI.Button(new Rect(Screen.width*(0.5304f),Screen.height*(0.52f),Screen.width*(0.13f),Screen.height*(0.18f)),BL6,LevlSkin.customStyles[0])){			
                        PlayerPrefs.SetInt("Enemy",animalNum);
						Application.LoadLevel(7);
					}}
				else
				{
					GUI.Button(new Rect(Screen.width*(0.5378f),Screen.height*(0.52f),Screen.width*(0.13f),Screen.height*(0.18f)),Locekd,LevlSkin.customStyles[0]);
				}
			}
			// Wolf grid: unlock keys WL2 to WL6, scenes 2 to 7 as before.
			if (PlayerPrefs.GetInt("Enemy") == 3)
			{
				GUI.DrawTexture(new Rect(Screen.width*0,Screen.height*0,Screen.width*1,Screen.height*1),mainBG3);
				
				if(GUI.Button(new Rect(Screen.width*0.64f,Screen.height*0.7f,Screen.width*0.2f,Screen.height*0.17f),Back,LevlSkin.customStyles[0])){
					slect_Level = false;
				}
				
				if(GUI.Button(new Rect(Screen.width*(0.207f),Screen.height*(0.30f),Screen.width*(0.13f),Screen.height*(0.18f)),WL1,LevlSkin.customStyles[0])){
                    PlayerPrefs.SetInt("Enemy",animalNum);
					Application.LoadLevel(2);
				}
				if (PlayerPrefs.GetInt("WL2") == 1){
					if(GUI.Button(new Rect(Screen.width*(0.3742f),Screen.height*(0.302f),Screen.width*(0.13f),Screen.height*(0.18f)),WL2,LevlSkin.customStyles[0])){			
                        PlayerPrefs.SetInt("Enemy",animalNum);
						Application.LoadLevel(3);
					}}
				else
				{
					GUI.Button(new Rect(Screen.width*(0.37f),Screen.height*(0.301f),Screen.width*(0.13f),Screen.height*(0.18f)),Locekd,LevlSkin.customStyles[0]);
				}
				if (PlayerPrefs.GetInt("WL3") == 1){
					if(GUI.Button(new Rect(Screen.width*(0.5324f),Screen.height*(0.305f),Screen.width*(0.13f),Screen.height*(0.18f)),WL3,LevlSkin.customStyles[0])){			
                        PlayerPrefs.SetInt("Enemy",animalNum);
						Application.LoadLevel(4);
					}}
				else
				{
					GUI.Button(new Rect(Screen.width*(0.5304f),Screen.height*(0.301f),Screen.width*(0.13f),Screen.height*(0.18f)),Locekd,LevlSkin.customStyles[0]);
				}
				if (PlayerPrefs.GetInt("WL4") == 1){
					if(GUI.Button(new Rect(Screen.width*(0.207f),Screen.height*(0.52f),Screen.width*(0.13f),Screen.height*(0.18f)),WL4,LevlSkin.customStyles[0])){			
                        PlayerPrefs.SetInt("Enemy",animalNum);
						Application.LoadLevel(5);
					}}
				else
				{
					GUI.Button(new Rect(Screen.width*(0.2f),Screen.height*(0.52f),Screen.width*(0.13f),Screen.height*(0.18f)),Locekd,LevlSkin.customStyles[0]);
				}
				if (PlayerPrefs.GetInt("WL5") == 1){
					if(GUI.Button(new Rect(Screen.width*(0.37f),Screen.height*(0.52f),Screen.width*(0.13f),Screen.height*(0.18f)),WL5,LevlSkin.customStyles[0])){			
                        PlayerPrefs.SetInt("Enemy",animalNum);
						Application.LoadLevel(6);
					}}
				else
				{
					GUI.Button(new Rect(Screen.width*(0.37f),Screen.height*(0.52f),Screen.width*(0.13f),Screen.height*(0.18f)),Locekd,LevlSkin.customStyles[0]);
				}
				if (PlayerPrefs.GetInt("WL6") == 1){
					if(GUI.Button(new Rect(Screen.width*(0.5304f),Screen.height*(0.52f),Screen.width*(0.13f),Screen.height*(0.18f)),WL6,LevlSkin.customStyles[0])){
                       PlayerPrefs.SetInt("Enemy",animalNum);
						Application.LoadLevel(7);
					}}
				else
				{
					GUI.Button(new Rect(Screen.width*(0.5378f),Screen.height*(0.52f),Screen.width*(0.13f),Screen.height*(0.18f)),Locekd,LevlSkin.customStyles[0]);
				}
			}
		}

		
		else if(isEscapeClickd)
		{
			// Quit dialog; the branch tests only the flag, so it replaces whichever view was open.
			// Setting SoundOn to False here silences the picker's animal calls until the grid
			// turns it back on.
			PlayerPrefs.SetString("SoundOn", "False");
			// A timeScale of 0 makes Time.deltaTime 0, freezing Update's motion; the picker and
			// grid branches both set it back to 1.
			Time.timeScale = 0;
			GUI.skin = LevlSkin;
			GUI.DrawTexture(new Rect(Screen.width*0.1f,Screen.height*0.1f,Screen.width*0.8f,Screen.height*0.7f),BackGround);
			if (GUI.Button (new Rect (Screen.width*0.22f,Screen.height*0.52f,Screen.width*0.22f,Screen.height*0.13f), yes,LevlSkin.customStyles[0]))
			{
				
				Application.Quit();
				
			}
			if (GUI.Button (new Rect (Screen.width*0.58f,Screen.height*0.52f,Screen.width*0.22f,Screen.height*0.13f), no,LevlSkin.customStyles[0]))
			{
				
				// Reloading the current scene reruns Start, resetting animalNum to 1, the flags
				// and the animal objects, while PlayerPrefs values such as SoundOn carry over.
				Application.LoadLevel(Application.loadedLevel);
				isEscapeClickd = false;
			}
			
		}
	
			
	}
}
