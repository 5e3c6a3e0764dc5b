/*
 * Runs the level-select menu through immediate-mode OnGUI, switching between a main screen, an
 * attack level list and a survival level list with the isAttack and isSurviv flags. Choosing a
 * mode stores Mode 1 or 2 in PlayerPrefs, which the enemy scripts read during play. Each list
 * always offers level 1 and shows levels 2 to 5 as buttons only when their unlock keys equal 1,
 * drawing a lock texture otherwise. Level buttons show an interstitial and load scenes 2 to 6,
 * while back buttons show an ad and load the next one. Update turns the AudioSource on or off from
 * the MusicOn preference.
 */
using UnityEngine;

public class selection : MonoBehaviour {

	/// <summary>
	/// When both flags are false the main screen is shown; the main-screen buttons set exactly one
	/// of them to true.
	/// </summary>
	public bool isAttack;
	public bool isSurviv;

	public Texture2D titleText;
	public Rect titleR;

	public Texture2D backgroundTex;
	public Rect backgroundR;

	public GUIStyle manuStyle;
	public Rect manuR;
	
	public GUIStyle survivStyel;
	public Rect suvivR;
	
	//surv level style and rect
	
	public Texture2D survBGText;
	public Rect SruvBGR;
	
	public GUIStyle Slevel1Style;
	public Rect Slevel1R;
	
	/// <summary>
	/// Lock overlays are offset by one: lockText1 at LockR1 covers survival level 2, up to
	/// lockText4 at LockR4 for level 5.
	/// </summary>
	public Texture2D lockText1;
	public Rect LockR1;
	
	public GUIStyle Slevel2Style;
	public Rect Slevel2R;
	
	public Texture2D lockText2;
	public Rect LockR2;
	
	public GUIStyle Slevel3Style;
	public Rect Slevel3R;
	
	public Texture2D lockText3;
	public Rect LockR3;
	
	public GUIStyle Slevel4Style;
	public Rect Slevel4R;
	
	public Texture2D lockText4;
	public Rect LockR4;
	
	public GUIStyle Slevel5Style;
	public Rect Slevel5R;
	
	public Texture2D lockText5;
	public Rect LockR5;
	
	public GUIStyle Slevel6Style;
	public Rect Slevel6R;
	
	public GUIStyle SBackStyle;
	public Rect SbackR;

	// attack level style and rect
	
	public GUIStyle attackStyle;
	public Rect attckR;
	
	public Texture2D attkBGText;
	public Rect attkBGR;
	
	public Texture2D attckTitleText;
	public Rect attcktitleR;
	
	public GUIStyle Alevel1Style;
	public Rect Alevel1R;
	
	/// <summary>
	/// Same offset as the survival locks: AlockText1 at ALockR1 covers attack level 2.
	/// </summary>
	public Texture2D AlockText1;
	public Rect ALockR1;
	
	public GUIStyle Alevel2Style;
	public Rect Alevel2R;
	
	public Texture2D AlockText2;
	public Rect ALockR2;
	
	public GUIStyle Alevel3Style;
	public Rect Alevel3R;
	
	public Texture2D AlockText3;
	public Rect ALockR3;
	
	public GUIStyle Alevel4Style;
	public Rect Alevel4R;
	
	public Texture2D AlockText4;
	public Rect ALockR4;
	
	public GUIStyle Alevel5Style;
	public Rect Alevel5R;
	
	public Texture2D AlockText5;
	public Rect ALockR5;
	
	public GUIStyle Alevel6Style;
	public Rect Alevel6R;
	
	public GUIStyle AbackStyle;
	public Rect AbackR;
	
	
	public int GunNum;
	
		public GUIStyle nextStyle;
		public Rect nextR;
		
		public GUIStyle previousStyle;
		public Rect previousR;
		
		/// <summary>
		/// Design resolution for every Rect in this class; OnGUI scales from it to the real screen.
		/// </summary>
		public float native_width = 1280f;
		public float native_height = 800f;
		
	// Use this for initialization
	void Start () {
		// The ad wrapper is initialised and a first ad is loaded before any back button can call
		// showAd.
		StartApp.StartAppWrapper.init();
		StartApp.StartAppWrapper.loadAd();
		isAttack = false;
		isSurviv = false;
		GunNum = 1;
	}
	
	// Update is called once per frame
	void Update () {
	
		// Only the exact strings True and False change the AudioSource; any other value leaves it
		// in its current state.
		if(PlayerPrefs.GetString("MusicOn") == "True")
		{
			audio.enabled = true;
		
		
		}
		if(PlayerPrefs.GetString("MusicOn") == "False")
		{
			audio.enabled = false;
		
		}
	}
	void OnGUI ()
	{
		// Screen.width is an int but native_width is a float, so this is float division. On a
		// 1920x1080 screen rx is 1.5 and ry is 1.35, so a Rect of (100, 100, 200, 50) draws at
		// (150, 135), sized 300 by 67.5.
		float rx = Screen.width / native_width;
		float ry = Screen.height / native_height;
		// The matrix applies to every GUI call after it in this pass. The axes scale separately,
		// so art stretches when the screen's aspect ratio differs from the 16:10 design.
		GUI.matrix = Matrix4x4.TRS (new Vector3(0,0,0), Quaternion.identity, new Vector3 (rx, ry, 1));
		
		if(isAttack == false && isSurviv == false)
		{
			GUI.DrawTexture(titleR, titleText);

			GUI.DrawTexture(backgroundR, backgroundTex);
			
			// An empty label with a style draws only the style's images. Mode is saved here and
			// read later by the dinosaur scripts and got_hin.
			if(GUI.Button(attckR ,"",attackStyle))
			{
				PlayerPrefs.SetInt("Mode", 1);
				// Because isAttack is tested again below, the attack list starts drawing in this
				// same OnGUI pass.
				isAttack = true;
				isSurviv = false;
			}
			
			if(GUI.Button(suvivR ,"",survivStyel))
			{
				PlayerPrefs.SetInt("Mode", 2);
				isAttack = false;
				isSurviv = true;
			}
			
			if(GUI.Button(manuR ,"",manuStyle))
			{
				// The menu scene is loaded by name, while the level buttons load by build index.
				Application.LoadLevel("Menu");
			}
			
	}
		
		if(isSurviv)
		{
		
			GUI.DrawTexture(SruvBGR, survBGText);
			
			if(GUI.Button(SbackR ,"",SBackStyle))
			{
				// Shows the loaded ad, then loads another so one is ready for the next back press.
				StartApp.StartAppWrapper.showAd();
				StartApp.StartAppWrapper.loadAd();
				isSurviv = false;
			
			}
			
			if(GUI.Button(Slevel1R ,"",Slevel1Style))
			{
				AdsManager.Instance.ShowInterstitial();
				// Build index 2 is level 1, and levels 2 to 5 follow at indices 3 to 6; the attack
				// list loads these same scenes.
				Application.LoadLevel(2);
			}

			// An unlock key equal to 1 shows the button. Any other value draws only the lock, so a
			// locked level offers nothing to click.
			if(PlayerPrefs.GetInt("BL2") == 1)
			{
			
				if(GUI.Button(Slevel2R ,"",Slevel2Style))
				{
					AdsManager.Instance.ShowInterstitial();
					Application.LoadLevel(3);
				}
			}else{
				GUI.DrawTexture(LockR1, lockText1);
			}
			
			if(PlayerPrefs.GetInt("BL3") == 1)
			{
			
				if(GUI.Button(Slevel3R ,"",Slevel3Style))
				{
					AdsManager.Instance.ShowInterstitial();
					Application.LoadLevel(4);
				}
			}else{
				GUI.DrawTexture(LockR2, lockText2);
			}
			
			if(PlayerPrefs.GetInt("BL4") == 1)
			{
			
				if(GUI.Button(Slevel4R ,"",Slevel4Style))
				{
					AdsManager.Instance.ShowInterstitial();
					Application.LoadLevel(5);
				}
			}else{
				GUI.DrawTexture(LockR3, lockText3);
			}
			
			if(PlayerPrefs.GetInt("BL5") == 1)
			{
			
				if(GUI.Button(Slevel5R ,"",Slevel5Style))
				{
					AdsManager.Instance.ShowInterstitial();
					Application.LoadLevel(6);
				}
			}else{
				GUI.DrawTexture(LockR4, lockText4);
			}
		
		}
		if(isAttack)
		{
			
			GUI.DrawTexture(attkBGR, attkBGText);
			
			GUI.DrawTexture(attcktitleR, attckTitleText);
			if(GUI.Button(AbackR ,"",AbackStyle))
			{
				StartApp.StartAppWrapper.showAd();
				StartApp.StartAppWrapper.loadAd();
				isAttack = false;
			
			}
			
			if(GUI.Button(Alevel1R ,"",Alevel1Style))
			{
				AdsManager.Instance.ShowInterstitial();
				Application.LoadLevel(2);
				Debug.Log("Attack level 1");
			}
			
			// The attack list reads its own unlock keys, L2 to L5, separate from the survival keys
			// BL2 to BL5.
			if(PlayerPrefs.GetInt("L2") == 1)
			{
				if(GUI.Button(Alevel2R ,"",Alevel2Style))
				{
					AdsManager.Instance.ShowInterstitial();
					Application.LoadLevel(3);
					Debug.Log("Attack level 2");
				}
			}else{
				GUI.DrawTexture(ALockR1, AlockText1);
			}
			
			if(PlayerPrefs.GetInt("L3") == 1)
			{
				if(GUI.Button(Alevel3R ,"",Alevel3Style))
				{
					AdsManager.Instance.ShowInterstitial();
					Application.LoadLevel(4);
				}
			}else{
				GUI.DrawTexture(ALockR2, AlockText2);
			}
			
			if(PlayerPrefs.GetInt("L4") == 1)
			{
				if(GUI.Button(Alevel4R ,"",Alevel4Style))
				{
					AdsManager.Instance.ShowInterstitial();
					Application.LoadLevel(5);
				}
			}else{
				GUI.DrawTexture(ALockR3, AlockText3);
			}
			
			if(PlayerPrefs.GetInt("L5") == 1)
			{
				if(GUI.Button(Alevel5R ,"",Alevel5Style))
				{
					AdsManager.Instance.ShowInterstitial();
					Application.LoadLevel(6);
				}
			}else{
				GUI.DrawTexture(ALockR4, AlockText4);
			}
		
		}
		
		
		
	}
}
