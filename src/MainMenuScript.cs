/*
 * Drives the game's main menu with Unity's immediate-mode GUI. Awake builds screen-relative button
 * rectangles and applies the saved sound setting, and Start repeats the sound setup and resets the
 * menu state. Update reads Escape and touch input to toggle the quit dialog, the level-select flag
 * and the help screen, and sets the audio volume to match. OnGUI draws whichever view those flags
 * select and reacts to button presses. The Play button starts an asynchronous scene load and shows
 * a progress bar. The sound choice is kept in PlayerPrefs under "SoundOff", shared by every method
 * here.
 */
using UnityEngine;
using System.Collections;

public class MainMenuScript : MonoBehaviour
{
   
	/// <summary>
	/// Real-time seconds since the previous quit-menu frame, taken from realtimeSinceStartup so it
	/// ignores Time.timeScale.
	/// </summary>
	public static float deltaTime;
	/// <summary>
	/// Updated only while the quit menu is open, so the first frame after opening counts the whole
	/// gap since it last closed. That pushes adder past 0.5 and calls reset1 at once.
	/// </summary>
	private static float _lastframetime;
	float adder;
	public Texture2D mainBg;
  
  
	public Texture2D quitTexture;
	public Texture2D helpTexture;
	public GameObject BgMusic;
	public GUIStyle play;
	public GUIStyle noAdBtn;
	public GUIStyle nextBtn;
	public GUIStyle backBtn;
	public GUIStyle rateUs;
	public GUIStyle sound;
	public GUIStyle moreGames;
	public GUIStyle share;
	public GUIStyle levelSelcetion;
	public GUIStyle level1Unlocked;
	public GUIStyle levelLocked;
	public bool mainSceen = true;
	public bool soundBool = true;
	public bool bikeSelectionBool = false;

	public Texture2D QuitMenuTexture;
	public GUIStyle YesBtn;
	public GUIStyle NoBtn;
	public Texture BgBar;
	public AudioClip btnclickSound;
	bool QuitMenu;
	public Texture2D Title;
 
  
	int levelNo;
	bool levelSelectBool;
	public GUIStyle help;
	Rect playBtn;
	Rect MoreBtn;
	Rect SoundBtn;
	Rect shareBtn;
	Rect YesRec;
	Rect NoRec;
	Rect helpBtn;
  Rect levelSelecBtn;
   
	Rect level1;
	Rect level2;
	Rect level3;
	Rect shopBtn;
	Rect rateusBtn;
	Rect nextRect;
	Rect backRect;
	public static bool helpbool = false;
	/// <summary>
	/// Static, so the value lasts across scene loads for the life of the process.
	/// </summary>
	public static bool showInterstitial=true;
	public static bool ads = true;
	Rect helpScreenRect;
	Rect pauseaddbuttonRect;
	Rect smallerRect;
	Rect biggerRect;
	bool loadingbar;
	public Texture2D fullProgressBar,emptyProgressBar,loadingText;
	public Texture2D quitText,quitText2;
	public Texture2D BottomBar;
  public Texture transparent;
	AsyncOperation async;
	string levelname;
  public Texture2D pauseaddtexture;
  public GUIStyle pauseaddbutton;
  Rect addtextureRect;
  bool invoking = false;
  bool resize;
	/// <summary>
	/// Static, so the interstitial in Start is shown only the first time any instance starts in
	/// this process, not each time the menu scene returns.
	/// </summary>
	public static bool showadsonce=true;
  bool showPauseAd;
  bool ispaused;
  
	void Start ()
	{
      // Puts the time scale back to 1 in case a scene that lowered it loaded this menu.
      Time.timeScale = 1;
      
			if (showadsonce) {
        AdsManager.SharedObject().ShowInterstitialAd();
				showadsonce = false;
			}
  
    
    Screen.sleepTimeout = SleepTimeout.NeverSleep; //To keep the screen ON always
    
    // Height keeps a 200:67 aspect ratio. On a 1280-pixel-wide screen the rect is 153.6 wide and
    // about 51.5 high.
    pauseaddbuttonRect = new Rect(Screen.width * 0.72f, Screen.height * 0.016f, Screen.width * 0.12f, (Screen.width * 0.12f) * (67f / 200));
		// The bigger state is 2% wider and nudged up and left. reset1 swaps between this and
		// smallerRect to make a pulsing effect.
		biggerRect=new Rect(Screen.width * 0.71f, Screen.height * 0.008f, Screen.width * 0.14f, (Screen.width * 0.14f) * (67f / 200));
		smallerRect = new Rect(Screen.width * 0.72f, Screen.height * 0.016f, Screen.width * 0.12f, (Screen.width * 0.12f) * (67f / 200));
    // A 1024:80 strip, 75% of screen width, centred horizontally at the top.
    addtextureRect=new Rect(Screen.width*0.125f,0,Screen.width*0.75f,((Screen.width*0.75f)*(80f/1024)));
		 levelname = "abc";
		  loadingbar = false;
		 // GetInt returns 0 when the key is missing, so on a first run sound defaults to on.
		 if (PlayerPrefs.GetInt ("SoundOff") == 0) {
			 
			soundBool = true;
			sound.normal.background=Resources.Load<Texture2D> ("Sound-On");
			 BgMusic.audio.Play ();
			 AudioListener.volume = 1;
			
		}
		 else {
			
			 soundBool = false;
			 
			 AudioListener.volume = 0;
		  BgMusic.audio.Pause ();
			sound.normal.background=Resources.Load<Texture2D> ("Sound-Off");
		}
		  
       bikeSelectionBool = false;
     
		
      helpScreenRect = new Rect(0, 0f, Screen.width, Screen.height);
      levelSelectBool = false;
      
      QuitMenu = false;
      helpbool = false;
   
	}
  
  /// <summary>
  /// Alternates pauseaddbuttonRect between the two sizes on each call. While the quit menu is open,
  /// Update calls it every half second.
  /// </summary>
  void reset1()
  {
    if (resize)
    {
        
        
      pauseaddbuttonRect = biggerRect;
      resize = false;
    }
    else
    {
          pauseaddbuttonRect = smallerRect;
      resize = true;
      
    }
  }
	/// <summary>
	/// Runs before Start. All button layout is fixed here from the screen size at load, so a later
	/// resolution change does not move the buttons.
	/// </summary>
	void Awake ()
	{
    showPauseAd=false;
    ispaused=false;
     mainSceen=true;
			if (PlayerPrefs.GetInt ("SoundOff") == 0) {
			
				soundBool = true;
			sound.normal.background=Resources.Load<Texture2D> ("Sound-On");
			BgMusic.audio.Play ();
			 AudioListener.volume = 1;
			
		}
		 else {
         soundBool = false;
		  
		  	BgMusic.audio.Pause ();
        AudioListener.volume = 0;
		  	sound.normal.background=Resources.Load<Texture2D> ("Sound-Off");
		}
		helpScreenRect=new Rect(0,0,Screen.width,Screen.height);
    // The width factor is 0.2 but the height is taken from 0.18 of the width at an 88:230 ratio,
    // so the button is slightly shorter than a true 88:230 shape.
    playBtn=new Rect(Screen.width*0.8f,Screen.height*0.75f,Screen.width*0.2f,(Screen.width*0.18f)*(88f/230));
		 shareBtn=new Rect(Screen.width*0.77f,Screen.height*0.92f,Screen.width*0.23f,(Screen.width*0.23f)*(45f/286));
		 rateusBtn=new Rect(Screen.width*0,Screen.height*0.92f,Screen.width*0.23f,(Screen.width*0.23f)*(45f/286));
		 MoreBtn=new Rect(Screen.width*0.52f,Screen.height*0.92f,Screen.width*0.23f,(Screen.width*0.23f)*(45f/286));
		 SoundBtn=new Rect(Screen.width*0.02f,Screen.height*0.725f,Screen.width*0.09f,Screen.width*0.09f);
		 helpBtn=new Rect(Screen.width*0.25f,Screen.height*0.92f,Screen.width*0.23f,(Screen.width*0.23f)*(45f/286));
		 YesRec=new Rect(Screen.width*0.15f,Screen.height*0.9f,Screen.width*0.2f,(Screen.width*0.2f)*(74f/251));
     NoRec=new Rect(Screen.width*0.64f,Screen.height*0.9f,Screen.width*0.2f,(Screen.width*0.2f)*(70f/234));
	  	 level1=new Rect(Screen.width*0.25f, Screen.height*0.49f, Screen.width*0.10f, Screen.width*0.10f); 
				
		 level2=new Rect(Screen.width*0.45f, Screen.height*0.49f, Screen.width*0.10f, Screen.width*0.10f);
       
		 level3=new Rect(Screen.width*0.65f, Screen.height*0.49f, Screen.width*0.10f, Screen.width*0.10f);
       
	 }

	void Update ()
	{
		if (loadingbar)
		{
			LoadALevel(levelname);
		}
		// The quit dialog toggles only from the plain main view. The later Escape checks handle
		// level select and help, and because this check runs first, one press never both leaves
		// help and opens the dialog.
		if (Input.GetKeyDown (KeyCode.Escape) && !levelSelectBool && !helpbool) {
			
       
			QuitMenu = !QuitMenu;
		

		}
		if(QuitMenu)
		{
      deltaTime = Time.realtimeSinceStartup - _lastframetime;
      _lastframetime = Time.realtimeSinceStartup;
      adder += deltaTime;
      
      // Every 0.5 real seconds this pulses the button size through reset1 and restarts the count.
      if (adder > 0.5f)
      {
        Invoke("reset1", 0);
          adder=0;	
      }
          
			// Mutes only when the user has sound on, so a saved "off" choice is left alone. The
			// next block turns the volume back up when no overlay is showing.
			if(	PlayerPrefs.GetInt ("SoundOff")==0)
			{
				AudioListener.volume = 0;
			}
		}
		if (!QuitMenu && !helpbool&&!loadingbar) 
		{
				if(	PlayerPrefs.GetInt ("SoundOff")==0)
			{
			AudioListener.volume =1;
			}
      ispaused=false;
      showPauseAd = false;
		}
		if(Input.GetKeyDown (KeyCode.Escape) && levelSelectBool && !helpbool)
			{
			levelSelectBool = false;
		 mainSceen = true;
				
			}
		
      if (Input.GetKeyDown(KeyCode.Escape) && !levelSelectBool&&helpbool) {
        helpbool = false;
        mainSceen = true;
        AdsManager.SharedObject().ShowBanner();
      }
      foreach (Touch t in Input.touches)
      {
        if (t.phase != TouchPhase.Ended && t.phase != TouchPhase.Canceled) {
        // Touch coordinates start at the bottom left, while GUI rects start at the top left. On a
        // 720-pixel-high screen, a touch at y=100 becomes y=620.
        Vector2 guiTouchPos = new Vector2(t.position.x, Screen.height - t.position.y);
          
          // helpScreenRect covers the whole screen, so any touch that has not ended or been
          // cancelled closes help.
          if (helpScreenRect.Contains(guiTouchPos) && helpbool) {
             
            helpbool = false;
            AdsManager.SharedObject().ShowBanner();
          }
        }
      }
    
	}

	void OnGUI ()
	{ 
  
		// async is set only by the Play button, so this loading overlay appears after a level load
		// has started.
		if (async!=null)
		{
      
			GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), transparent, ScaleMode.StretchToFill);
			GUI.DrawTexture (new Rect (Screen.width - Screen.width * 0.6f , Screen.height * 0.75f, Screen.width * 0.25f, (Screen.width * 0.25f) * (122f / 507)), loadingText); 
			GUI.DrawTexture (new Rect (Screen.width - Screen.width * 0.6f, Screen.height * 0.87f, Screen.width * 0.25f, (Screen.width * 0.25f) * (72f / 853)), emptyProgressBar); 
			// The filled bar's width scales with async.progress from 0 to 1. At 0.5 progress on a
			// 1280-wide screen it is 160 pixels wide.
			GUI.DrawTexture (new Rect (Screen.width - Screen.width * 0.595f, Screen.height * 0.8704f, Screen.width * 0.25f * async.progress, (Screen.width * 0.24f) * (51f / 828)), fullProgressBar); 
		}
		if (mainSceen && !QuitMenu && ! levelSelectBool && !helpbool) {
     
     
		
			GUI.DrawTexture (new Rect (Screen.width * 0.04f, Screen.height * 0.132f, Screen.width * 0.54f, Screen.height * 0.28f), Title);

			
		}
		// Adds !loadingbar to the title condition, so the buttons disappear once loading starts
		// while the title stays.
		if (mainSceen && !QuitMenu && !levelSelectBool && !helpbool&&!loadingbar) {

		GUI.DrawTexture(new Rect(0, Screen.height * 0.88f, Screen.width, Screen.width * 99 / 1280), BgBar, ScaleMode.StretchToFill);
				if (GUI.Button (playBtn, string.Empty,play)) {
           AdsManager.SharedObject().HideBanner();
					audio.PlayOneShot (btnclickSound);
					// The scene name must match a scene in the build settings, or LoadLevelAsync
					// cannot find it.
					levelname = "bikeSelectLevel 2";
					
					async = Application.LoadLevelAsync (levelname);
         
					loadingbar = true;
					// Sets a static counter on the bike selection class to 1 before the next scene
					// opens.
					bikeSelection.bikeCount=1;
					
				}
		
		if (GUI.Button(rateusBtn, string.Empty,rateUs)) {
      Application.OpenURL("https://play.google.com/store/apps/details?id=com.calrovex.bike.stunt.attack.racing");
      audio.PlayOneShot(btnclickSound);
    }

				if (GUI.Button (MoreBtn, string.Empty,moreGames)) {
          Application.OpenURL("https://play.google.com/store/apps/developer?id=Lanrerel+Games+3D");
          audio.PlayOneShot(btnclickSound);
        }
         

				if (GUI.Button(helpBtn ,string.Empty, help)) {
					helpbool=true;
           audio.PlayOneShot(btnclickSound);
          AdsManager.SharedObject().HideBanner();
				}

        if (GUI.Button (SoundBtn, string.Empty,sound)) {
          // Each branch pauses or plays the music, swaps the button texture, saves the choice and
          // sets the listener volume, so these four always stay in step.
          if (soundBool) {
            audio.PlayOneShot(btnclickSound);
            soundBool = false;
            BgMusic.audio.Pause();
            sound.normal.background = Resources.Load<Texture2D>("Sound-Off");
            PlayerPrefs.SetInt("SoundOff", 1);
            AudioListener.volume = 0;
          }
          else {
            audio.PlayOneShot(btnclickSound);
            soundBool = true;
            BgMusic.audio.Play();
            sound.normal.background = Resources.Load<Texture2D>("Sound-On");
            PlayerPrefs.SetInt("SoundOff", 0);
            AudioListener.volume = 1;
          }
        }

				if (GUI.Button(shareBtn, string.Empty,share)) {
          audio.PlayOneShot(btnclickSound);
          SocialNetworks.ShareURL("Bike Stunt Attack Race 3D", "https://play.google.com/store/apps/details?id=com.calrovex.bike.stunt.attack.racing");
        }
			
     

		}
		if(helpbool) {
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), helpTexture);
			
		}
		
		if (QuitMenu) {
     
      // These flags are set again on every GUI event while the dialog is open, and the No button
      // clears them.
      ispaused = true;
			showPauseAd=true;
			GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), QuitMenuTexture, ScaleMode.StretchToFill);
			GUI.DrawTexture (new Rect (Screen.width * 0.425f, Screen.height * 0.22f, Screen.width * 0.14f, (Screen.width * 0.14f) * (48f / 134)), quitText);
			GUI.DrawTexture (new Rect (Screen.width * 0.25f, Screen.height * 0.45f, Screen.width * 0.5f, (Screen.width * 0.5f) * (53f / 724)), quitText2);
			GUI.DrawTexture (new Rect (0, Screen.height * 0.88f, Screen.width, Screen.width * 99 / 1280), BottomBar);
			if(	PlayerPrefs.GetInt ("SoundOff")==0)
			{
				AudioListener.volume = 0;
			}

			if (GUI.Button (YesRec, string.Empty,YesBtn)) {
				// Writes "KnockOutLevel" as 1 before quitting.
				PlayerPrefs.SetInt ("KnockOutLevel", 1); 
				audio.PlayOneShot (btnclickSound);
				Application.Quit ();
				
			}
			if (GUI.Button (NoRec, string.Empty,NoBtn)) {
			
				
				audio.PlayOneShot (btnclickSound);
				
				// Restores the volume only if sound was on, matching the mute applied while the
				// dialog was open.
				if(	PlayerPrefs.GetInt ("SoundOff")==0)
				{
					AudioListener.volume =1;
				}
				QuitMenu = false;
				mainSceen = true;
       ispaused=false;
       showPauseAd = false;
		

			
    }
		}
	}

	/// <summary>
	/// Meant to run as a coroutine: it starts an asynchronous load of the named scene and waits
	/// until the load finishes.
	/// </summary>
	IEnumerator LoadALevel(string levelname)
{
 

async = Application.LoadLevelAsync(levelname);
yield return async;
  
}









}
