/*
 * Runs a legacy immediate-mode GUI menu as a screen state machine. OnGUI checks its flags in a
 * fixed priority order and draws one screen per pass: splash, timed loading bar, quit dialog,
 * help, map select, weapon select, or the main menu. Buttons on each screen only flip these flags,
 * so a change of screen shows on the next GUI pass. Start must run first, because it loads the
 * button textures from Resources and builds rects scaled to the screen. Money and the weapon
 * unlock are kept in PlayerPrefs under TotalScore and GunOpen. Picking a weapon sets
 * GunHanddle.gun_check and then loads scene 1.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// The inherited audio property used for volume, the music toggle and click sounds depends on this
/// AudioSource being present.
/// </summary>
[RequireComponent(typeof(AudioSource))]
[System.Serializable]
public class live_manue : MonoBehaviour {

    public AudioClip onbuttonclick;
    public GUIStyle playStyle;          // Actual buttons
    public GUIStyle moreStyle;          // Actual buttons
    public GUIStyle soundon;   // Sound switch button
    public GUIStyle soundoff; // Sound switch button
    public GUIStyle backStyle;         //Actual buttons
    public GUIStyle rateus;       //Actual buttons
    public Texture2D title;
    public Texture2D bg;
    public Texture2D exit_bg;          // background image
    public Texture2D mapbg;          // background image
    public Texture2D weaponbg;          // background image
    public Texture2D name1;          // background image
    public Texture2D aboutUs;  // help background    
    public Texture2D dialogframe;     // Dialog frame background
    public Texture2D gamesplash;
    public Texture2D empty_bg;
    public GUIStyle yes;            // Yes button while quit dialog
    public GUIStyle no;             // No button while quit dialog
    public GUIStyle help;          // About us style display
    /// <summary>
    /// Start recomputes these from the screen size, so values set in the inspector are overwritten.
    /// </summary>
    public Rect playPos, morePos, titlePos, namePos,helpose, soundpos, rateuspos, aboutCPos, backPos;
    bool loadbar;
    /// <summary>
    /// Update sets this from Time.time; only its value clamped to 0..1 is used, by loadingbar.
    /// </summary>
    public float progress;
    public bool IsSound = true;   // Sound Switch boolean
    /// <summary>
    /// Screen flags; OnGUI tests them in order, so if several are true the one tested earliest is
    /// drawn.
    /// </summary>
    public bool Isdialog = false, helpdialog = false, levelshow = false,Isweaponshow=false;
    /// <summary>
    /// Origin and full size of the loading bar, set in Start as fractions of the screen.
    /// </summary>
    public Vector2 pos, size;
    public Texture2D progressBarEmpty;
    public Texture2D loadingtexture;
    public Texture2D dalarsign;
   
    public Texture2D progressBarFull;
    private float w, h;
    public int counter;

    //-------------------levelss -----
    private AsyncOperation async;
    public Rect levelFramePos;
    public Rect backPos1;
    private bool isLoadingLevel;
    public GUIStyle buttonStyle;
    public GUIStyle backStyle1;
    public GUIStyle map1;
    public Texture2D map2;
    public GUIStyle shotgun;
    public GUIStyle sniperclose;
    public GUIStyle sniperopen;

    public GUIStyle level5Texture;
    public GUIStyle level6Texture;
	public GUIStyle ads_button;

    public Texture2D levelFrame;
    public Texture LevelLockedTexture;
    public Rect map1rect,map2rect,shotgunrect,sniperrect;

    [System.NonSerialized]
    public static bool showtitle = true;
    [System.NonSerialized]
    public static bool isMenuAds = true;
    /// <summary>
    /// 0 means the second weapon is locked and 1 means unlocked; it mirrors PlayerPrefs GunOpen,
    /// and any other value makes weaponshow draw no weapon buttons.
    /// </summary>
    public int isgunopen=0;
    
    //---------------------
    public bool issplash = false;
    public GUISkin guiSkin;

    public virtual void  Awake()
    {
       
    }


    /// <summary>
    /// Must run before the first OnGUI, which tests issplash first and needs the textures and rects
    /// filled in here.
    /// </summary>
    public virtual void Start()
    {
       
        issplash = true;
        audio.volume = 0.5f;
        loadbar = true;
		 isgunopen=0;
		// Reads the stored unlock, or on first run writes the default 0 so the key exists from
		// then on.
		if(PlayerPrefs.HasKey("GunOpen"))
	      	isgunopen = PlayerPrefs.GetInt("GunOpen");
	  else
			PlayerPrefs.SetInt("GunOpen",isgunopen);

        w = Screen.width;
        h = Screen.height;
        // Example at 1280x720: the bar starts at (384, 612) and is 448 wide and 21.6 tall when
        // full.
        pos = new Vector2(w * 0.3f, h * 0.85f);//  scene loading position...
        size = new Vector2(w * 0.35f, h * 0.03f); // Scene loading progress...

        // ========Set the helper Texture...
        
        playStyle.normal.background = Resources.Load("MainMenu/Play") as Texture2D;
        playStyle.hover.background = Resources.Load("MainMenu/Play SLC") as Texture2D;
        playStyle.active.background = Resources.Load("MainMenu/Play SLC") as Texture2D;  

  
        bg = Resources.Load("MainMenu/Menu_bg") as Texture2D;
        exit_bg = Resources.Load("MainMenu/Exit_bg") as Texture2D; 
        mapbg = Resources.Load("LevelsMenu/Level_bg") as Texture2D; 
     
        weaponbg = Resources.Load("LevelsMenu/Weapon_bg") as Texture2D; 
        name1 = Resources.Load("MainMenu/name") as Texture2D;
   
        rateus.normal.background = Resources.Load("MainMenu/Rate") as Texture2D;
        rateus.hover.background = Resources.Load("MainMenu/Rate SLC") as Texture2D;
        rateus.active.background = Resources.Load("MainMenu/Rate SLC") as Texture2D;



        dialogframe = Resources.Load("dialog_frame") as Texture2D; 
        aboutUs = Resources.Load("Help") as Texture2D; 
        title = Resources.Load("Loading") as Texture2D;  
       
        yes.normal.background = Resources.Load("Yes") as Texture2D;
        yes.hover.background = Resources.Load("Yes SLC") as Texture2D;
        yes.active.background = Resources.Load("Yes SLC") as Texture2D;




        no.normal.background = Resources.Load("No") as Texture2D;
        no.hover.background = Resources.Load("No SLC") as Texture2D;
        no.active.background = Resources.Load("No SLC") as Texture2D;

        moreStyle.normal.background = Resources.Load("MainMenu/More") as Texture2D;
        moreStyle.hover.background = Resources.Load("MainMenu/More SLC") as Texture2D;
        moreStyle.active.background = Resources.Load("MainMenu/More SLC") as Texture2D;

        

        soundon.normal.background = Resources.Load("MainMenu/Music_on") as Texture2D;
        soundon.hover.background = Resources.Load("MainMenu/Music_on") as Texture2D;
        soundon.active.background = Resources.Load("MainMenu/Music_on") as Texture2D;

        

        soundoff.normal.background = Resources.Load("MainMenu/Music_off") as Texture2D;
        soundoff.hover.background = Resources.Load("MainMenu/Music_off") as Texture2D;
        soundoff.active.background = Resources.Load("MainMenu/Music_off") as Texture2D;



        help.normal.background = Resources.Load("MainMenu/Exit") as Texture2D;
        help.hover.background  = Resources.Load("MainMenu/Exit SLC") as Texture2D;
        help.active.background = Resources.Load("MainMenu/Exit SLC") as Texture2D;

        backStyle.normal.background = Resources.Load("back") as Texture2D;
        backStyle.hover.background = Resources.Load("back-on") as Texture2D;
        backStyle.active.background = Resources.Load("back-on") as Texture2D;

		ads_button.normal.background = Resources.Load("ads_off_black") as Texture2D;
        ads_button.hover.background = Resources.Load("ads_off_white") as Texture2D;
            
           
          




       dalarsign = Resources.Load("cash") as Texture2D;
       
        // ---------------Set all braches position----------------
        playPos = new Rect(Screen.width * 0.03f, Screen.height * 0.15f, Screen.width * 0.19f, Screen.height *  0.12f);
        morePos = new Rect(Screen.width * 0.035f, Screen.height * 0.33f, Screen.width * 0.19f, Screen.height * 0.12f);

        titlePos = new Rect(Screen.width * 0, Screen.height * 0, Screen.width  * 1f, Screen.height  * 1f);
        namePos = new Rect(GetWidth(20), GetHeight(35), GetWidth(350), GetHeight(100));

        helpose = new Rect(Screen.width * 0.035f, Screen.height * 0.51f, Screen.width * 0.195f, Screen.height * 0.12f);


        soundpos = new Rect(Screen.width * 0.885f, Screen.height * 0.04f, Screen.width * 0.09f, Screen.height * 0.1f);


        rateuspos= new Rect(Screen.width * 0.76f, Screen.height * 0.03f, Screen.width * 0.1f, Screen.height * 0.11f);
        aboutCPos=new Rect(0,0,GetWidth(800),GetHeight(480));
        backPos = new Rect(GetWidth(1), GetHeight(270), GetWidth(80), GetHeight(50));      
      			


        map1rect = new Rect(GetWidth(0), GetHeight(270), GetWidth(80), GetHeight(50));
        map2rect = new Rect(GetWidth(0), GetHeight(270), GetWidth(80), GetHeight(50));
        shotgunrect = new Rect(GetWidth(0), GetHeight(270), GetWidth(80), GetHeight(50));
        sniperrect = new Rect(GetWidth(0), GetHeight(270), GetWidth(80), GetHeight(50));

        //-------- For Level-------------

        levelFramePos = new Rect(0, 0,GetWidth(800), GetHeight(480));
        // Example at 1280x720: GetWidth(20)=32 and GetHeight(30)=45, giving a 192x75 button.
        backPos1 = new Rect(GetWidth(20), GetHeight(30), GetWidth(120), GetHeight(50));
		
        // This is the lock image that createLevelItem draws over locked levels.
        LevelLockedTexture = Resources.Load("LevelsMenu/lock") as Texture;
        levelFrame = Resources.Load("LevelsMenu/level screen") as Texture2D;

        // Back button to main menu
        backStyle1.normal.background = Resources.Load("Back") as Texture2D;
        backStyle1.hover.background = Resources.Load("Back SLC") as Texture2D;
        backStyle1.active.background = Resources.Load("Back SLC") as Texture2D;

        map1.normal.background = Resources.Load("LevelsMenu/Lake") as Texture2D;
        map1.hover.background = Resources.Load("LevelsMenu/Lake SLC") as Texture2D;
        map1.active.background = Resources.Load("LevelsMenu/Lake SLC") as Texture2D;

        map2 = Resources.Load("LevelsMenu/Jungel") as Texture2D;


        shotgun.normal.background = Resources.Load("LevelsMenu/Short Gun") as Texture2D;
        shotgun.hover.background = Resources.Load("LevelsMenu/Short Gun SLC") as Texture2D;
        shotgun.active.background = Resources.Load("LevelsMenu/Short Gun SLC") as Texture2D;

		sniperopen.normal.background = Resources.Load("LevelsMenu/Mcsgun_off") as Texture2D;
		sniperopen.hover.background = Resources.Load("LevelsMenu/Mcsgun_on") as Texture2D;
		sniperopen.active.background = Resources.Load("LevelsMenu/Mcsgun_on") as Texture2D;

        // Only the normal state is set for the locked weapon, so it shows no hover or press
        // change.
        sniperclose.normal.background = Resources.Load("LevelsMenu/870MCS") as Texture2D;


        level5Texture.normal.background = Resources.Load("LevelsMenu/Level 5") as Texture2D;
        level5Texture.hover.background = Resources.Load("LevelsMenu/Level 5") as Texture2D;
        level5Texture.active.background = Resources.Load("LevelsMenu/Level 5") as Texture2D;

        level6Texture.normal.background = Resources.Load("LevelsMenu/Level 6") as Texture2D;
        level6Texture.hover.background = Resources.Load("LevelsMenu/Level 6")as Texture2D;
        level6Texture.active.background = Resources.Load("LevelsMenu/Level 6")as Texture2D;

        //---Test for Purpose..............
        PlayerPrefs.SetInt("LockedLevel1", 1);
        PlayerPrefs.Save();
    }

    public virtual void Update()
    {
        // Time.time counts from app start, so splash time also counts. Example: at 5.5 s progress
        // is 0.495, and it reaches 1 after about 11.1 s.
        progress = Time.time * 0.09f;
        if (Input.GetKeyDown(KeyCode.Escape))
        {

        }
              

    }
   

   
    /// <summary>
    /// Called by name through Invoke in OnGUI, so renaming it breaks that string lookup.
    /// </summary>
    public virtual void endsplash() 

    {

        issplash = false;



    }

public virtual void OnGUI()
    {
        GUI.skin = guiSkin;
        // Custom style 2 draws the money labels; its font is 3% of the width, e.g. 38 on a
        // 1280-wide screen after int truncation of 38.4. The skin needs at least three custom
        // styles.
        guiSkin.customStyles[2].fontSize = (int)(Screen.width * 0.03f);
        guiSkin.customStyles[2].normal.textColor = Color.yellow;
        if (issplash == true)
        {

            GUI.DrawTexture(new Rect(Screen.width * 0, Screen.height * 0, Screen.width * 1f, Screen.height * 1f), gamesplash);

            // OnGUI runs several times per frame, so each pass schedules another endsplash four
            // seconds later. The first one to fire clears issplash, and the later ones set it
            // false again.
            Invoke("endsplash", 4f);

        }//-------run title one time-----
         else
                     if (showtitle == true)
                     {

                         // The title art is drawn first so the loading bar lies on top of it.
                         showTitle();
                         loadingbar();

                     }
                else
                    if (Isdialog == true)
                    {
                        quitdialog();
                    }
        else if (helpdialog == true)
        {
            showAboutWindow();
        }
        else if (levelshow == true)
        {
            MapMenu();
        }
        else if (Isweaponshow == true)
        {
            weaponshow();
        }
        else
        {

            // The main menu is shown when no other flag is set.
            showgui();
        
        }


       
    }

public virtual void  showgui()
    {
        GUI.DrawTexture(titlePos, bg);//------BG
      
        if (GUI.Button(playPos, "",playStyle))
        {
           
            // Only sets the flag; the map screen is drawn on the next GUI pass.
            levelshow = true;
        }



        if (GUI.Button(rateuspos, "",rateus))
        {



            // Opens an external store page; the menu stays as it is.
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.ixrivan.DuckHunting");
        }



		if (GUI.Button(morePos, "",moreStyle))
        {
			Application.OpenURL("https://play.google.com/store/search?q=pub%3AIxriVan");
		}

       

      

        if (GUI.Button(helpose, "",help))
        {
          // The button styled with the Exit textures opens the quit confirmation, not the help
          // window.
          Isdialog = true;
        }


        // The && short-circuit draws only the button for the current state, so the same rect shows
        // one toggle image. Each click stops or restarts the attached AudioSource.
        if (IsSound && GUI.Button(soundpos, "", soundon))
        {
           

            IsSound = false;
            audio.Stop();


        }

        if (!IsSound && GUI.Button(soundpos,"", soundoff))
        {
            
           
            IsSound = true;
            audio.Play();

        }
        

        


    }

public virtual void quitdialog()
    {
        GUI.DrawTexture(titlePos, exit_bg);//------BG
      
            if (GUI.Button(new Rect(Screen.width * 0.43f, Screen.height * 0.25f, Screen.width * 0.19f, Screen.height * 0.15f), "", yes))
            {
                // Application.Quit has no effect inside the editor.
                Application.Quit();

            }

            if (GUI.Button(new Rect(Screen.width * 0.43f, Screen.height * 0.45f, Screen.width * 0.19f, Screen.height * 0.15f), "", no))
            {
                // Clearing the flag returns to the main menu, since this dialog is only reached
                // from showgui.
                Isdialog = false;

            }
        
        
        
    }

    //-----Set Height As per 480 reference screen Height-------
public virtual int GetHeight(float value)
    {
        // Converts a length on the 480-high reference layout into pixels and truncates it. Example
        // at 720 high: GetHeight(270) gives 56.25%, which is 405.
        float percentage = (value * 100) / 480;
        return (int)((Screen.height*percentage) /100);
    }

    //------Set Width As per 800 reference screen Width-------
    public virtual int GetWidth(float value)
    {
        // Same scaling against 800 reference width: GetWidth(800) is the full width, and
        // GetWidth(80) on 1280 gives 10%, which is 128.
        float percentage = (value * 100) / 800;
        return (int)((Screen.width * percentage) / 100);
    }

public virtual void MapMenu()
    {
        GUI.DrawTexture(titlePos, mapbg);//------BG
        GUI.DrawTexture(new Rect(Screen.width * 0.36f, Screen.height * 0.01f, Screen.width * 0.2f, Screen.height * 0.15f), empty_bg);
        GUI.DrawTexture(new Rect(Screen.width * 0.38f, Screen.height * 0.025f, Screen.width * 0.04f, Screen.height * 0.1f), dalarsign);
        // TotalScore is read on every pass, and an unset key shows as 0.
        GUI.Label(new Rect(Screen.width * 0.43f, Screen.height * 0.045f, Screen.width * 0.1f, Screen.height * 0.05f), "$ " + PlayerPrefs.GetInt("TotalScore"), guiSkin.customStyles[2]);
        if (GUI.Button(backPos1, "", backStyle1))
        {

            // Clearing levelshow with no other flag set falls back to showgui.
            levelshow = false;
            audio.PlayOneShot(onbuttonclick);

        }

      

    if (GUI.Button(new Rect(Screen.width * 0.072f, Screen.height * 0.35f, Screen.width * 0.38f, Screen.height * 0.65f), "", map1))
        {

            // levelshow must be cleared because OnGUI tests it before Isweaponshow; otherwise the
            // map would keep being drawn.
            Isweaponshow = true;
            levelshow = false;

        }
        // The second map is a plain texture, not a button, so it cannot be clicked.
        GUI.DrawTexture(new Rect(Screen.width * 0.54f, Screen.height * 0.35f, Screen.width * 0.38f, Screen.height * 0.65f),map2);
      
    }

    public virtual void weaponshow()
    {
        GUI.DrawTexture(titlePos, weaponbg);//------BG
        GUI.DrawTexture(new Rect(Screen.width * 0.36f, Screen.height * 0.01f, Screen.width * 0.2f, Screen.height * 0.15f), empty_bg);
        GUI.DrawTexture(new Rect(Screen.width * 0.38f, Screen.height * 0.025f, Screen.width * 0.04f, Screen.height * 0.1f), dalarsign);
        GUI.Label(new Rect(Screen.width * 0.43f, Screen.height * 0.045f, Screen.width * 0.1f, Screen.height * 0.05f), "$ " + PlayerPrefs.GetInt("TotalScore"), guiSkin.customStyles[2]);

        if (GUI.Button(backPos1, "", backStyle1))
        {

            levelshow = true;
            // If this stayed true, leaving the map later would fall through to the weapon screen
            // instead of the main menu.
            Isweaponshow = false;

        }
		
    if(isgunopen==0)
    {
        if (GUI.Button(new Rect(Screen.width * 0.072f, Screen.height * 0.35f, Screen.width * 0.38f, Screen.height * 0.65f),"" ,shotgun))
        {
               
            // StartCoroutine runs Load up to its first yield at once, so the activity indicator
            // starts before the synchronous scene load below.
            StartCoroutine(Load());
            // 0 marks the first weapon; the value is set on GunHanddle's static field before the
            // scene changes.
            GunHanddle.gun_check = 0;
            
            Application.LoadLevel(1);

        }

        if (GUI.Button(new Rect(Screen.width * 0.54f, Screen.height * 0.35f, Screen.width * 0.38f, Screen.height * 0.65f), "", sniperclose))
        {  
			
      		// Buying costs 300. Example: with 450 the score becomes 150 and GunOpen becomes 1, and
      		// the next pass shows the unlocked button. With less than 300 the click does nothing.
      		if(PlayerPrefs.GetInt("TotalScore")>=300)
			{
				int sum=PlayerPrefs.GetInt("TotalScore")-300;
	            PlayerPrefs.SetInt("TotalScore",sum);
				
				isgunopen=1;
	            PlayerPrefs.SetInt("GunOpen",isgunopen);
			}
           
        }
  }
  else if(isgunopen==1)
  {
  	print ("helooo");
	 if (GUI.Button(new Rect(Screen.width * 0.072f, Screen.height * 0.35f, Screen.width * 0.38f, Screen.height * 0.65f), "", shotgun))
        {

            StartCoroutine(Load());
            GunHanddle.gun_check = 0;

            Application.LoadLevel(1);

        }

        if (GUI.Button(new Rect(Screen.width * 0.54f, Screen.height * 0.35f, Screen.width * 0.38f, Screen.height * 0.65f), "", sniperopen))
        {
            StartCoroutine(Load());
            // 1 marks the second weapon.
            GunHanddle.gun_check = 1;
            
            Application.LoadLevel(1);
           
        }
  	}

    }

    /// <summary>
    /// Draws one level button at the given pixel rect and loads scene number level when it is
    /// clicked and unlocked.
    /// </summary>
    public virtual void createLevelItem(int level, float x, float y, float w, float h, GUIStyle lvltextur)
    {
        //------------get the value of level from the Player Prefab 0 for Lock 1 for UnLock-----------
        bool isLocked;
        // The key is "LockedLevel" plus the number, e.g. LockedLevel3. A missing key reads as 0
        // and so counts as locked.
        if (PlayerPrefs.GetInt("LockedLevel" + level) == 0)
           isLocked = true;
        else
            isLocked = false;
      
        // The button is always drawn and clickable, but it only acts when the level is unlocked.
        if (GUI.Button(new Rect(x, y, w, h), "", lvltextur))
        {
            if (!isLocked)
            {
                audio.PlayOneShot(onbuttonclick);
                isLoadingLevel = true;
                Application.LoadLevel(level);
               
            }

        }

        if (isLocked)
        {
           
            // buttonStyle is shared, and its background is reassigned on each locked call.
            buttonStyle.normal.background = LevelLockedTexture as Texture2D;
            // Drawn after the level button so it sits on top, offset 38x10 reference units and
            // 40x60 in size; clicking it does nothing.
            if (GUI.Button(new Rect(x + GetWidth(38), y + GetHeight(10), GetWidth(40), GetHeight(60)), "", buttonStyle))
            {
            }
        }
    }

public virtual void loadingbar()
    {
        GUI.DrawTexture(new Rect(GetWidth(290), GetHeight(430), GetWidth(200), GetHeight(40)), loadingtexture);
        // The width grows with clamped progress. ScaleAndCrop with the fixed aspect size.x/size.y
        // crops the texture rather than squashing it while the bar is partly filled.
        GUI.DrawTexture(new Rect(pos.x, pos.y, size.x * Mathf.Clamp01(progress), size.y), progressBarFull, ScaleMode.ScaleAndCrop, false, size.x / size.y);
        print("prograssbar..." + Mathf.Clamp01(progress));
        // Clamp01 returns exactly 1 once progress reaches 1, so this equality holds, and the next
        // pass moves on from the loading screen.
        if (Mathf.Clamp01(progress) == 1)
        {
            showtitle = false;
        }
    }

public virtual void loadDisplayAd()
    {

    }

public virtual IEnumerator Load()
    {

        // Sets up and starts the large Handheld activity indicator on the device.
        Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
        Handheld.StartActivityIndicator();
        // A zero-second wait still suspends until a later frame, and then the coroutine ends.
        yield return new WaitForSeconds(0);
    }
   
public virtual void showAboutWindow()
    {
       
        // aboutCPos spans the whole 800x480 reference, which is the full screen.
        GUI.DrawTexture(aboutCPos, aboutUs);
        if (GUI.Button(backPos,"" ,backStyle))
        {
          
            helpdialog = false;
            audio.PlayOneShot(onbuttonclick);
         

        }
    }

public virtual void showTitle()
    {
        GUI.DrawTexture(aboutCPos, title);        
    }

public virtual void Main()
    {
    }
}
