/*
 * Drives the menu of an anatomy viewer through the shared AppRoot found on mainUI. ButtonClick
 * takes a menu id, hides the menu and either clears systems, starts the muscle load, or reads a
 * scene text resource with CheckLoadSystems. CheckLoadSystems unloads systems the scene does not
 * list and queues the missing ones in AppRoot.LoadSystemIDs. Update polls each frame until that
 * queue is empty and then calls LoadData, which applies the scene's rotation, camera, visible
 * objects and transparent objects. OnGUI draws the rating prompt and the language chooser, and
 * mLang picks the flag sprite and button captions every frame. Use counts, the rating answer and
 * the language persist in PlayerPrefs.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine.UI;

public class UIControl : MonoBehaviour 
{
    /// <summary>
    /// Hidden when any menu id other than 10 or 11 is chosen, and shown again once a language is
    /// picked.
    /// </summary>
    public GameObject MenuCanvas;
	/// <summary>
	/// Never read in the code shown here.
	/// </summary>
	public GameObject anatomyObjs;
	/// <summary>
	/// Holds the AppRoot component that Start caches. It is activated on every menu choice except
	/// 10 and 11.
	/// </summary>
	public GameObject mainUI;
	/// <summary>
	/// Its Image component receives the flag sprite for the current mLang in every Update.
	/// </summary>
	public GameObject image11;

	private AppRoot approot;
	/// <summary>
	/// While this is true, OnGUI draws the rating prompt on every GUI pass. It is set on resume or
	/// on Exit, and cleared by either answer.
	/// </summary>
	private bool mShowQuitBox;
	// Set when Exit shows the rating prompt, so that answering it quits. A prompt shown on
	// resume only closes.
	private bool mQuitAfterPrompt;
	/// <summary>
	/// Set by menu id 10. It is cleared by any of the eight language buttons.
	/// </summary>
	private bool mshowLangBox;
	/// <summary>
	/// Persisted under "USECount". It counts resumes and Exit presses and wraps after 8, so it
	/// cycles 0..8. For example, 8 becomes 9, which is above 8, so it resets to 0.
	/// </summary>
	private int UseCount;
	/// <summary>
	/// Persisted under "RATE". It becomes 1 only when Yes is pressed, and every prompt check
	/// requires 0, so after Yes the prompt never shows again.
	/// </summary>
	private int RateStatus;
	private Texture2D mYESIcon;
	private Texture2D mNOIcon;
	/// <summary>
	/// A 1x1 grey texture that OnGUI sets as the background of the shared skin's box style.
	/// </summary>
	private Texture2D texBack;
	private Texture2D mUnCheckedIcon;
	private Texture2D mCheckedIcon;
	private Texture2D mEnglishIcon;
	private Texture2D mFrenchIcon;
	private Texture2D mSpanishIcon;
	private Texture2D mGermanIcon;

	/// <summary>
	/// The menu id whose load is pending, or -1 for none. Update acts only on 1 through 8. Ids 9
	/// and 10 are stored but never read back.
	/// </summary>
	private int LoadId = -1;

	/// <summary>
	/// These are indexed by AppRoot.mLang: 0 English, 1 French, 2 Spanish, 3 German.
	/// </summary>
	public Sprite ENsprite;
	public Sprite FRsprite;
	public Sprite ESsprite;
	public Sprite DEsprite;

	/// <summary>
	/// Each button must have a direct child named "Text" with a Text component, or Start throws.
	/// </summary>
	public GameObject but1;
	public GameObject but2;
	public GameObject but3;
	public GameObject but4;
	public GameObject but5;
	public GameObject but6;
	public GameObject but7;
	public GameObject but8;
	public GameObject but9;
	public GameObject but10;
	public GameObject but11;
	public GameObject but12;

	/// <summary>
	/// Cached labels of but1..but12. SetIconText rewrites them every frame.
	/// </summary>
	private Text txt1;
	private Text txt2;
	private Text txt3;
	private Text txt4;
	private Text txt5;
	private Text txt6;
	private Text txt7;
	private Text txt8;
	private Text txt9;
	private Text txt10;
	private Text txt11;
	private Text txt12;
	
	
	/// <summary>
	/// Caches AppRoot, reads the persisted counters, loads the icon textures from Resources and
	/// finds each button's label. Unity runs Start before the first Update and OnGUI, which both
	/// use approot and the txt fields.
	/// </summary>
	void Start ()
	{
		approot = mainUI.GetComponent<AppRoot>();
		UseCount = PlayerPrefs.GetInt("USECount", 0);
		RateStatus = PlayerPrefs.GetInt("RATE", 0);

		mYESIcon = Resources.Load("yes", typeof(Texture2D)) as Texture2D;
		mNOIcon = Resources.Load("no", typeof(Texture2D)) as Texture2D;
		texBack = new Texture2D(1,1);
		texBack.SetPixel(0,0, Color.grey);
		texBack.Apply();
		
		mUnCheckedIcon = Resources.Load("unCheckedIcon", typeof(Texture2D)) as Texture2D;
		mCheckedIcon = Resources.Load("CheckedIcon", typeof(Texture2D)) as Texture2D;
		mEnglishIcon = Resources.Load("english", typeof(Texture2D)) as Texture2D;
		mFrenchIcon = Resources.Load("french", typeof(Texture2D)) as Texture2D;
		mSpanishIcon = Resources.Load("spanish", typeof(Texture2D)) as Texture2D;
		mGermanIcon = Resources.Load("german", typeof(Texture2D)) as Texture2D;

		txt1 = but1.transform.FindChild("Text").GetComponent<Text>();
		txt2 = but2.transform.FindChild("Text").GetComponent<Text>();
		txt3 = but3.transform.FindChild("Text").GetComponent<Text>();
		txt4 = but4.transform.FindChild("Text").GetComponent<Text>();
		txt5 = but5.transform.FindChild("Text").GetComponent<Text>();
		txt6 = but6.transform.FindChild("Text").GetComponent<Text>();
		txt7 = but7.transform.FindChild("Text").GetComponent<Text>();
		txt8 = but8.transform.FindChild("Text").GetComponent<Text>();
		txt9 = but9.transform.FindChild("Text").GetComponent<Text>();
		txt10 = but10.transform.FindChild("Text").GetComponent<Text>();
		txt11 = but11.transform.FindChild("Text").GetComponent<Text>();
		txt12 = but12.transform.FindChild("Text").GetComponent<Text>();
	}
	
	void Update () 
	{
		// The muscle load is driven by AppRoot's mLoadIndex. Loading is cleared once that index
		// reaches -1. LoadId stays 1 until another menu choice replaces it.
		if((LoadId == 1) && (approot.mLoadIndex == -1))
		{
			approot.Loading = false;
		}
		// For scene ids, LoadData runs only after every queued system has left LoadSystemIDs.
		// Resetting LoadId to -1 makes the scene apply only once. Ids 3 to 8 below follow the same
		// pattern with their own file.
		if((LoadId == 2) && (approot.LoadSystemIDs.Count == 0))
		{
			LoadData("Files/Brain", LoadId);
			LoadId = -1;
			approot.Loading = false;
			approot.mShowBox = false;
		}
		if((LoadId == 3) && (approot.LoadSystemIDs.Count == 0))
		{
			LoadData("Files/Heart", LoadId);
			LoadId = -1;
			approot.Loading = false;
			approot.mShowBox = false;
		}
		if((LoadId == 4) && (approot.LoadSystemIDs.Count == 0))
		{
			LoadData("Files/Organs", LoadId);
			LoadId = -1;
			approot.Loading = false;
			approot.mShowBox = false;
		}
		if((LoadId == 5) && (approot.LoadSystemIDs.Count == 0))
		{
			LoadData("Files/Female", LoadId);
			LoadId = -1;
			approot.Loading = false;
			approot.mShowBox = false;
		}
		if((LoadId == 6) && (approot.LoadSystemIDs.Count == 0))
		{
			LoadData("Files/Male", LoadId);
			LoadId = -1;
			approot.Loading = false;
			approot.mShowBox = false;
		}
		if((LoadId == 7) && (approot.LoadSystemIDs.Count == 0))
		{
			LoadData("Files/Hand", LoadId);
			LoadId = -1;
			approot.Loading = false;
			approot.mShowBox = false;
		}
		if((LoadId == 8) && (approot.LoadSystemIDs.Count == 0))
		{
			LoadData("Files/Leg", LoadId);
			LoadId = -1;
			approot.Loading = false;
			approot.mShowBox = false;
		}

		// An mLang outside 0..3 leaves the current sprite in place.
		Image img = image11.GetComponent<Image>();
		if(approot.mLang == 0)
		{
			img.sprite = ENsprite;
		}
		if(approot.mLang == 1)
		{
			img.sprite = FRsprite;
		}
		if(approot.mLang == 2)
		{
			img.sprite = ESsprite;
		}
		if(approot.mLang == 3)
		{
			img.sprite = DEsprite;
		}

		// Captions are rewritten each frame, so a language change shows on the next Update without
		// extra calls.
		SetIconText();
	}

	/// <summary>
	/// Immediate-mode GUI that Unity may call several times per frame. GUI.Button returns true only
	/// on the pass that handles the click, so each branch below runs once per click.
	/// </summary>
	public void OnGUI()
	{
		if (mShowQuitBox)		
        {
			int borderW;
			int iconH;
			int buttonW;
			GUIStyle titleStyle = new GUIStyle(GUI.skin.box);
			
			// Sizes are chosen by whichever screen side is larger. For a 1920x1080 screen, 1920 >
			// 1400 selects the second tier: font 45, buttonW 200, iconH 80, borderW 200.
			if(Screen.width > 2000 || Screen.height > 2000)
			{
				titleStyle.fontSize = 55;
				buttonW = 300;
				iconH = 100;
				borderW = 300;
			}
			else if(Screen.width > 1400 || Screen.height > 1400)
			{
				titleStyle.fontSize = 45;
				buttonW = 200;
				iconH = 80;
				borderW = 200;
			}
			else if(Screen.width > 850 || Screen.height > 850)
			{
				titleStyle.fontSize = 35;
				buttonW = 160;
				iconH = 60;
				borderW = 80;
			}
			else
			{		
				titleStyle.fontSize = 25;
				buttonW = 100;
				iconH = 40;
				borderW = 40;
			}
			
			titleStyle.normal.textColor = Color.white;
			titleStyle.alignment = TextAnchor.UpperCenter;
			titleStyle.wordWrap = true;
			titleStyle.richText = true;
			// This changes the box style of the shared GUI.skin, so every later GUI.Box drawn with
			// the default skin also gets the grey background.
			GUI.skin.box.normal.background = texBack;
			// The box is 8*iconH tall and centred vertically. With iconH 80 on a height of 1080,
			// its top is 540 - 320 = 220 and its height is 640.
			GUI.Box(new Rect(borderW, Screen.height/2 - iconH*4, Screen.width-2*borderW, iconH*8), "3D Human Anatomy app needs your support!\nCould you give us a kind review and rating?", titleStyle);
			
			// Yes sits left of centre at x = width/2 - buttonW - iconH, and No sits at width/2 +
			// iconH, both 2*iconH below centre. On 1920 wide with the numbers above, Yes is at 680
			// and No at 1040.
			if (GUI.Button(new Rect(Screen.width/2 - buttonW - iconH, Screen.height/2 + iconH*2, buttonW, iconH), mYESIcon, "label"))
			{
				// The answer is stored and saved before the listing URL opens, so later prompt
				// checks see RateStatus 1, including after a restart.
				PlayerPrefs.SetInt("RATE", 1);
				RateStatus = 1;
				mShowQuitBox = false;
				PlayerPrefs.Save();
				Application.OpenURL("market://details?id=com.example.anatomy3d");
				if(mQuitAfterPrompt)
					Application.Quit();
			}
			
			// No leaves RateStatus at 0, so the prompt can appear again on a later resume or Exit.
			if (GUI.Button(new Rect(Screen.width/2 + iconH, Screen.height/2 + iconH*2, buttonW, iconH), mNOIcon, "label"))
			{
				mShowQuitBox = false;
				if(mQuitAfterPrompt)
					Application.Quit();
			}
        }

		// Full-screen chooser with four rows. In each row, both the check icon and the flag button
		// set mLang, save it under "LANGUAGE", show the menu again and close the chooser.
		if(mshowLangBox)
		{
			// The y position of the first row.
			int Hgap = 100;
			
			GUIStyle labelStyle = new GUIStyle(GUI.skin.label);
			labelStyle.alignment = TextAnchor.MiddleLeft;
			// Overwritten by each size tier below, so this value is never used for drawing.
			labelStyle.fontSize = 30;
			Texture2D langTex;
			
			int iconH;
			GUIStyle titleStyle = new GUIStyle(GUI.skin.box);

			if(Screen.width > 2000 || Screen.height > 2000)
			{
				titleStyle.fontSize = 55;
			}
			else if(Screen.width > 1400 || Screen.height > 1400)
			{
				titleStyle.fontSize = 45;
			}
			else if(Screen.width > 850 || Screen.height > 850)
			{
				titleStyle.fontSize = 35;
			}
			else
			{		
				titleStyle.fontSize = 25;
			}

			titleStyle.normal.textColor = Color.white;
			titleStyle.alignment = TextAnchor.UpperCenter;
			titleStyle.wordWrap = true;
			titleStyle.richText = true;
			GUI.skin.box.normal.background = texBack;
			GUI.Box(new Rect(0, 0, Screen.width, Screen.height), "Choose your language", titleStyle);
			
			// Vgap is both the side of each square icon and the step between rows. Row n starts at
			// Hgap + n*(iconH + Vgap). With Vgap 100 and iconH 20, the rows start at 100, 220, 340
			// and 460.
			int Vgap;

			// iconH is the gap between rows of the language list.
			if(Screen.width > 1400 || Screen.height > 1400)
			{
				Vgap = 100;
				labelStyle.fontSize = 50;
				iconH = 20;
			}
			else if(Screen.width > 850 || Screen.height > 850)
			{
				Vgap = 60;
				labelStyle.fontSize = 35;
				iconH = 10;
			}
			else
			{
				Vgap = 60;
				labelStyle.fontSize = 30;
				iconH = 10;
			}

			// The check icon shows on the row whose index equals the current mLang, and every
			// other row shows the unchecked icon.
			if(approot.mLang ==0)
			{
				langTex = mCheckedIcon;
			}
			else
			{
				langTex = mUnCheckedIcon;
			}
			
			if(GUI.Button(new Rect(50, Hgap, Vgap, Vgap), langTex, "label"))
			{
				approot.mLang = 0;
				PlayerPrefs.SetInt("LANGUAGE", approot.mLang);
				PlayerPrefs.Save();
				MenuCanvas.SetActive(true);
				mshowLangBox = false;
			}
			
			if(GUI.Button(new Rect(50 + Vgap, Hgap, Vgap, Vgap), mEnglishIcon, "label"))
			{
				approot.mLang = 0;
				PlayerPrefs.SetInt("LANGUAGE", approot.mLang);
				PlayerPrefs.Save();
				MenuCanvas.SetActive(true);
				mshowLangBox = false;
			}
			
			// The text label sits right of both icons, at x = 50 + 2*Vgap, inset by iconH/2 and
			// Vgap - iconH tall. These names stay in English whatever mLang is.
			GUI.Label(new Rect(50 + Vgap*2, Hgap+iconH/2, 400, Vgap - iconH), "English", labelStyle);
			
			if(approot.mLang ==1)
			{
				langTex = mCheckedIcon;
			}
			else
			{
				langTex = mUnCheckedIcon;
			}
			
			// The second row starts one row step below the first: Hgap + iconH + Vgap.
			if(GUI.Button(new Rect(50, Hgap + iconH + Vgap, Vgap, Vgap), langTex, "label"))
			{
				approot.mLang = 1;
				PlayerPrefs.SetInt("LANGUAGE", approot.mLang);
				PlayerPrefs.Save();
				MenuCanvas.SetActive(true);
				mshowLangBox = false;
			}
			
			if(GUI.Button(new Rect(50 + Vgap, Hgap + iconH + Vgap, Vgap, Vgap), mFrenchIcon, "label"))
			{
				approot.mLang = 1;
				PlayerPrefs.SetInt("LANGUAGE", approot.mLang);
				PlayerPrefs.Save();
				MenuCanvas.SetActive(true);
				mshowLangBox = false;
			}
			
			GUI.Label(new Rect(50 + Vgap*2, Hgap + iconH + iconH/2 + Vgap, 400, Vgap - iconH), "French", labelStyle);

			if(approot.mLang ==2)
			{
				langTex = mCheckedIcon;
			}
			else
			{
				langTex = mUnCheckedIcon;
			}
			
			if(GUI.Button(new Rect(50, Hgap + iconH*2 + Vgap*2, Vgap, Vgap), langTex, "label"))
			{
				approot.mLang = 2;
				PlayerPrefs.SetInt("LANGUAGE", approot.mLang);
				PlayerPrefs.Save();
				MenuCanvas.SetActive(true);
				mshowLangBox = false;
			}
			
			if(GUI.Button(new Rect(50 + Vgap, Hgap + iconH*2 + Vgap*2, Vgap, Vgap), mSpanishIcon, "label"))
			{
				approot.mLang = 2;
				PlayerPrefs.SetInt("LANGUAGE", approot.mLang);
				PlayerPrefs.Save();
				MenuCanvas.SetActive(true);
				mshowLangBox = false;
			}
			
			GUI.Label(new Rect(50 + Vgap*2, Hgap + iconH*2 + iconH/2 + Vgap*2, 400, Vgap - iconH), "Spanish", labelStyle);

			if(approot.mLang ==3)
			{
				langTex = mCheckedIcon;
			}
			else
			{
				langTex = mUnCheckedIcon;
			}
			
			if(GUI.Button(new Rect(50, Hgap + iconH*3 + Vgap*3, Vgap, Vgap), langTex, "label"))
			{
				approot.mLang = 3;
				PlayerPrefs.SetInt("LANGUAGE", approot.mLang);
				PlayerPrefs.Save();
				MenuCanvas.SetActive(true);
				mshowLangBox = false;
			}
			
			if(GUI.Button(new Rect(50 + Vgap, Hgap + iconH*3 + Vgap*3, Vgap, Vgap), mGermanIcon, "label"))
			{
				approot.mLang = 3;
				PlayerPrefs.SetInt("LANGUAGE", approot.mLang);
				PlayerPrefs.Save();
				MenuCanvas.SetActive(true);
				mshowLangBox = false;
			}
			
			GUI.Label(new Rect(50 + Vgap*2, Hgap + iconH*3 + iconH/2 + Vgap*3, 400, Vgap - iconH), "German", labelStyle);

		}
	}
	
	/// <summary>
	/// Unity calls this with false when the app resumes. Each resume advances UseCount, and the
	/// prompt shows when the count is 5..8 of its 0..8 cycle. That is four resumes out of every
	/// nine if no rating was given.
	/// </summary>
	void OnApplicationPause(bool paused)
	{
		if(!paused)
		{
			UseCount++;
			if(UseCount > 8)
			{
				UseCount = 0;
			}
			PlayerPrefs.SetInt("USECount", UseCount);
			PlayerPrefs.Save();
			
			if(RateStatus == 0 && UseCount > 4)
			{
				// mQuitAfterPrompt is not set here, so an answer given on this prompt closes it
				// without quitting, unless an earlier Exit already set it.
				mShowQuitBox = true;
			}
		}
	}

	/// <summary>
	/// Ids handled here: 0 skeleton only, 1 muscles, 2..8 the scene files named below, 9 ear, 10
	/// languages, 11 exit. Ids 10 and 11 leave the menu and mainUI as they are.
	/// </summary>
	public void ButtonClick(int id)
	{
        if((id != 10)&&(id != 11))
        {
            MenuCanvas.SetActive(false);
		    mainUI.SetActive(true);
        }

        // mShowBox is raised for every id except 0, 9, 10 and 11.
        switch(id)   
        {
		    case 0: break;
		    case 9: break;
		    default: if((id != 10)&&(id != 11))   approot.mShowBox = true; break;
        }

		if(id == 0)
		{
			SetSkeletonSystems();
		}
		else if(id == 1)
		{
			// Every loaded system is cleared first. Because SetSkeletonSystems has just cleared
			// mMuscleSystemLoad, the muscle load always restarts from index 0, with mMaxIndex set
			// to the number of muscle files.
			SetSkeletonSystems();

			approot.mInfoMode = 1;
			if(!approot.mMuscleSystemLoad)
			{
				approot.mLoadIndex = 0;
				approot.whichSystem = 1;
				approot.mMaxIndex = approot.musclefilenames.Length;
				approot.mMuscleSystemLoad = true;
			}
			LoadId = 1;
			approot.Loading = true;
		}
		else if(id == 2)
		{
			// Ids 2 to 8 differ only in the scene resource and LoadId. CheckLoadSystems queues
			// what must load, and Update later applies the same file with LoadData.
			approot.mInfoMode = 2;
			CheckLoadSystems("Files/Brain");
			LoadId = 2;
			approot.Loading = true;
		}
		else if(id == 3)
		{
			approot.mInfoMode = 2;
			CheckLoadSystems("Files/Heart");
			LoadId = 3;
			approot.Loading = true;
		}	
		else if(id == 4)
		{
			approot.mInfoMode = 2;
			CheckLoadSystems("Files/Organs");
			LoadId = 4;
			approot.Loading = true;
		}	
		else if(id == 5)
		{
			approot.mInfoMode = 2;
			CheckLoadSystems("Files/Female");
			LoadId = 5;
			approot.Loading = true;
		}	
		else if(id == 6)
		{
			approot.mInfoMode = 2;
			CheckLoadSystems("Files/Male");
			LoadId = 6;
			approot.Loading = true;
		}	
		else if(id == 7)
		{
			approot.mInfoMode = 2;
			CheckLoadSystems("Files/Hand");
			LoadId = 7;
			approot.Loading = true;
		}	
		else if(id == 8)
		{
			approot.mInfoMode = 2;
			CheckLoadSystems("Files/Leg");
			LoadId = 8;
			approot.Loading = true;
		}	
		else if(id == 9)
		{
			// Loading is not raised for the ear, and Update ignores LoadId 9, so the ear view is
			// set up in this call alone.
			SetEarSystem();
			LoadId = 9;
		}	
		else if(id == 10)
		{
			mshowLangBox = true;
			MenuCanvas.SetActive(false);
			LoadId = 10;
		}
		else if(id == 11)
		{
			// Exit counts like a resume, but with a threshold of 3 instead of 4. For example, an
			// Exit with UseCount 3 makes it 4, which shows the prompt and sets mQuitAfterPrompt so
			// that either answer quits.
			UseCount++;
			if(UseCount > 8)
			{
				UseCount = 0;
			}
			PlayerPrefs.SetInt("USECount", UseCount);
			
			if(RateStatus == 0 && UseCount > 3)
			{
				mQuitAfterPrompt = true;
				mShowQuitBox = true;
			}
			else
			{
				Application.Quit();
			}
		}
	}

	/// <summary>
	/// Clears all systems and resets, then hides the "Skeletal" child of mGORoot and shows its
	/// "ear" child. If either child is missing, FindChild returns null and the .gameObject access
	/// throws.
	/// </summary>
	private void SetEarSystem()
	{
		SetSkeletonSystems();
		GameObject goObj;
		goObj = approot.mGORoot.transform.FindChild("Skeletal").gameObject;
		goObj.SetActive(false);
		goObj = approot.mGORoot.transform.FindChild("ear").gameObject;
		goObj.SetActive(true);
	}

	/// <summary>
	/// Reads a resource whose lines are split only on CRLF. The expected layout is SCENE_SETTING,
	/// lines up to END, SystemLoaded, then system names up to END. If the first line or the
	/// SystemLoaded line does not match, the method returns with the queue empty. A missing END
	/// runs the index past the array and throws.
	/// </summary>
	private void CheckLoadSystems(string filename)
	{
		int ii;
		int jj;
		int depth;
		bool found = false;
		List<int> whichSystemArr = null;
		string[] strarr = null;

		TextAsset textAsset = Resources.Load(filename) as TextAsset;
		string srcFile = textAsset.text;
		string[] delimiters = {"\r\n"};
		strarr = srcFile.Split(delimiters, System.StringSplitOptions.None);

		//clear the systems
		approot.LoadSystemIDs.Clear();
		whichSystemArr = new List<int>();
		depth = 0;
		
		//process the SCENE_SETTING
		if(strarr[depth] != "SCENE_SETTING")
			return;
		//skip the information until "SystemInfo" is filled
		while(true)
		{
			depth++;
			if(strarr[depth] == "END")
				break;
		}
		//process the SystemLoaded
		depth++;
		if(strarr[depth] != "SystemLoaded")
			return;

		//filled the load systems
		while(true)
		{
			depth++;
			
			if(strarr[depth] == "END")
				break;

			// Names map to system ids 1, 2, 3, 4, 6 and 7. A system is queued only if it is not
			// already loaded. Each listed name is recorded in whichSystemArr whether or not it
			// loads.
			if(strarr[depth] == "Muscular")
			{
				whichSystemArr.Add(1);	//0 -> Skeleton, 1-> muscle , 2-> circulatory, 3-> digestive, 4->nervous, 5->transparency, 6->respiratory, 7->urogenital, 8->remove
				if(!approot.mMuscleSystemLoad)
				{
					approot.LoadSystemIDs.Add(1);
				}
			}
			if(strarr[depth] == "Circulatory")
			{
				whichSystemArr.Add(2);
				if(!approot.mCirSystemLoad)
				{
					approot.LoadSystemIDs.Add(2);
				}
			}
			if(strarr[depth] == "Digestive")
			{
				whichSystemArr.Add(3);
				if(!approot.mDigSystemLoad)
				{
					approot.LoadSystemIDs.Add(3);
				}
			}
			if(strarr[depth] == "Nervous")
			{
				whichSystemArr.Add(4);
				if(!approot.mNevSystemLoad)
				{
					approot.LoadSystemIDs.Add(4);
				}
			}

			if(strarr[depth] == "Respiratory")
			{
				whichSystemArr.Add(6);
				if(!approot.mResSystemLoad)
				{
					approot.LoadSystemIDs.Add(6);
				}
			}
			// The line after "Urogenital" holds the gender. Urogenital is always unloaded and
			// queued again, so a scene can switch between the male and female file sets.
			if(strarr[depth] == "Urogenital")
			{
				depth++;
				string gender = strarr[depth];
				if(gender == "Male")
				{
					approot.mGender = true;
				}
				if(gender == "Female")
				{
					approot.mGender = false;
				}
				
				if(approot.mUroSystemLoad)
				{
					approot.whichSystem = 7;
					approot.ClearTransObj("Urogenital");
					approot.UnLoadObjects();
					approot.mUroSystemLoad = false;
				}
				
				approot.LoadSystemIDs.Add(7);
			}
		}
		//Now filled to LoadSystemIDs
		if(approot.LoadSystemIDs.Count == 0)
		{
			if(whichSystemArr.Count == 0)
			{
				if(approot.mMuscleSystemLoad)
				{
					approot.whichSystem = 1;
					approot.UnLoadMuscleObjects();
					approot.mMuscleSystemLoad = false;
				}
				if(approot.mCirSystemLoad)
				{
					approot.whichSystem = 2;
					approot.ClearTransObj("Circulatory");
					approot.UnLoadObjects();
					approot.mCirSystemLoad = false;
				}
				if(approot.mDigSystemLoad)
				{
					approot.whichSystem = 3;
					approot.ClearTransObj("Digestive");
					approot.UnLoadObjects();
					approot.mDigSystemLoad = false;
				}
				if(approot.mNevSystemLoad)
				{
					approot.whichSystem = 4;
					approot.ClearTransObj("Nervous");
					approot.UnLoadObjects();
					approot.mNevSystemLoad = false;
				}
				if(approot.mResSystemLoad)
				{
					approot.whichSystem = 6;
					approot.ClearTransObj("Respiratory");
					approot.UnLoadObjects();
					approot.mResSystemLoad = false;
				}
				if(approot.mUroSystemLoad)
				{
					approot.whichSystem = 7;
					approot.ClearTransObj("Urogenital");
					approot.UnLoadObjects();
					approot.mUroSystemLoad = false;
				}
			}
			else
			{
				// Visits ids 1..7 and skips 5, which has no unload branch. whichSystem is set to
				// each id before its unload calls, the same order the other unload paths use.
				for(ii = 1; ii < 8; ii++)
				{
					if(ii == 5)
						continue;
					approot.whichSystem = ii;
					found = false;
					for(jj = 0; jj < whichSystemArr.Count; jj++)
					{
						if(approot.whichSystem == whichSystemArr[jj])
						{
							found = true;
							break;
						}
					}
					if(!found)
					{
						if(approot.whichSystem == 1)
						{
							approot.UnLoadMuscleObjects();
							approot.mMuscleSystemLoad = false;
						}
						if(approot.whichSystem == 2)
						{
							approot.ClearTransObj("Circulatory");
							approot.UnLoadObjects();
							approot.mCirSystemLoad = false;
						}
						if(approot.whichSystem == 3)
						{
							approot.ClearTransObj("Digestive");
							approot.UnLoadObjects();
							approot.mDigSystemLoad = false;
						}
						if(approot.whichSystem == 4)
						{
							approot.ClearTransObj("Nervous");
							approot.UnLoadObjects();
							approot.mNevSystemLoad = false;
						}
						if(approot.whichSystem == 6)
						{
							approot.ClearTransObj("Respiratory");
							approot.UnLoadObjects();
							approot.mResSystemLoad = false;
						}
						if(approot.whichSystem == 7)
						{
							approot.ClearTransObj("Urogenital");
							approot.UnLoadObjects();
							approot.mUroSystemLoad = false;
						}
					}
				}
			}
			return;
		}
		
		// Same pruning as above, done before the first queued system is primed.
		for(ii = 1; ii < 8; ii++)
		{
			if(ii == 5)
				continue;
			approot.whichSystem = ii;
			found = false;
			for(jj = 0; jj < whichSystemArr.Count; jj++)
			{
				if(approot.whichSystem == whichSystemArr[jj])
				{
					found = true;
					break;
				}
			}
			if(!found)
			{
				if(approot.whichSystem == 1)
				{
					approot.UnLoadMuscleObjects();
					approot.mMuscleSystemLoad = false;
				}
				if(approot.whichSystem == 2)
				{
					approot.ClearTransObj("Circulatory");
					approot.UnLoadObjects();
					approot.mCirSystemLoad = false;
				}
				if(approot.whichSystem == 3)
				{
					approot.ClearTransObj("Digestive");
					approot.UnLoadObjects();
					approot.mDigSystemLoad = false;
				}
				if(approot.whichSystem == 4)
				{
					approot.ClearTransObj("Nervous");
					approot.UnLoadObjects();
					approot.mNevSystemLoad = false;
				}
				if(approot.whichSystem == 6)
				{
					approot.ClearTransObj("Respiratory");
					approot.UnLoadObjects();
					approot.mResSystemLoad = false;
				}
				if(approot.whichSystem == 7)
				{
					approot.ClearTransObj("Urogenital");
					approot.UnLoadObjects();
					approot.mUroSystemLoad = false;
				}
			}
		}
	
		// Only the first queued id is primed here: load index 0, its loaded flag set, and
		// mMaxIndex taken from its filename array. For example, if the scene lists Muscular and
		// Nervous with only muscle loaded, the queue is {4}, systems 2, 3, 6 and 7 are unloaded,
		// and the nervous file count becomes mMaxIndex.
		approot.mLoadIndex = 0;
		approot.whichSystem = approot.LoadSystemIDs[0];
		if(approot.LoadSystemIDs[0] == 1)
		{
			approot.mMuscleSystemLoad = true;
			approot.mMaxIndex = approot.musclefilenames.Length;
		}
		if(approot.LoadSystemIDs[0] == 2)
		{
			approot.mCirSystemLoad = true;
			approot.mMaxIndex = approot.circufilenames.Length;
		}
		if(approot.LoadSystemIDs[0] == 3)
		{
			approot.mDigSystemLoad = true;
			approot.mMaxIndex = approot.digestfilenames.Length;
		}
		if(approot.LoadSystemIDs[0] == 4)
		{
			approot.mNevSystemLoad = true;
			approot.mMaxIndex = approot.nervousfilenames.Length;
		}
		if(approot.LoadSystemIDs[0] == 6)
		{
			approot.mResSystemLoad = true;
			approot.mMaxIndex = approot.respfilenames.Length;
		}
		if(approot.LoadSystemIDs[0] == 7)
		{
			approot.mUroSystemLoad = true;
			// mGender, read from the scene's Urogenital line, chooses between the male and female
			// file lists.
			if(approot.mGender)
				approot.mMaxIndex = approot.urompfilenames.Length;
			else
				approot.mMaxIndex = approot.urofpfilenames.Length;
		}
	}
	
	/// <summary>
	/// Unloads each loaded system, sets whichSystem to its id first and clears its flag afterwards,
	/// then resets the object. Muscle is the one system unloaded without ClearTransObj.
	/// </summary>
	void SetSkeletonSystems()
	{	
		if(approot.mMuscleSystemLoad)
		{
			approot.whichSystem = 1;
			approot.UnLoadMuscleObjects();
			approot.mMuscleSystemLoad = false;
		}
		if(approot.mCirSystemLoad)
		{
			approot.whichSystem = 2;
			approot.ClearTransObj("Circulatory");
			approot.UnLoadObjects();
			approot.mCirSystemLoad = false;
		}
		if(approot.mDigSystemLoad)
		{
			approot.whichSystem = 3;
			approot.ClearTransObj("Digestive");
			approot.UnLoadObjects();
			approot.mDigSystemLoad = false;
		}
		if(approot.mNevSystemLoad)
		{
			approot.whichSystem = 4;
			approot.ClearTransObj("Nervous");
			approot.UnLoadObjects();
			approot.mNevSystemLoad = false;
		}
		if(approot.mResSystemLoad)
		{
			approot.whichSystem = 6;
			approot.ClearTransObj("Respiratory");
			approot.UnLoadObjects();
			approot.mResSystemLoad = false;
		}
		if(approot.mUroSystemLoad)
		{
			approot.whichSystem = 7;
			approot.ClearTransObj("Urogenital");
			approot.UnLoadObjects();
			approot.mUroSystemLoad = false;
		}
		
		approot.ResetObject();
	}
	
	void LoadData(string filename, int sceneID)
	{
		int ii;
		int Total;
		GameObject goObj;

		approot.ResetObject();

		double dPitch;
		double dYaw;
		double dRoll;
		string[] strarr = null;

		TextAsset textAsset = Resources.Load (filename) as TextAsset;
		string srcFile = textAsset.text;
		string[] delimiters = {"\r\n"};
		strarr = srcFile.Split(delimiters, System.StringSplitOptions.None);

		ii = 0;

		//Check is "SCENE_SETTING_FILE"
		if(strarr[ii] != "SCENE_SETTING")
			return;
		Total = strarr.Length;
		
		//Get Rotation information
		ii++;
		// The scene files write numbers with a point, so they are read the same on every device.
		dPitch = double.Parse(strarr[ii], CultureInfo.InvariantCulture);
		ii++;
		dYaw = double.Parse(strarr[ii], CultureInfo.InvariantCulture);
		ii++;
		dRoll = double.Parse(strarr[ii], CultureInfo.InvariantCulture);
		approot.mTransform.SetRotation(dPitch, dYaw, dRoll);
		
		//Get Camera Position
		ii++;
		dPitch = double.Parse(strarr[ii], CultureInfo.InvariantCulture);
		ii++;
		dYaw = double.Parse(strarr[ii], CultureInfo.InvariantCulture);
		ii++;
		dRoll = double.Parse(strarr[ii], CultureInfo.InvariantCulture);
		approot.mTransform.SetCameraPosition(dPitch, dYaw, dRoll, sceneID);
		

		//Skip the line after the camera position
		ii++;
	
		//Check "SystemLoaded" is filled
		ii++;
		if(strarr[ii] != "SystemLoaded")
			return;
	
		//Check END of the SytemLoaded (Load)
		while(true)
		{
			ii++;
			if(strarr[ii] == "END")
				break;
		}

		//Begin of the ObjectLoadInformation (Load)
		while(true)
		{
			ii++;
			// The last array entry is never used as a block name.
			if(ii >= Total-1)
				break;
			if(strarr[ii] == "TRANS")
				break;

			// Each block opens with the name of a direct child of mGORoot. A name that is not
			// found makes FindChild return null and the access throws.
			goObj = approot.mGORoot.transform.FindChild(strarr[ii]).gameObject;
			// The returned count moves ii onto the block's END, and the next ++ reaches the next
			// block name. For a block name at 10, names at 11 and 12, and END at 13, the count is
			// 3 and ii becomes 13.
			int jj = LoadVisibleObj(strarr, ii, goObj);
			
			ii += jj;
			if(ii >= Total)
				break;
		}
		
		// Reached when a block ran past the end of the file (count 10000) or the file ended
		// without TRANS.
		if(ii >= Total-1)
			return;
		if(strarr[ii] == "TRANS")
		{
			LoadTransObj(strarr, ii);
		}
	}
	
	/// <summary>
	/// Collects the names from which+1 up to END and returns how many lines it advanced, END
	/// included. If the file ends first, it returns 10000, which pushes the caller past the end.
	/// Every active descendant with a renderer, the parent itself included, is hidden unless its
	/// exact name is listed. Objects without a renderer are left alone.
	/// </summary>
	int LoadVisibleObj(string[] srcData, int which, GameObject parentObj)
	{
		int jj;
		int ii;
		int kk;
		int total;

		int count = 0;
		bool found = false;
		List<string> objNameArr = null;
		
		kk = which;
		total = srcData.Length;
		objNameArr = new List<string>();
		
		while(true)
		{
			kk++;
			count++;
			if(kk >= total-1)
			{
				count = 10000;
				break;
			}
			if(srcData[kk] == "END")
				break;
			objNameArr.Add(srcData[kk]);
		}
		jj = objNameArr.Count;
		
		Transform[] childObjects;
		childObjects = parentObj.GetComponentsInChildren<Transform>();
		foreach(Transform child in childObjects)
		{
			if(child.gameObject.renderer != null)
			{
				found = false;
				for(ii = 0; ii < jj; ii++)
				{
					if(child.gameObject.name == objNameArr[ii])
					{
						found = true;
						break;
					}
				}
				if(!found)
				{
					child.gameObject.SetActive(false);
				}
			}
		}

		return count;
	}
	
	/// <summary>
	/// Collects the names after TRANS up to END or the end of the file. Each matching active
	/// renderer under mGORoot gets its object and current material appended to AppRoot's paired
	/// lists before the Transparency material replaces it, so index i in both lists refers to the
	/// same object. GetComponentsInChildren skips inactive objects, so objects hidden by
	/// LoadVisibleObj are not made transparent.
	/// </summary>
	void LoadTransObj(string[] srcData, int which)
	{
		int jj;
		int ii;
		int kk;
		int total;

		bool found = false;
		List<string> objNameArr = null;
		
		kk = which;
		total = srcData.Length;
		objNameArr = new List<string>();
		
		while(true)
		{
			kk++;
			if(kk >= total-1)
				break;
			if(srcData[kk] == "END")
				break;
			objNameArr.Add(srcData[kk]);
		}
		jj = objNameArr.Count;
		
		Transform[] childObjects;
		childObjects = approot.mGORoot.GetComponentsInChildren<Transform>();
		foreach(Transform child in childObjects)
		{
			if(child.gameObject.renderer != null)
			{
				found = false;
				for(ii = 0; ii < jj; ii++)
				{
					if(child.gameObject.name == objNameArr[ii])
					{
						found = true;
						break;
					}
				}
				
				if(found)
				{
					approot.TransObjArr.Add(child.gameObject);				
					approot.TransMatArr.Add(child.gameObject.renderer.material);
					child.gameObject.renderer.material = approot.Transparency;
				}
			}
		}
	}

	/// <summary>
	/// Any mLang other than 1, 2 or 3 falls through to English. The flag sprite in Update, by
	/// contrast, changes only for 0..3.
	/// </summary>
	private void SetIconText()
	{
		if(approot.mLang == 1)
		{
			txt1.text = "squelette";
			txt2.text = "muscle";
			txt3.text = "cerveau";
			txt4.text = "cœur";
			txt5.text = "organes";
			txt6.text = "féminin";
			txt7.text = "mâle";
			txt8.text = "main";
			txt9.text = "pied";
			txt10.text = "oreille";
			txt11.text = "langues";
			txt12.text = "sortie";
		}
		else if(approot.mLang == 2)
		{
			txt1.text = "esqueleto";
			txt2.text = "músculos";
			txt3.text = "cerebro";
			txt4.text = "corazón";
			txt5.text = "Órganos";
			txt6.text = "femenino";
			txt7.text = "masculino";
			txt8.text = "mano";
			txt9.text = "pie";
			txt10.text = "oreja";
			txt11.text = "Idiomas";
			txt12.text = "salida";
		}
		else if(approot.mLang == 3)
		{
			txt1.text = "Skelett";
			txt2.text = "Muskel";
			txt3.text = "Gehirn";
			txt4.text = "Herzens";
			txt5.text = "Organe";
			txt6.text = "Weiblich";
			txt7.text = "männlich";
			txt8.text = "Hand";
			txt9.text = "Fuß";
			txt10.text = "Ohr";
			txt11.text = "Sprachen";
			txt12.text = "Ausgang";
		}
		else
		{
			txt1.text = "Skeleton";
			txt2.text = "Muscles";
			txt3.text = "Brain";
			txt4.text = "Heart";
			txt5.text = "Organs";
			txt6.text = "Female";
			txt7.text = "Male";
			txt8.text = "Hand";
			txt9.text = "Foot";
			txt10.text = "Ear";
			txt11.text = "Languages";
			txt12.text = "Exit";
		}
	}
}
