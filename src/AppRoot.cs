/*
 * Runs a touch-driven 3D anatomy viewer in Unity. A scene root named Anatomy holds a Skeletal
 * group that is always there, an ear object, and groups for the optional systems (Muscular,
 * Circulatory, Digestive, Nervous, Respiratory, Urogenital), whose parts are made from Resources
 * prefabs on demand. Update turns short taps into raycast selections and passes other touches to a
 * TransformObject, while OnGUI draws the breadcrumb, tool and menu buttons and a lower-half window
 * whose page is picked by mInfoMode. Selecting, fading, hiding and quizzing all swap materials or
 * toggle active state, and keep the replaced materials in arrays paired with their objects so
 * ResetObject can put each part back. Loading a system is staged by a counter that the window
 * advances on each GUI call, and what happens when a load ends depends on the page that is open;
 * save slots are text files in the persistent data folder.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections.Generic;

/// <summary>
/// Start and the exit button switch mainUIObj and MenuCanvas without null checks, and
/// HighlightedMat is never loaded in code, so all three must be assigned in the inspector.
/// </summary>
public class AppRoot : MonoBehaviour
{
    /// <summary>
    /// Name of the scene object that Start takes as the model root. Every system group and the ear
    /// object are then looked up as direct children of that root by exact name, as are the section
    /// headers in save files, so renaming a group in the scene breaks those lookups.
    /// </summary>
    const string cGONameRoot = "Anatomy";   /// Root GameObject Name 

    /// <summary>
    /// Painted on every material slot of a selected part that is not faded, and on group members
    /// that are not faded.
    /// </summary>
    public Material HighlightedMat;
	public GameObject mainUIObj;
	public GameObject MenuCanvas;
    /// <summary>
    /// Look of a part that is both selected and faded; loaded from Resources in Start.
    /// </summary>
    private Material TransSelectMat;
    /// <summary>
    /// Public, but Start replaces any inspector value with the Resources material of the same name.
    /// Faded parts that are not selected wear it.
    /// </summary>
    public Material Transparency;
    /// <summary>
    /// Painted on the wrongly chosen part when a quiz answer is checked; oldMats still holds that
    /// part's originals for restoring.
    /// </summary>
    private Material RedMat;

    /// <summary>
    /// The material slots the selected part had before it was highlighted; each path that deselects
    /// writes them back. FadeObject and ShowObject rewrite entries here, so deselecting then leaves
    /// the part faded or solid as chosen.
    /// </summary>
    Material[] oldMats;
    /// <summary>
    /// Holds, at the same index, the material each member of mSelectedObjectArray had before a
    /// group or quiz highlight, and is written back when that group is released.
    /// </summary>
    Material[] MatArray;
    /// <summary>
    /// Camera and model motion helper. This class calls its Update, ResetAll, SetCamera,
    /// SetQuizCamera, SaveTransform and LoadTransform, and a save slot starts with whatever the
    /// last two write and read.
    /// </summary>
    public TransformObject mTransform;
    /// <summary>
    /// Gives translated titles, texts and quiz names for the languages other than English.
    /// </summary>
    Translate mTranslate;

    /// <summary>
    /// Lookup tables. The bone, muscle and organ tables have names and details paired by index and
    /// are searched by DisplayInfo and CheckSoundName; searchinfo feeds the search page, quizinfo
    /// the quiz regions, and langinfo holds UI strings indexed by mLang.
    /// </summary>
    private BoneData boneinfo;
    private MuscleData muscleinfo;
    private OrganData organinfo;
    private SearchData searchinfo;
    private QuizData quizinfo;
    private LangData langinfo;

    /// <summary>
    /// The model root, found in Start by cGONameRoot; every group lookup starts from it.
    /// </summary>
    public GameObject mGORoot;

    /// <summary>
    /// Root rotation captured once in Start; each staged part load puts the root back to it before
    /// parenting the new part.
    /// </summary>
    Quaternion originalRotation;

    /// <summary>
    /// The single selected part, or null. A selection is either this part or the group in
    /// mSelectedObjectArray: the selection setter and SetSearchObject release any group before
    /// taking a part, and the up-level selections clear this field after building a group.
    /// </summary>
    GameObject mSelectedObject = null;

    GameObject[] mSelectedObjectArray = null;

    /// <summary>
    /// Texts of the three top buttons: the selected part's name, then the names of its parent and
    /// grandparent, which SelectUpObjOne and SelectUpObjTwo select as groups.
    /// </summary>
    string mObjName = "Name is here!";
    string mObjUpName1 = "Up name one";
    string mObjUpName2 = "Up name two";

    /// <summary>
    /// Body text and title of the info page; DisplayInfo fills them in English, TranslateName in
    /// the other languages.
    /// </summary>
    string mdetail = "Please select an object first!";
    string mBoxTitle = "Title";

    /// <summary>
    /// Whether each of the three top buttons is drawn.
    /// </summary>
    bool mShowName = false;
    bool mShowUpName1 = false;
    bool mShowUpName2 = false;
    /// <summary>
    /// mShowBox opens the lower-half window and mInfoMode picks its page: 0 info, 1 systems, 2
    /// settings and save slots, 3 search, 4 quiz setup, 5 help, 6 language. The close button sets
    /// -1.
    /// </summary>
    public bool mShowBox = false;
    public int mInfoMode = 0;

    /// <summary>
    /// A single scroll offset shared by every page; Update adds touch drags to it, and
    /// TranslateName, TranslateQuizName and DisplayInfo put it back to the top.
    /// </summary>
    Vector2 scrollPosition = Vector2.zero;
    /// <summary>
    /// Screen point, with origin at the bottom left, where the last one-finger touch began. Update
    /// uses it to tell taps from drags and to decide whether a gesture belongs to the window or to
    /// the model.
    /// </summary>
    Vector2 PrevPt;
    /// <summary>
    /// Content height passed to the current page's scroll view; each page recomputes it.
    /// </summary>
    float mInfoHeight = 1.0f;

    // Load more option
    public int mLoadIndex = -1;
    /// <summary>
    /// mLoadIndex above is the staged load counter, -1 when idle, and mMaxIndex is the part count
    /// of the system being loaded. A load runs while the counter goes from 0 to mMaxIndex * 10 and
    /// makes part mLoadIndex / 10 on each tenth step: with nine muscle parts, parts are made at 0,
    /// 10, up to 80, and the load ends when the counter passes 90.
    /// </summary>
    public int mMaxIndex = -1;
    /// <summary>
    /// Whether each optional system is switched on. A flag turns true as soon as its load starts,
    /// not when it ends, and SaveData records these flags as the slot's system list.
    /// </summary>
    public bool mMuscleSystemLoad = false;
    public bool mCirSystemLoad = false;
    public bool mDigSystemLoad = false;
    public bool mNevSystemLoad = false;
    public bool mResSystemLoad = false;
    public bool mUroSystemLoad = false;

    /// <summary>
    /// Icons loaded from Resources in Start; buttons draw them with the label style, so only the
    /// picture shows.
    /// </summary>
    Texture2D mUnCheckedIcon;
    Texture2D mCheckedIcon;
    Texture2D mHelpTouchIcon;
    Texture2D mEnglishIcon;
    Texture2D mFrenchIcon;
    Texture2D mSpanishIcon;
    Texture2D mGermanIcon;
    Texture2D mSearchIcon;
    Texture2D mMoreIcon;
    Texture2D mOptionIcon;
    Texture2D mInfoIcon;
    Texture2D mQuizIcon;
    Texture2D mBackIcon;
    Texture2D mSolidIcon;
    Texture2D mTransHalfIcon;
    Texture2D mTransIcon;
    Texture2D mExitIcon;
    Texture2D mHelpIcon;
    Texture2D mSoundIcon;
    Texture2D mCloseIcon;
    Texture2D mFontInIcon;
    Texture2D mFontDeIcon;
    /// <summary>
    /// One-pixel grey and green textures used as the track and the fill of the loading bar.
    /// </summary>
    Texture2D texBack;
    Texture2D texFront;

    /// <summary>
    /// One-pixel half-transparent black texture used behind the quiz message boxes.
    /// </summary>
    Texture2D TransBoxTex;


    /// <summary>
    /// Set once every muscle part has been made. Only LoadMuscleObjects sets it, and nothing clears
    /// it, so from then on a muscle load reactivates the kept parts through EnableMuscleObject
    /// instead of making them again.
    /// </summary>
    bool mMuscleLoaded = false;

    /// <summary>
    /// Resources prefab paths and the names given to their instances, paired by index. The group
    /// name replaces Unity's "(Clone)" instance name, so it is what the breadcrumbs show as a
    /// parent name.
    /// </summary>
    public string[] musclefilenames;
    public string[] musclegroupnames;
    public string[] digestfilenames;
    public string[] digestgroupnames;
    public string[] circufilenames;
    public string[] circugroupnames;
    public string[] nervousfilenames;
    public string[] nervousgroupnames;
    public string[] respfilenames;
    public string[] respgroupnames;

    /// <summary>
    /// Male and female urogenital sets; mGender decides which pair LoadObjects, SearchFunc and the
    /// load length use.
    /// </summary>
    public string[] urompfilenames;
    public string[] urompgroupnames;
    public string[] urofpfilenames;
    public string[] urofpgroupnames;
   
    /// <summary>
    /// Switching it on the settings page while urogenital is shown destroys the shown set and loads
    /// the other one.
    /// </summary>
    public bool mGender = true; // true - male, false - female
    /// <summary>
    /// Id of the system that a staged load or UnLoadObjects works on: 1 muscular, 2 circulatory, 3
    /// digestive, 4 nervous, 6 respiratory, 7 urogenital. No system uses 5, and the loops over ids
    /// skip it. LoadObjects and UnLoadObjects read it, so it must be set before each call.
    /// </summary>
    public int whichSystem = 1;

    // Search option
    string searchText = String.Empty;
    /// <summary>
    /// Results of the last search and their category tags (S., M., C., D., N., R., U.), paired by
    /// index.
    /// </summary>
    List<string> searchResults;
    List<string> searchType;
    /// <summary>
    /// Index of the chosen save slot, -1 until one is picked; SaveData, CheckLoadSystems and
    /// LoadData return at once while it is negative.
    /// </summary>
    int ViewSelectedID = -1;

    // Transparency option
    public List<GameObject> TransObjArr;
    /// <summary>
    /// TransObjArr above lists the faded parts, and TransMatArr holds, at the same index, each
    /// one's material from before it was faded. Every add or remove touches both lists together,
    /// and ResetObject writes those materials back.
    /// </summary>
    public List<Material> TransMatArr;

    // save/load option
    string FileNameText = String.Empty;
    /// <summary>
    /// Index of the last search result chosen with its go to button.
    /// </summary>
    int SearchSelectedID = -1;
    // The chosen result, kept until its system has loaded; the result list may change meanwhile.
    string SearchSelectedName, SearchSelectedType;
    /// <summary>
    /// Number of save slots. saveNames holds their labels, which are mirrored line by line in
    /// index.dat inside saveDir.
    /// </summary>
    int numofSlots = 10;
    string[] saveNames;
    string saveDir;
    /// <summary>
    /// Queue of system ids that a slot load still has to bring in; the head is the one loading now.
    /// </summary>
    public List<int> LoadSystemIDs;
    bool GenderSwapped = false;

    // Quiz option
    bool QuizMode = false;
    /// <summary>
    /// Chosen quiz system (an index into the quiz page's four names) and region, -1 until chosen.
    /// QuizResult is -1 before the answer is checked, 0 for wrong and 1 for right.
    /// </summary>
    int QuizSystemID = -1;
    int QuizRegionID = -1;
    int QuizResult = -1;

    /// <summary>
    /// True while the user is answering and false while the result of the last answer is shown;
    /// taps select parts only in the first state.
    /// </summary>
    bool QuizStep = false;
    /// <summary>
    /// Whether the instruction box or the final score box is drawn over the model.
    /// </summary>
    bool QuizBoxInfo = false;
    bool QuizResultBox = false;
    /// <summary>
    /// QuizCount is the 0-based index of the current question in QuizNames, QuizCorrCount the right
    /// answers so far and QuizNum the number of questions.
    /// </summary>
    int QuizCount = 0;
    int QuizCorrCount = 0;
    int QuizNum = 0;
    /// <summary>
    /// Text of the centre status box at the bottom: progress, Correct or Wrong.
    /// </summary>
    string ResultString = "Result";
    string QuizFinalString = "Well Done!";
    /// <summary>
    /// Names of the parts asked for, split from the region's comma-separated quiz data.
    /// </summary>
    string[] QuizNames;


    /// <summary>
    /// System id of the selected part as found by CheckSoundName, with the same numbers as
    /// DisplayInfo plus 8 for the ear; OnGUI reads it right after that call to pick the audio
    /// folder.
    /// </summary>
    int mCurSysID = -1;

    // language
    public int mLang = 0;
    /// <summary>
    /// While true, the search, systems and quiz buttons and the window's close button are hidden;
    /// the exit button clears it.
    /// </summary>
    public bool Loading = false;

    /// <summary>
    /// Multiplier on the info page's body font, kept in PlayerPrefs under FONTZOOM.
    /// </summary>
    public float mFontZoom = 1.0f;

    // Use this for initialization
    public void Start()
    {
        // Materials are loaded by name from a Resources folder; Resources.Load returns null for a
        // missing asset, leaving the field null.
        TransSelectMat = Resources.Load("TransSelectMat", typeof(Material)) as Material;
        Transparency = Resources.Load("Transparency", typeof(Material)) as Material;
        RedMat = Resources.Load("RedMat", typeof(Material)) as Material;

        // GameObject.Find only returns active objects, so the root must be active in the scene. It
        // is turned 180 degrees about Y, and each part made later gets the same turn.
        mGORoot = GameObject.Find(cGONameRoot);
        mGORoot.transform.eulerAngles = new Vector3(0.0f, 180.0f, 0.0f);

        mTransform = new TransformObject();
        mTranslate = new Translate();


        boneinfo = new BoneData();
        muscleinfo = new MuscleData();
        organinfo = new OrganData();
        searchinfo = new SearchData();
        quizinfo = new QuizData();
        langinfo = new LangData();

        // The rotation is captured after the helper has been handed the root, so originalRotation
        // is the pose the part loaders restore before parenting.
        mTransform.SetTransformRotateAround(mGORoot.transform);
        originalRotation = mGORoot.transform.rotation;

        mUnCheckedIcon = Resources.Load("unCheckedIcon", typeof(Texture2D)) as Texture2D;
        mCheckedIcon = Resources.Load("CheckedIcon", typeof(Texture2D)) as Texture2D;
        mHelpTouchIcon = Resources.Load("touchcontrols", typeof(Texture2D)) as Texture2D;
        mEnglishIcon = Resources.Load("english", typeof(Texture2D)) as Texture2D;
        mFrenchIcon = Resources.Load("french", typeof(Texture2D)) as Texture2D;
        mSpanishIcon = Resources.Load("spanish", typeof(Texture2D)) as Texture2D;
        mGermanIcon = Resources.Load("german", typeof(Texture2D)) as Texture2D;
        mSearchIcon = Resources.Load("search", typeof(Texture2D)) as Texture2D;
        mMoreIcon = Resources.Load("layer", typeof(Texture2D)) as Texture2D;
        mOptionIcon = Resources.Load("option", typeof(Texture2D)) as Texture2D;
        mInfoIcon = Resources.Load("info", typeof(Texture2D)) as Texture2D;
        mQuizIcon = Resources.Load("quiz", typeof(Texture2D)) as Texture2D;
        mBackIcon = Resources.Load("back", typeof(Texture2D)) as Texture2D;
        mSolidIcon = Resources.Load("solid", typeof(Texture2D)) as Texture2D;
        mTransHalfIcon = Resources.Load("transhalf", typeof(Texture2D)) as Texture2D;
        mTransIcon = Resources.Load("trans", typeof(Texture2D)) as Texture2D;
        mExitIcon = Resources.Load("close", typeof(Texture2D)) as Texture2D;
        mHelpIcon = Resources.Load("help", typeof(Texture2D)) as Texture2D;
        mSoundIcon = Resources.Load("sound", typeof(Texture2D)) as Texture2D;
        mCloseIcon = Resources.Load("closewide", typeof(Texture2D)) as Texture2D;
        mFontInIcon = Resources.Load("increasefont", typeof(Texture2D)) as Texture2D;
        mFontDeIcon = Resources.Load("decreasefont", typeof(Texture2D)) as Texture2D;

        // Pixel changes on a texture take effect only after Apply, so each one-pixel colour is
        // applied right after being set.
        texBack = new Texture2D(1, 1);
        texBack.SetPixel(0, 0, Color.grey);
        texBack.Apply();
        texFront = new Texture2D(1, 1);
        texFront.SetPixel(0, 0, Color.green);
        texFront.Apply();

        TransBoxTex = new Texture2D(1, 1);
        TransBoxTex.SetPixel(0, 0, new Color(0f, 0f, 0f, 0.5f));
        TransBoxTex.Apply();

        // Each system's file list and group list must have the same length and order: the loaders
        // index both with the same part number, and mMaxIndex is taken from the file list.
        musclefilenames = new string[]{"Muscle/abdomen",
                                        "Muscle/back",
                                        "Muscle/head",
                                        "Muscle/hip",
                                        "Muscle/leg",
                                        "Muscle/mshoulder girdle",
                                        "Muscle/mupper limb",
                                        "Muscle/neck",
                                        "Muscle/thorax"};
        musclegroupnames = new string[] { "abdomen",
                                        "back",
                                        "head",
                                        "hip",
                                        "leg",
                                        "shoulder girdle",
                                        "upper limb",
                                        "neck",
                                        "thorax" };

        digestfilenames = new string[]{"Digestive/canal",
                                        "Digestive/mouth",
                                        "Digestive/organ"};
        digestgroupnames = new string[] { "canal",
                                        "mouth",
                                        "d. organ"};

        circufilenames = new string[] {"Circulation/head & neck",
                                        "Circulation/lower limb",
                                        "Circulation/thorax",
                                        "Circulation/upper limb",
                                        "Circulation/heart"};

        circugroupnames = new string[] { "head & neck",
                                        "c. lower limb",
                                        "c. thorax",
                                        "c. upper limb",
                                        "heart"};

        nervousfilenames = new string[] {"Nervous/peripheral",
                                        "Nervous/central"};

        nervousgroupnames = new string[] { "peripheral",
                                        "central"};
        respfilenames = new string[] {"Respiratory/lung",
                                        "Respiratory/laryngeal",
                                        "Respiratory/trachea & bronchi",
                                        "Respiratory/glands"};

        respgroupnames = new string[] { "lung",
                                        "laryngeal",
                                        "trachea & bronchi",
                                        "glands"};

        urompfilenames = new string[] {"Urogenital/penis",
                                        "Urogenital/internal genitalia",
                                        "Urogenital/urinary"};

        urompgroupnames = new string[] { "penis",
                                        "internal genitalia",
                                        "urinary"};

        urofpfilenames = new string[] {"Urogenital/f_vulva",
                                        "Urogenital/f_internalgenitalia",
                                        "Urogenital/f_urinary",
                                        "Urogenital/f_breast"};

        urofpgroupnames = new string[] { "vulva",
                                        "internal genitalia",
                                        "urinary",
                                        "breast"};

        // Search option
        searchResults = new List<string>();
        searchType = new List<string>();

        // Transparency option
        TransObjArr = new List<GameObject>();
        TransMatArr = new List<Material>();

        // save/load option
        LoadSystemIDs = new List<int>();
        GenderSwapped = false;

        FileNameText = string.Empty;
        numofSlots = 10;
        // Unsaved slots are labelled empty0 to empty9; SaveData recognises this pattern and
        // relabels a slot as slot plus its index when it is saved under its default label.
        saveNames = new string[numofSlots];
        int i;
        for (i = 0; i < numofSlots; i++)
        {
            saveNames[i] = "empty" + i;
        }

        string line = "empty";
        saveDir = Application.persistentDataPath;

        // index.dat holds one slot label per line in slot order and overrides the defaults; it is
        // read to its end.
        FileInfo t = new FileInfo(saveDir + "//index.dat");
        if (t.Exists)
        {

            StreamReader loadReader = new StreamReader(saveDir + "//index.dat");

            i = 0;
            while ((line = loadReader.ReadLine()) != null)
            {
                saveNames[i] = line;

                i++;
            }
            loadReader.Close();
        }

        // Determine the language
        mLang = PlayerPrefs.GetInt("LANGUAGE", 0);
        // Choices stored by earlier runs. Language 0 to 3 is English, French, Spanish and German,
        // as the language page shows.
        mFontZoom = PlayerPrefs.GetFloat("FONTZOOM", 1.0f);
		
		// The main UI starts hidden; the exit button returns to MenuCanvas and hides it again.
		mainUIObj.SetActive(false);
    }

    // Update is called once per frame
    public void Update()
    {
        // A single touch that ends within 10 pixels of where it began, counting the x and y
        // distances together, is a tap and selects by raycast; other touch input goes to
        // mTransform.Update to move the model.
        float dx, dy, dist;

        dx = dy = 0;

        if (mShowBox)
        {
            // With the window open, a one-finger drag scrolls the page when the finger is in the
            // lower half, where the window sits. Touch y grows upward, so dragging up by 10 pixels
            // moves the view 20 pixels further down the content.
            if (Input.touchCount == 1)
            {
                if (Input.GetTouch(0).phase == TouchPhase.Began)
                {
                    PrevPt = Input.GetTouch(0).position;
                }
                if (Input.GetTouch(0).phase == TouchPhase.Moved)
                {
                    if (PrevPt.y < Screen.height / 2)
                    {
                        scrollPosition.y += Input.GetTouch(0).deltaPosition.y * 2.0f;
                    }
                }
            }

            // The model moves only when the last one-finger touch began in the upper half. PrevPt
            // keeps its value between touches, so a two-finger gesture follows wherever the last
            // one-finger touch started.
            if (PrevPt.y >= Screen.height / 2)
            {
                mTransform.Update();
            }
        }
        else
        {
            mTransform.Update();
        }

        // hotControl is 0 only while no IMGUI control holds the pointer, so presses on buttons are
        // not also taken as taps on the model.
        if (Input.touchCount == 1 && GUIUtility.hotControl == 0)
        {
            // With the window open, touches in its lower half never select.
            if (mShowBox)
            {
                Touch curTouch = Input.GetTouch(0);
                Vector2 curPos = curTouch.position;
                if (curPos.y < Screen.height / 2)
                {
                    return;
                }
            }

            // In the result phase of a quiz, a touch anywhere below the top 50 pixels shows the
            // instruction box rather than selecting.
            if (QuizMode && !QuizStep)
            {
                Touch curTouch = Input.GetTouch(0);
                Vector2 curPos = curTouch.position;
                if (curPos.y < Screen.height - 50)
                {
                    QuizBoxInfo = true;
                    return;
                }
            }
            // The start point is recorded here as well, for the case where the window is closed.
            if (Input.GetTouch(0).phase == TouchPhase.Began)
            {
                PrevPt = Input.GetTouch(0).position;
            }

            if (Input.GetTouch(0).phase == TouchPhase.Ended)
            {
                // Tap test example: a touch that began at (300, 400) and ended at (304, 403) moved
                // 4 + 3 = 7 pixels, under 10, so it selects.
                dx = PrevPt.x - Input.GetTouch(0).position.x;
                dy = PrevPt.y - Input.GetTouch(0).position.y;
                dist = Mathf.Abs(dx) + Mathf.Abs(dy);
                if (dist < 10)
                {
                    SelectObjectByTouchPos();
                }
            }
        }
    }

    public void OnGUI()
    {
        // Sizes come in four tiers from the larger screen side: over 2000, over 1400, over 850, or
        // smaller. On a 1920 by 1080 screen the second tier applies, giving bsize 150, boxwidth
        // 240 and top buttons 80 pixels high. Styles are rebuilt on every call, and OnGUI runs for
        // each GUI event.
        int bsize, boxwidth, boxheight, normboxheight;

        GUIStyle normalStyle = new GUIStyle(GUI.skin.button);
        if (Screen.width > 2000 || Screen.height > 2000)
        {
            normalStyle.fontSize = 60;
        }
        else if (Screen.width > 1400 || Screen.height > 1400)
        {
            normalStyle.fontSize = 45;
        }
        else if (Screen.width > 850 || Screen.height > 850)
        {
            normalStyle.fontSize = 30;
        }
        else
        {
            normalStyle.fontSize = 20;
        }

        GUIStyle normalStyle2 = new GUIStyle(GUI.skin.button);
        if (Screen.width > 2000 || Screen.height > 2000)
        {
            boxwidth = 350;
            normboxheight = 120;
            boxheight = 120;
            normalStyle2.fontSize = 40;
            bsize = 220;
        }
        else if (Screen.width > 1400 || Screen.height > 1400)
        {
            boxwidth = 240;
            normboxheight = 80;
            boxheight = 80;
            normalStyle2.fontSize = 30;
            bsize = 150;
        }
        else if (Screen.width > 850 || Screen.height > 850)
        {
            boxwidth = 140;
            normboxheight = 50;
            boxheight = 50;
            normalStyle2.fontSize = 20;
            bsize = 100;
        }
        else
        {
            boxwidth = 140;
            normboxheight = 50;
            boxheight = 50;
            normalStyle2.fontSize = 15;
            bsize = 70;
        }


        // Top row, left to right: grandparent, parent, then the selected part's name across the
        // rest of the width; pressing either ancestor selects every active rendered part under it.
        if (mShowUpName2)
        {
            if (GUI.Button(new Rect(0, 0, boxwidth, normboxheight), mObjUpName2, normalStyle2))
            {
                SelectUpObjTwo();
            }
        }
        if (mShowUpName1)
        {
            if (GUI.Button(new Rect(boxwidth, 0, boxwidth, normboxheight), mObjUpName1, normalStyle2))
            {
                SelectUpObjOne();
            }
        }

        if (mShowName)
        {
            // In a quiz the name button shows the asked name, tinted yellow while pending, green
            // when right and red when wrong; the tint goes back to white after the button so later
            // controls are not coloured.
            if (QuizMode)
            {

                if (QuizResult == -1)
                {
                    GUI.color = Color.yellow;
                }
                if (QuizResult == 1)
                {
                    GUI.color = Color.green;
                    ResultString = "Correct";
                }
                if (QuizResult == 0)
                {
                    GUI.color = Color.red;
                    ResultString = "Wrong";
                }
            }
            // Pressing the name button does nothing.
            if (GUI.Button(new Rect(2 * boxwidth, 0, Screen.width - 2 * boxwidth, normboxheight), mObjName, normalStyle2))
            {
            }
            if (QuizMode)
            {
                GUI.color = Color.white;
            }
        }

        // Right-hand column of icons, each 3/4 of bsize and spaced bsize apart below the top row:
        // reset, show, fade, hide, then sound. With bsize 150 the icons are 112 pixels and start
        // at y 100, 250, 400, 550 and 700.
        if (GUI.Button(new Rect(Screen.width - bsize * 3 / 4 - 10, normboxheight + 20, bsize * 3 / 4, bsize * 3 / 4), mBackIcon, "label"))
        {
            ResetObject();
        }

        if (GUI.Button(new Rect(Screen.width - bsize * 3 / 4 - 10, bsize + normboxheight + 20, bsize * 3 / 4, bsize * 3 / 4), mSolidIcon, "label"))
        {
            ShowObject();
        }

        if (GUI.Button(new Rect(Screen.width - bsize * 3 / 4 - 10, bsize * 2 + 20 + normboxheight, bsize * 3 / 4, bsize * 3 / 4), mTransHalfIcon, "label"))
        {
            FadeObject();
        }

        if (GUI.Button(new Rect(Screen.width - bsize * 3 / 4 - 10, bsize * 3 + 20 + normboxheight, bsize * 3 / 4, bsize * 3 / 4), mTransIcon, "label"))
        {
            HideObject();
        }

        // The clip path is built from the English part name, and the sound button appears only in
        // English and outside quizzes.
        if ((mLang == 0) && (!QuizMode))
        {
            if (GUI.Button(new Rect(Screen.width - bsize * 3 / 4 - 10, bsize * 4 + 20 + normboxheight, bsize * 3 / 4, bsize * 3 / 4), mSoundIcon, "label"))
            {
                // CheckSoundName must run before the folder is chosen, because it sets mCurSysID
                // from the selected part's ancestors. If the bone table lists Femur, a selected
                // Femur L under Skeletal gives femur and the path Audio/Bones/femur; with nothing
                // selected the select object prompt plays.
                string wavename = CheckSoundName();
                string path;
                if (wavename == "None")
                {
                    path = "Audio/select object";
                }
                else
                {
                    if (mCurSysID == 0)
                    {
                        path = "Audio/Bones/" + wavename;
                    }
                    else if (mCurSysID == 1)
                    {
                        path = "Audio/Muscles/" + wavename;
                    }
                    else if (mCurSysID > 1)
                    {
                        path = "Audio/organs/" + wavename;
                    }
                    else
                    {
                        path = "Audio/Bones/" + wavename;
                    }
                }

                // The AudioSource is added on the first press and reused after that.
                AudioSource myplayer = gameObject.GetComponent<AudioSource>();
                if (myplayer == null)
                {
                    myplayer = gameObject.AddComponent<AudioSource>();
                }
                myplayer.playOnAwake = false;
                // Resources.Load returns null when no clip has that path.
                myplayer.clip = Resources.Load(path) as AudioClip;
                myplayer.volume = 1.0f;
                myplayer.Play();
            }
        }

        // Language flag for the bottom-right button; any value outside 1 to 3 shows the English
        // flag.
        Texture2D imagename;
        if (mLang == 0)
        {
            imagename = mEnglishIcon;
        }
        else if (mLang == 1)
        {
            imagename = mFrenchIcon;
        }
        else if (mLang == 2)
        {
            imagename = mSpanishIcon;
        }
        else if (mLang == 3)
        {
            imagename = mGermanIcon;
        }
        else
        {
            imagename = mEnglishIcon;
        }

        // The language button is hidden while the window is open; pressing it opens the language
        // page.
        if (!mShowBox)
        {
            if (GUI.Button(new Rect(Screen.width - bsize * 3 / 4 - 10, Screen.height - bsize * 2, bsize * 3 / 4, bsize * 3 / 4), imagename, "label"))
            {
                mShowBox = true;
                mInfoMode = 6;
            }
        }

        // Search, organ systems and quiz are hidden while a start from the menu loads, because
        // only the page it opens takes each finished system off the load queue.
        if (!Loading && GUI.Button(new Rect(10, normboxheight + 20, bsize * 3 / 4, bsize * 3 / 4), mSearchIcon, "label"))
        {
            mShowBox = true;
            mInfoMode = 3;
        }
        if (!Loading && GUI.Button(new Rect(10, bsize + normboxheight + 20, bsize * 3 / 4, bsize * 3 / 4), mMoreIcon, "label"))
        {
            More();
        }
        // Settings and info stay available during a load started from the menu.
        if (GUI.Button(new Rect(10, bsize * 2 + 20 + normboxheight, bsize * 3 / 4, bsize * 3 / 4), mOptionIcon, "label"))
        {
            mShowBox = true;
            mInfoMode = 2;
        }
        if (GUI.Button(new Rect(10, bsize * 3 + 20 + normboxheight, bsize * 3 / 4, bsize * 3 / 4), mInfoIcon, "label"))
        {
            ShowInfo();
        }
        if (!Loading && GUI.Button(new Rect(10, bsize * 4 + 20 + normboxheight, bsize * 3 / 4, bsize * 3 / 4), mQuizIcon, "label"))
        {
            QuizSelection();
        }
        // Exit returns to the menu: it hides the ear object if it is shown and resets the view,
        // but leaves loaded systems, selection and fading as they are. The root must have a child
        // named ear.
        if (!QuizMode && !mShowBox)
        {
            if (GUI.Button(new Rect(10, Screen.height - bsize * 3 / 4 - 10, bsize * 3 / 4, bsize * 3 / 4), mExitIcon, "label"))
            {
				MenuCanvas.SetActive(true);
				mainUIObj.SetActive(false);

                GameObject earObj = mGORoot.transform.FindChild("ear").gameObject;
                if (earObj.activeSelf)
                {
                    earObj.SetActive(false);
                }
                mTransform.ResetAll();

                Loading = false;
            }
        }

        if (!QuizMode && !mShowBox)
        {
            if (GUI.Button(new Rect(Screen.width - bsize * 3 / 4 - 10, Screen.height - bsize * 3 / 4 - 10, bsize * 3 / 4, bsize * 3 / 4), mHelpIcon, "label") && !mShowBox)
            {
                Help();
            }
        }
        // The window covers the lower half of the screen; DoMyWindow draws inside it in window
        // coordinates, with 0,0 at the window's top left.
        if (mShowBox)
        {
            Rect windowRect = new Rect(0, Screen.height / 2, Screen.width, Screen.height / 2);
            windowRect = GUI.Window(0, windowRect, DoMyWindow, " ");
        }


        // Quiz bar at the bottom: step button, status box and Leave. The step button reads Done
        // while answering and Next after the result; on the last question it reads Finish in both
        // phases, so the user presses it once to check the answer and again to see the score.
        if (QuizMode)
        {
            string nextstepstring = "Done";
            if (QuizStep)
            {
                nextstepstring = "Done";
            }
            else
            {
                nextstepstring = "Next";
            }
            if (QuizCount == QuizNum - 1)
            {
                nextstepstring = "Finish";
            }
            if (GUI.Button(new Rect(Screen.width / 2 - 2 * bsize, Screen.height - boxheight, bsize, boxheight), nextstepstring, normalStyle))
            {
                // Done: leave the answering phase and score the current selection.
                if (QuizStep)
                {
                    QuizStep = false;
                    QuizResult = CheckQuizResult();
                }
                else
                {

                    // Next: move to the next question, drop the last answer's highlights and
                    // return to answering. A translated name comes from TranslateQuizName, which
                    // also sets the window title.
                    if (QuizCount < QuizNum - 1)
                    {
                        QuizStep = true;
                        QuizCount++;
                        if (mLang == 0)
                        {
                            mObjName = QuizNames[QuizCount];
                        }
                        else
                        {
                            mObjName = TranslateQuizName(QuizNames[QuizCount]);
                        }
                        QuizResult = -1;
                        ResultString = ("Quiz " + (QuizCount + 1) + "/" + (QuizNum));
                        ClearQuizObjects();
                        QuizBoxInfo = false;

                    }
                    else
                    {
                        // Final score: above 0.8 is well done and between 0.6 and 0.8 a pass;
                        // anything else fails. With ten questions, 9 right gives 0.9 and well
                        // done, 7 right gives 0.7 and a pass.
                        float percent = (float)QuizCorrCount / QuizNum;
                        if (percent > 0.8)
                        {
                            // The verdict word is coloured with rich-text tags, which textstyle
                            // enables below.
                            QuizFinalString = "<color=#00ff00ff>" + langinfo.welldonenames[mLang] + "</color>" +
                                    langinfo.youscorenames[mLang] + QuizCorrCount + langinfo.outofnames[mLang] + QuizNum;
                        }
                        else if (percent < 0.8 && percent > 0.6)
                        {
                            QuizFinalString = "<color=#ffff00ff>" + langinfo.passnames[mLang] + "</color>" +
                                    langinfo.youscorenames[mLang] + QuizCorrCount + langinfo.outofnames[mLang] + QuizNum;
                        }
                        else
                        {
                            QuizFinalString = "<color=#ff0000ff>" + langinfo.failnames[mLang] + "</color>" +
                                    langinfo.youscorenames[mLang] + QuizCorrCount + langinfo.outofnames[mLang] + QuizNum;
                        }
                        QuizFinalString +="\n Press Leave button to leave quiz.";

                        QuizResultBox = true;
                        QuizBoxInfo = false;
                    }
                }
            }

            // Message fonts follow the same four screen tiers as the buttons.
            GUIStyle textstyle = new GUIStyle(GUI.skin.box);
            if (Screen.width > 2000 || Screen.height > 2000)
            {
                textstyle.fontSize = 60;
            }
            else if (Screen.width > 1400 || Screen.height > 1400)
            {
                textstyle.fontSize = 45;
            }
            else if (Screen.width > 850 || Screen.height > 850)
            {
                textstyle.fontSize = 30;
            }
            else
            {
                textstyle.fontSize = 25;
            }

            textstyle.normal.textColor = Color.white;
            textstyle.alignment = TextAnchor.MiddleCenter;
            textstyle.wordWrap = true;
            textstyle.richText = true;
            // GUI.skin.box is shared with the loading bar, which switches its background to grey
            // and green; setting it here before each draw gives the quiz boxes their dark
            // backdrop.
            GUI.skin.box.normal.background = TransBoxTex;
            // The instruction box shows after a tap in the result phase until Next hides it, and
            // it stays hidden behind the final score.
            if (QuizBoxInfo && !QuizResultBox)
            {
                if (Screen.width > 1400 || Screen.height > 1400)
                {
                    GUI.Box(new Rect(Screen.width / 2 - 300, Screen.height / 2 - boxheight, 600, boxheight * 2), langinfo.quizinstrnames[mLang], textstyle);
                }
                else
                {
                    GUI.Box(new Rect(Screen.width / 2 - 200, Screen.height / 2 - boxheight, 400, boxheight * 2), langinfo.quizinstrnames[mLang], textstyle);
                }
            }
            if (QuizResultBox)
            {
                if (Screen.width > 1400 || Screen.height > 1400)
                {
                    GUI.Box(new Rect(Screen.width / 2 - 350, Screen.height / 2 - 80, 700, boxheight * 3), QuizFinalString, textstyle);
                }
                else
                {
                    GUI.Box(new Rect(Screen.width / 2 - 200, Screen.height / 2 - 80, 400, boxheight * 3), QuizFinalString, textstyle);
                }
            }
            GUI.Box(new Rect(Screen.width / 2 - bsize + 10, Screen.height - boxheight, 2 * bsize, boxheight), ResultString, textstyle);
            // Leave clears the quiz highlights, ends the quiz and restores every part and the view
            // through ResetObject.
            if (GUI.Button(new Rect(Screen.width / 2 + bsize + 20, Screen.height - boxheight, bsize, boxheight), "Leave", normalStyle))
            {
                ClearQuizObjects();
                QuizMode = false;
                ResetObject();
                mShowName = false;
            }
        }
    }

    void DoMyWindow(int windowID)
    {
        // Draws the page picked by mInfoMode. The systems, settings, search and quiz pages also
        // drive any staged load: each call advances mLoadIndex by one, and IMGUI calls the window
        // function for every GUI event, so a load moves on only while one of those pages is open.
        int boxwidth, boxheight;
        GUIStyle normalStyle2 = new GUIStyle(GUI.skin.button);
        if (Screen.width > 2000 || Screen.height > 2000)
        {
            normalStyle2.fontSize = 45;
            boxwidth = 220;
            boxheight = 80;
        }
        else if (Screen.width > 1400 || Screen.height > 1400)
        {
            normalStyle2.fontSize = 30;
            boxwidth = 200;
            boxheight = 70;
        }
        else if (Screen.width > 850 || Screen.height > 850)
        {
            normalStyle2.fontSize = 25;
            boxwidth = 120;
            boxheight = 50;
        }
        else
        {
            normalStyle2.fontSize = 20;
            boxwidth = 90;
            boxheight = 40;
        }

        // Info text size scales with mFontZoom; with zoom 1.44 on the largest tier, 48 becomes 69.
        GUIStyle normalStyle3 = new GUIStyle(GUI.skin.label);
        if (Screen.width > 2000 || Screen.height > 2000)
        {
            normalStyle3.fontSize = (int)(48 * mFontZoom);
        }
        else if (Screen.width > 1400 || Screen.height > 1400)
        {
            normalStyle3.fontSize = (int)(38 * mFontZoom);
        }
        else if (Screen.width > 850 || Screen.height > 850)
        {
            normalStyle3.fontSize = (int)(32 * mFontZoom);
        }
        else
        {
            normalStyle3.fontSize = (int)(30 * mFontZoom);
        }
        normalStyle3.alignment = TextAnchor.UpperLeft;
        normalStyle3.wordWrap = true;
        normalStyle3.normal.textColor = Color.white;
        normalStyle3.richText = true;

        GUIStyle titleStyle = new GUIStyle(GUI.skin.label);
        if (Screen.width > 2000 || Screen.height > 2000)
        {
            titleStyle.fontSize = 55;
        }
        else if (Screen.width > 1400 || Screen.height > 1400)
        {
            titleStyle.fontSize = 45;
        }
        else if (Screen.width > 850 || Screen.height > 850)
        {
            titleStyle.fontSize = 30;
        }
        else
        {
            titleStyle.fontSize = 25;
        }
        titleStyle.normal.textColor = Color.yellow;
        titleStyle.alignment = TextAnchor.MiddleCenter;

        float contentWidth;

        // The close button is hidden while Loading is set or a staged load runs, so the window
        // cannot be dismissed partway through.
        if (!Loading && mLoadIndex < 0)
        {
            if (GUI.Button(new Rect(Screen.width - boxwidth, 5, boxwidth, boxheight), mCloseIcon, "label"))
            {
                mInfoMode = -1;
                mShowBox = false;
                whichSystem = -1;
            }
        }
        GUI.Label(new Rect(40, 0, Screen.width - 80, boxheight), mBoxTitle, titleStyle);

        contentWidth = Screen.width - 19.0f;
        // Info page. The zoom buttons multiply or divide by 1.2 and store the value at once, so
        // two presses of the larger-font button give 1.44.
        if (mInfoMode == 0)
        {
            if (GUI.Button(new Rect(5, 5, boxheight, boxheight), mFontInIcon, "label"))
            {
                mFontZoom *= 1.2f;
                PlayerPrefs.SetFloat("FONTZOOM", mFontZoom);
            }
            if (GUI.Button(new Rect(5 + boxheight * 2, 5, boxheight, boxheight), mFontDeIcon, "label"))
            {
                mFontZoom /= 1.2f;
                PlayerPrefs.SetFloat("FONTZOOM", mFontZoom);
            }

            GUIContent gContent = new GUIContent(mdetail);
            // The text is measured at the content width, and the height is raised to at least the
            // visible area so a short text still fills the scroll view; on a screen 1080 pixels
            // high the minimum is 540 - 35 = 505.
            mInfoHeight = normalStyle3.CalcHeight(gContent, contentWidth);
            if (mInfoHeight < Screen.height / 2 - 35)
            {
                mInfoHeight = Screen.height / 2 - 35;
            }
            Rect contentRect2 = new Rect(0, 0, contentWidth, mInfoHeight);
            scrollPosition = GUI.BeginScrollView(new Rect(2, boxheight + 5, Screen.width, Screen.height / 2 - (boxheight + 5)), scrollPosition, contentRect2);
            GUI.Label(new Rect(0, 0, contentWidth, mInfoHeight), mdetail, normalStyle3);
            GUI.EndScrollView();
        }

        else if (mInfoMode == 1)
        {
            // Systems page: one checkbox per optional system, rows VSpacing apart. Skeletal is
            // always shown and has no row.
            Texture2D imagename;
            int vstart = 67;
            int VSpacing, HSpacing, Offset;
            if (Screen.width > 1400 || Screen.height > 1400)
            {
                VSpacing = 110;
                HSpacing = 100;
                Offset = 10;
            }
            else if (Screen.width > 850 || Screen.height > 850)
            {
                VSpacing = 70;
                HSpacing = 60;
                Offset = 0;
            }
            else
            {
                VSpacing = 70;
                HSpacing = 60;
                Offset = 0;
            }

            mBoxTitle = langinfo.systemnames[mLang];

            GUIStyle normalStyle = new GUIStyle(GUI.skin.label);
            normalStyle.alignment = TextAnchor.MiddleLeft;
            normalStyle.fontSize = 30;
            // Content height covers six rows; on the large tier 67 + 10 + 110 * 5 = 627.
            mInfoHeight = vstart + 10 + VSpacing * 5;
            Rect contentRect = new Rect(0, 0, contentWidth, mInfoHeight);
            scrollPosition = GUI.BeginScrollView(new Rect(2, vstart, Screen.width, Screen.height / 2 - vstart), scrollPosition, contentRect);
            // Rows are placed in scroll-view coordinates, so the header offset is taken back out.
            vstart -= 45;

            if (!mMuscleSystemLoad)
            {
                imagename = mUnCheckedIcon;
            }
            else
            {
                imagename = mCheckedIcon;
            }

            GUI.Label(new Rect(50 + HSpacing, vstart + Offset, 300, 45), langinfo.musclesysnames[mLang], normalStyle);

            // Turning a system on only starts the staged load by setting mLoadIndex to 0. The
            // parts appear over the following GUI calls. Turning it off drops any faded entries of
            // that system first, then destroys its objects and ends a staged load still running.
            if (GUI.Button(new Rect(50, vstart - 10, HSpacing, HSpacing), imagename, "label"))
            {
                whichSystem = 1;
                mMuscleSystemLoad = !mMuscleSystemLoad;
                if (mMuscleSystemLoad)
                {
                    mLoadIndex = 0;
                    mMaxIndex = musclefilenames.Length;
                }
                else
                {
                    // Muscle parts are only deactivated here, so a later load can reactivate them.
                    UnLoadMuscleObjects();
                }
            }

            if (!mCirSystemLoad)
            {
                imagename = mUnCheckedIcon;
            }
            else
            {
                imagename = mCheckedIcon;
            }

            GUI.Label(new Rect(50 + HSpacing, vstart + Offset + VSpacing, 300, 45), langinfo.cirsysnames[mLang], normalStyle);

            if (GUI.Button(new Rect(50, vstart - 10 + VSpacing, HSpacing, HSpacing), imagename, "label"))
            {

                // whichSystem is set first because UnLoadObjects picks the group to destroy from
                // it and the loading block below picks the prefab list from it.
                whichSystem = 2;
                mCirSystemLoad = !mCirSystemLoad;
                if (mCirSystemLoad)
                {
                    mLoadIndex = 0;
                    mMaxIndex = circufilenames.Length;
                }
                else
                {
                    ClearTransObj("Circulatory");
                    UnLoadObjects();
                    mLoadIndex = -1;
                }
            }

            if (!mDigSystemLoad)
            {
                imagename = mUnCheckedIcon;
            }
            else
            {
                imagename = mCheckedIcon;
            }

            GUI.Label(new Rect(50 + HSpacing, vstart + Offset + VSpacing * 2, 300, 45), langinfo.digsysnames[mLang], normalStyle);

            if (GUI.Button(new Rect(50, vstart - 10 + VSpacing * 2, HSpacing, HSpacing), imagename, "label"))
            {

                whichSystem = 3;
                mDigSystemLoad = !mDigSystemLoad;
                if (mDigSystemLoad)
                {
                    mLoadIndex = 0;
                    mMaxIndex = digestfilenames.Length;
                }
                else
                {
                    ClearTransObj("Digestive");
                    UnLoadObjects();
                    mLoadIndex = -1;
                }
            }

            if (!mNevSystemLoad)
            {
                imagename = mUnCheckedIcon;
            }
            else
            {
                imagename = mCheckedIcon;
            }

            GUI.Label(new Rect(50 + HSpacing, vstart + Offset + VSpacing * 3, 300, 45), langinfo.nersysnames[mLang], normalStyle);

            if (GUI.Button(new Rect(50, vstart - 10 + VSpacing * 3, HSpacing, HSpacing), imagename, "label"))
            {

                whichSystem = 4;
                mNevSystemLoad = !mNevSystemLoad;
                if (mNevSystemLoad)
                {
                    mLoadIndex = 0;
                    mMaxIndex = nervousfilenames.Length;
                }
                else
                {
                    ClearTransObj("Nervous");
                    UnLoadObjects();
                    mLoadIndex = -1;
                }
            }

            if (!mResSystemLoad)
            {
                imagename = mUnCheckedIcon;
            }
            else
            {
                imagename = mCheckedIcon;
            }

            GUI.Label(new Rect(50 + HSpacing, vstart + Offset + VSpacing * 4, 300, 45), langinfo.ressysnames[mLang], normalStyle);

            if (GUI.Button(new Rect(50, vstart - 10 + VSpacing * 4, HSpacing, HSpacing), imagename, "label"))
            {

                whichSystem = 6;
                mResSystemLoad = !mResSystemLoad;
                if (mResSystemLoad)
                {
                    mLoadIndex = 0;
                    mMaxIndex = respfilenames.Length;
                }
                else
                {
                    ClearTransObj("Respiratory");
                    UnLoadObjects();
                    mLoadIndex = -1;
                }
            }

            if (!mUroSystemLoad)
            {
                imagename = mUnCheckedIcon;
            }
            else
            {
                imagename = mCheckedIcon;
            }

            GUI.Label(new Rect(50 + HSpacing, vstart + Offset + VSpacing * 5, 300, 45), langinfo.urosysnames[mLang], normalStyle);

            if (GUI.Button(new Rect(50, vstart - 10 + VSpacing * 5, HSpacing, HSpacing), imagename, "label"))
            {
                whichSystem = 7;
                mUroSystemLoad = !mUroSystemLoad;
                if (mUroSystemLoad)
                {
                    mLoadIndex = 0;
                    // The urogenital load length follows the current gender: three male parts or
                    // four female ones.
                    if (mGender)
                    {
                        mMaxIndex = urompfilenames.Length;
                    }
                    else
                    {
                        mMaxIndex = urofpfilenames.Length;
                    }
                }
                else
                {
                    // Turning urogenital off also clears the marker of a pending gender-swap
                    // reload.
                    GenderSwapped = false;
                    ClearTransObj("Urogenital");
                    UnLoadObjects();
                    mLoadIndex = -1;
                }
            }

            GUI.EndScrollView();

            // Loading efficiently

            if ((mLoadIndex >= 0) && (whichSystem == 1))
            {
                // Staged load step for this page. Each page ends a load differently once the
                // counter passes mMaxIndex * 10: here the load just stops, settings moves the
                // slot-load queue on, search selects the chosen result and quiz setup starts the
                // quiz.
                GUI.skin.box.normal.background = texBack;
                GUI.Box(new Rect(50, boxheight + 5, Screen.width - 100, 30), GUIContent.none);
                GUI.skin.box.normal.background = texFront;
                // The bar fills by mLoadIndex / (mMaxIndex * 10); with nine parts, counter 45
                // draws it half full.
                GUI.Box(new Rect(50, boxheight + 5, (Screen.width - 100) * (float)(mLoadIndex / (mMaxIndex * 10.0)), 30), GUIContent.none);
                // After the first complete muscle load the parts already exist, so they are
                // reactivated one per tenth step instead of made.
                if (mMuscleLoaded)
                {
                    EnableMuscleObject();
                }
                else
                {
                    LoadMuscleObjects();
                }
                mLoadIndex++;
                if (mLoadIndex > (mMaxIndex * 10))
                {
                    mLoadIndex = -1;
                }
            }

            else if ((mLoadIndex >= 0) && (whichSystem > 1))
            {
                GUI.skin.box.normal.background = texBack;
                GUI.Box(new Rect(50, boxheight + 5, Screen.width - 100, 30), GUIContent.none);
                GUI.skin.box.normal.background = texFront;
                GUI.Box(new Rect(50, boxheight + 5, (Screen.width - 100) * (float)(mLoadIndex / (mMaxIndex * 10.0)), 30), GUIContent.none);
                LoadObjects();
                mLoadIndex++;
                if (mLoadIndex > (mMaxIndex * 10))
                {
                    mLoadIndex = -1;
                }
            }
        }
        else if (mInfoMode == 2)
        {

            // Settings page: gender, save and load buttons, a filename field and the list of
            // slots.
            Texture2D imagename;
            int vstart = 74;

            mBoxTitle = langinfo.settingnames[mLang];

            int dh, dv;
            GUIStyle labelStyle = new GUIStyle(GUI.skin.label);
            labelStyle.alignment = TextAnchor.MiddleLeft;
            labelStyle.fontSize = 30;
            GUIStyle headerStyle = new GUIStyle(GUI.skin.label);
            headerStyle.alignment = TextAnchor.MiddleLeft;
            headerStyle.normal.textColor = Color.green;
            headerStyle.fontSize = 25;
            if (Screen.width > 1400 || Screen.height > 1400)
            {
                dh = 100;
                labelStyle.fontSize = 35;
                dv = 40;
                headerStyle.fontSize = 30;
            }
            else if (Screen.width > 850 || Screen.height > 850)
            {
                dh = 60;
                labelStyle.fontSize = 30;
                dv = 0;
                headerStyle.fontSize = 25;
            }
            else
            {
                dh = 60;
                labelStyle.fontSize = 30;
                dv = 0;
                headerStyle.fontSize = 25;
            }


            GUI.Label(new Rect(50, vstart, 200, 30 + dv), langinfo.gendernames[mLang], headerStyle);
            if (!mGender)
            {
                imagename = mUnCheckedIcon;
            }
            else
            {
                imagename = mCheckedIcon;
            }
            GUI.Label(new Rect(50 + dv + 60, vstart + 40 + dv, 300, 45), langinfo.malenames[mLang], labelStyle);
            // Switching gender while urogenital is shown destroys the current set and loads the
            // other one. GenderSwapped keeps that reload out of the save-slot load queue.
            if (GUI.Button(new Rect(50, vstart + 30 + dv, dh, dh), imagename, "label"))
            {
                if (!mGender)
                {
                    whichSystem = 7;
                    mGender = true;
                    if (mUroSystemLoad)
                    {
                        GenderSwapped = true;
                        ClearTransObj("Urogenital");
                        UnLoadObjects();
                        mLoadIndex = 0;
                        mMaxIndex = urompfilenames.Length;
                    }
                }
            }

            if (mGender)
            {
                imagename = mUnCheckedIcon;
            }
            else
            {
                imagename = mCheckedIcon;
            }
            GUI.Label(new Rect(50 + dv * 3 + 60 + 200, vstart + 40 + dv, 300, 45), langinfo.femalenames[mLang], labelStyle);
            if (GUI.Button(new Rect(50 + dv * 2 + 200, vstart + 30 + dv, dh, dh), imagename, "label"))
            {
                if (mGender)
                {
                    whichSystem = 7;
                    mGender = false;
                    if (mUroSystemLoad)
                    {
                        GenderSwapped = true;
                        ClearTransObj("Urogenital");
                        UnLoadObjects();
                        mLoadIndex = 0;
                        mMaxIndex = urofpfilenames.Length;
                    }
                }
            }

            GUIStyle buttonStyle = new GUIStyle(GUI.skin.button);
            buttonStyle.fontSize = 25;

            GUI.Label(new Rect(50, vstart + 85 + dv * 2, 400, 35 + dv), langinfo.loadsavenames[mLang], headerStyle);
            // Save writes the chosen slot at once. Load first queues the saved systems that are
            // not shown; with nothing to queue the slot is applied now, otherwise LoadData runs
            // when the last queued system finishes in the loading block below.
            if (GUI.Button(new Rect(290, vstart + 120 + dv * 3, 180 + dv * 4, 50), langinfo.savenames[mLang], buttonStyle))
            {
                SaveData();
            }
            if (GUI.Button(new Rect(290, vstart + 120 + dv * 4 + 60, 180 + dv * 4, 50), langinfo.loadnames[mLang], buttonStyle))
            {
                CheckLoadSystems();
                if (LoadSystemIDs.Count == 0)
                {
                    LoadData();
                }
            }

            GUI.Label(new Rect(290, vstart + 120 + dv * 5 + 120, 180, 30), "Filename", labelStyle);
            GUIStyle TextFieldStyle = new GUIStyle(GUI.skin.textField);
            TextFieldStyle.fontSize = 25;
            // The field edits the chosen slot's label directly: every call copies the text into
            // saveNames, so typing renames the slot in memory and SaveData later writes it to
            // index.dat.
            FileNameText = GUI.TextField(new Rect(290, vstart + 120 + dv * 5 + 160, 180 + dv * 4, 35), FileNameText, 25, TextFieldStyle);
            if (ViewSelectedID >= 0)
            {
                saveNames[ViewSelectedID] = FileNameText;
            }


            vstart += 120;
            mInfoHeight = 600;
            Rect contentRect = new Rect(0, 0, 240, mInfoHeight);

            scrollPosition = GUI.BeginScrollView(new Rect(2, vstart + dv * 3, 270, Screen.height / 2 - vstart), scrollPosition, contentRect);
            // Slot list, 55 pixels per row; the chosen slot is tinted yellow, and picking one
            // copies its label into the field.
            for (int i = 0; i < numofSlots; i++)
            {
                if (ViewSelectedID == i)
                {
                    GUI.color = Color.yellow;
                }
                else
                {
                    GUI.color = Color.gray;
                }
                if (GUI.Button(new Rect(10, (60 - 5) * i, 230, 50), saveNames[i], buttonStyle))
                {
                    ViewSelectedID = i;
                    FileNameText = saveNames[ViewSelectedID];
                }
            }
            GUI.EndScrollView();

            // Loading efficiently

            if ((mLoadIndex >= 0) && (whichSystem == 1))
            {
                // Progress bar and muscle step for a load running while settings is open, whether
                // it was queued by Load or started by a search or the quiz page.
                GUI.skin.box.normal.background = texBack;
                GUI.Box(new Rect(50, 45, Screen.width - 100, 30), GUIContent.none);
                GUI.skin.box.normal.background = texFront;
                GUI.Box(new Rect(50, 45, (Screen.width - 100) * (float)(mLoadIndex / (mMaxIndex * 10.0)), 30), GUIContent.none);

                if (mMuscleLoaded)
                {
                    EnableMuscleObject();
                }
                else
                {
                    LoadMuscleObjects();
                }
                mLoadIndex++;
                if (mLoadIndex > (mMaxIndex * 10))
                {
                    // The head of the queue has finished loading. Start the next queued system, or
                    // apply the saved view once the queue is empty. A load started on another page
                    // did not come from the queue and just ends here.
                    if (LoadSystemIDs.Count == 0)
                    {
                        mLoadIndex = -1;
                        return;
                    }
                    LoadSystemIDs.RemoveAt(0);
                    if (LoadSystemIDs.Count == 0)
                    {
                        mLoadIndex = -1;
                        LoadData();
                    }
                    else
                    {
                        setLoadSystems();
                    }
                }
            }

            // This is a separate if, so when the muscle block above hands over to a queued system
            // with a higher id, that system's first part is made in the same call.
            if ((mLoadIndex >= 0) && (whichSystem > 1))
            {
                GUI.skin.box.normal.background = texBack;
                GUI.Box(new Rect(50, 45, Screen.width - 100, 30), GUIContent.none);
                GUI.skin.box.normal.background = texFront;
                GUI.Box(new Rect(50, 45, (Screen.width - 100) * (float)(mLoadIndex / (mMaxIndex * 10.0)), 30), GUIContent.none);
                LoadObjects();
                mLoadIndex++;
                if (mLoadIndex > (mMaxIndex * 10))
                {
                    // A load started by a gender swap or on another page did not come from the
                    // queue, so nothing is removed from it.
                    if (GenderSwapped || LoadSystemIDs.Count == 0)
                    {
                        mLoadIndex = -1;
                        GenderSwapped = false;
                    }
                    else
                    {
                        LoadSystemIDs.RemoveAt(0);
                        if (LoadSystemIDs.Count == 0)
                        {
                            mLoadIndex = -1;
                            LoadData();
                        }
                        else
                        {
                            setLoadSystems();
                        }
                    }
                }
            }
        }
        else if (mInfoMode == 3)
        {
            // Search page: a 25-character field, then the results with their tags and a go to
            // button each.
            mBoxTitle = "Search";

            int cnt, i;
            int vstart = 77;

            GUIStyle searchFieldStyle = new GUIStyle(GUI.skin.textField);
            searchFieldStyle.fontSize = 30;
            searchText = GUI.TextField(new Rect(10, vstart, 300, 40), searchText, 25, searchFieldStyle);

            GUIStyle resultStyle = new GUIStyle(GUI.skin.label);
            resultStyle.alignment = TextAnchor.MiddleLeft;
            resultStyle.normal.textColor = Color.white;
            resultStyle.fontSize = 25;

            GUIStyle normalStyle4 = new GUIStyle(GUI.skin.label);
            normalStyle4.alignment = TextAnchor.MiddleLeft;
            normalStyle4.normal.textColor = Color.green;
            normalStyle4.fontSize = 25;

            GUIStyle normalStyle5 = new GUIStyle(GUI.skin.button);
            normalStyle5.fontSize = 25;

            int hspace, vspace;
            if (Screen.width > 1400 || Screen.height > 1400)
            {
                hspace = 100;
                vspace = 20;
                normalStyle4.fontSize = 35;
                normalStyle5.fontSize = 35;
                resultStyle.fontSize = 35;
            }
            else if (Screen.width > 850 || Screen.height > 850)
            {
                hspace = 100;
                vspace = 0;
                normalStyle4.fontSize = 25;
                normalStyle5.fontSize = 25;
                resultStyle.fontSize = 25;
            }
            else
            {
                hspace = 100;
                vspace = 0;
                normalStyle4.fontSize = 25;
                normalStyle5.fontSize = 25;
                resultStyle.fontSize = 25;
            }

            // SearchFunc runs on each call and rebuilds both lists; below three characters the old
            // results stay in the lists but are not drawn.
            if (searchText.Length >= 3)
            {
                SearchFunc(searchText);
                cnt = searchResults.Count;
                if (cnt > 0)
                {
                    // One 55-pixel row per result plus one spare: 12 results give 13 * 55 = 715.
                    mInfoHeight = (cnt + 1) * 55;
                    Rect contentRect = new Rect(0, 0, Screen.width - 50, mInfoHeight);

                    scrollPosition = GUI.BeginScrollView(new Rect(2, vstart + 40, Screen.width, Screen.height / 2 - vstart), scrollPosition, contentRect);
                    for (i = 0; i < cnt; i++)
                    {

                        GUI.Label(new Rect(hspace + vspace, 10 + (55 + vspace) * i, Screen.width - 50, 55 + vspace), searchType[i], normalStyle4);
                        GUI.Label(new Rect(hspace + 40 + vspace, 10 + (55 + vspace) * i, Screen.width - 50, 55 + vspace), searchResults[i], resultStyle);
                        if (GUI.Button(new Rect(5, 10 + (55 + vspace) * i, 90 + vspace, 50 + vspace), "go to", normalStyle5))
                        {
                            SearchSelectedID = i;
                            SearchSelectedName = searchResults[i];
                            SearchSelectedType = searchType[i];
                            // If the part's system is not loaded, this starts a load. Selection
                            // then happens when the load completes below, using the kept result.
                            SelectByName(searchResults[i], searchType[i]);
                        }
                    }
                    GUI.EndScrollView();
                }
            }


            // Loading efficiently

            if ((mLoadIndex >= 0) && (whichSystem == 1))
            {
                // A load started by go to finishes here and then selects the kept result.
                GUI.skin.box.normal.background = texBack;
                GUI.Box(new Rect(50, 45, Screen.width - 100, 30), GUIContent.none);
                GUI.skin.box.normal.background = texFront;
                GUI.Box(new Rect(50, 45, (Screen.width - 100) * (float)(mLoadIndex / (mMaxIndex * 10.0)), 30), GUIContent.none);
                if (mMuscleLoaded)
                {
                    EnableMuscleObject();
                }
                else
                {
                    LoadMuscleObjects();
                }
                mLoadIndex++;
                if (mLoadIndex > (mMaxIndex * 10))
                {
                    mLoadIndex = -1;
                    SetSearchObject(SearchSelectedName, SearchSelectedType);
                }
            }

            if ((mLoadIndex >= 0) && (whichSystem > 1))
            {
                GUI.skin.box.normal.background = texBack;
                GUI.Box(new Rect(50, 45, Screen.width - 100, 30), GUIContent.none);
                GUI.skin.box.normal.background = texFront;
                GUI.Box(new Rect(50, 45, (Screen.width - 100) * (float)(mLoadIndex / (mMaxIndex * 10.0)), 30), GUIContent.none);
                LoadObjects();
                mLoadIndex++;
                if (mLoadIndex > (mMaxIndex * 10))
                {
                    mLoadIndex = -1;
                    SetSearchObject(SearchSelectedName, SearchSelectedType);
                }
            }
        }
        else if (mInfoMode == 4)
        {
            // Quiz setup page: pick a system, then a region, then Start. The four names serve as
            // labels and as group names under the root, and their order matches QuizSystemID and
            // the quizinfo tables.
            string[] systemname = { "Skeletal", "Muscular", "Circulatory", "Nervous" };
            mBoxTitle = langinfo.quizselectnames[mLang];

            int cnt, i;
            int vstart = 65;

            GUIStyle normalStyle4 = new GUIStyle(GUI.skin.label);
            normalStyle4.alignment = TextAnchor.MiddleLeft;
            normalStyle4.normal.textColor = Color.green;
            normalStyle4.fontSize = 25;

            GUIStyle normalStyle5 = new GUIStyle(GUI.skin.button);
            normalStyle5.fontSize = 25;

            int vdisp;
            if (Screen.width > 1400 || Screen.height > 1400)
            {
                vdisp = 20;
                normalStyle5.fontSize = 35;
                normalStyle4.fontSize = 35;
            }
            else if (Screen.width > 850 || Screen.height > 850)
            {
                vdisp = 0;
                normalStyle5.fontSize = 25;
                normalStyle4.fontSize = 25;
            }
            else
            {
                vdisp = 0;
                normalStyle5.fontSize = 25;
                normalStyle4.fontSize = 25;
            }


            GUI.Label(new Rect(60, vstart + 20, 150, 35 + vdisp), langinfo.sysnames[mLang], normalStyle4);
            GUI.Label(new Rect(310, vstart + 20, 200, 35 + vdisp), langinfo.regionnames[mLang], normalStyle4);

            if (QuizSystemID >= 0 && QuizRegionID >= 0)
            {
                GUI.color = Color.green;
            }
            // Start does nothing until both choices are made. SetSystemQuiz clears every optional
            // system and starts loading the chosen one; for skeletal nothing loads and the quiz
            // starts now, otherwise it starts from the loading block below when the load ends.
            if (GUI.Button(new Rect(10, vstart + vdisp + 60 + (55 + vdisp * 3) * 4, 440 + vdisp * 8, 50), langinfo.startnames[mLang], normalStyle5))
            {
                if (QuizSystemID >= 0 && QuizRegionID >= 0)
                {
                    if (!SetSystemQuiz(systemname[QuizSystemID]))
                    {
                        StartQuiz(systemname[QuizSystemID]);
                    }
                }
            }
            for (i = 0; i < systemname.Length; i++)
            {
                if (QuizSystemID == i)
                {
                    GUI.color = Color.yellow;
                }
                else
                {
                    GUI.color = Color.gray;
                }
                if (GUI.Button(new Rect(10, vstart + vdisp + 60 + (55 + vdisp) * i, 190 + vdisp * 4, 50 + vdisp), systemname[i], normalStyle5))
                {
                    QuizSystemID = i;
                }
            }
            string[] regionnamelist;

            // Region list for the chosen system; with no system chosen, five empty placeholders
            // are shown.
            if (QuizSystemID == 0)
            {
                cnt = quizinfo.skeletalName.Length;
                regionnamelist = quizinfo.skeletalName;
            }
            else if (QuizSystemID == 1)
            {
                cnt = quizinfo.muscularName.Length;
                regionnamelist = quizinfo.muscularName;
            }
            else if (QuizSystemID == 2)
            {
                cnt = quizinfo.CirculatoryName.Length;
                regionnamelist = quizinfo.CirculatoryName;
            }
            else if (QuizSystemID == 3)
            {
                cnt = quizinfo.NervousName.Length;
                regionnamelist = quizinfo.NervousName;
            }
            else
            {
                cnt = 5;
                regionnamelist = new string[] { "empty", "empty", "empty", "empty", "empty" };
            }

            vstart += 50;
            mInfoHeight = 60 * cnt;
            Rect contentRect = new Rect(0, 0, 240, mInfoHeight);

            scrollPosition = GUI.BeginScrollView(new Rect(210 + vdisp * 4, vstart + 10 + vdisp, 270 + vdisp * 4, 220 + 10 * vdisp), scrollPosition, contentRect);
            for (i = 0; i < cnt; i++)
            {
                if (QuizRegionID == i)
                {
                    GUI.color = Color.yellow;
                }
                else
                {
                    GUI.color = Color.gray;
                }
                if (GUI.Button(new Rect(10, (55 + vdisp) * i, 230 + vdisp * 4, 50 + vdisp), regionnamelist[i], normalStyle5))
                {
                    QuizRegionID = i;
                }
            }
            GUI.EndScrollView();

            // Loading efficiently

            if ((mLoadIndex >= 0) && (whichSystem == 1))
            {
                // A quiz system load finishes here, and the quiz is built from what was loaded.
                GUI.skin.box.normal.background = texBack;
                GUI.Box(new Rect(50, 45, Screen.width - 100, 30), GUIContent.none);
                GUI.skin.box.normal.background = texFront;
                GUI.Box(new Rect(50, 45, (Screen.width - 100) * (float)(mLoadIndex / (mMaxIndex * 10.0)), 30), GUIContent.none);
                if (mMuscleLoaded)
                {
                    EnableMuscleObject();
                }
                else
                {
                    LoadMuscleObjects();
                }
                mLoadIndex++;
                if (mLoadIndex > (mMaxIndex * 10))
                {
                    mLoadIndex = -1;
                    StartQuiz(systemname[QuizSystemID]);
                }
            }

            if ((mLoadIndex >= 0) && (whichSystem > 1))
            {
                GUI.skin.box.normal.background = texBack;
                GUI.Box(new Rect(50, 45, Screen.width - 100, 30), GUIContent.none);
                GUI.skin.box.normal.background = texFront;
                GUI.Box(new Rect(50, 45, (Screen.width - 100) * (float)(mLoadIndex / (mMaxIndex * 10.0)), 30), GUIContent.none);
                LoadObjects();
                mLoadIndex++;
                if (mLoadIndex > (mMaxIndex * 10))
                {
                    mLoadIndex = -1;
                    StartQuiz(systemname[QuizSystemID]);
                }
            }
        }
        else if (mInfoMode == 5)
        {
            // Help page with fixed positions inside a 1540-pixel scroll area. Here the small
            // layout applies when either screen side is under 850, unlike the other pages' tiers.
            mBoxTitle = "Help";
            int vdisp;
            GUIStyle normalStyle4 = new GUIStyle(GUI.skin.label);
            normalStyle4.alignment = TextAnchor.MiddleCenter;
            normalStyle4.normal.textColor = Color.white;
            normalStyle4.normal.background = texBack;
            if (Screen.width < 850 || Screen.height < 850)
            {
                normalStyle4.fontSize = 25;
                vdisp = 35;
            }
            else
            {
                normalStyle4.fontSize = 30;
                vdisp = 45;
            }

            GUIStyle normalStyle5 = new GUIStyle(GUI.skin.label);
            normalStyle5.alignment = TextAnchor.MiddleLeft;
            normalStyle5.normal.textColor = Color.white;
            if (Screen.width < 850 || Screen.height < 850)
            {
                normalStyle5.fontSize = 28;

            }
            else
            {
                normalStyle5.fontSize = 32;
            }


            GUIStyle normalStyle6 = new GUIStyle(GUI.skin.label);
            normalStyle6.alignment = TextAnchor.UpperLeft;
            normalStyle6.normal.textColor = Color.white;
            normalStyle6.richText = true;
            if (Screen.width < 850 || Screen.height < 850)
            {
                normalStyle6.fontSize = 22;
            }
            else
            {
                normalStyle6.fontSize = 28;
            }

            contentWidth = Screen.width - 20.0f;
            mInfoHeight = 1540;
            Rect contentRect = new Rect(0, 0, contentWidth, mInfoHeight);

            scrollPosition = GUI.BeginScrollView(new Rect(2, 45, Screen.width, Screen.height / 2 - 45), scrollPosition, contentRect);

            GUI.Label(new Rect(10, 5, contentWidth, vdisp), langinfo.touchnames[mLang], normalStyle4);

            GUI.Box(new Rect(10, 45, 150, 360), mHelpTouchIcon, "label");
            GUI.Label(new Rect(180, 55, Screen.width - 200, 45), langinfo.selectnames[mLang], normalStyle5);
            GUI.Label(new Rect(180, 135, Screen.width - 200, 45), langinfo.rotatenames[mLang], normalStyle5);
            GUI.Label(new Rect(180, 215, Screen.width - 200, 45), langinfo.zoomnames[mLang], normalStyle5);
            GUI.Label(new Rect(180, 295, Screen.width - 200, 45), langinfo.pannames[mLang], normalStyle5);

            GUI.Label(new Rect(10, 345, contentWidth, vdisp), langinfo.sidenames[mLang], normalStyle4);

            GUI.Label(new Rect(10, 395, 45, 45), mBackIcon, "label");
            GUI.Label(new Rect(10, 445, 45, 45), mSolidIcon, "label");
            GUI.Label(new Rect(10, 495, 45, 45), mTransHalfIcon, "label");
            GUI.Label(new Rect(10, 545, 45, 45), mTransIcon, "label");

            GUI.Label(new Rect(80, 395, Screen.width - 100, 45), langinfo.resetnames[mLang], normalStyle5);
            GUI.Label(new Rect(80, 445, Screen.width - 100, 45), langinfo.shownames[mLang], normalStyle5);
            GUI.Label(new Rect(80, 495, Screen.width - 100, 45), langinfo.fadenames[mLang], normalStyle5);
            GUI.Label(new Rect(80, 545, Screen.width - 100, 45), langinfo.hidenames[mLang], normalStyle5);

            GUI.Label(new Rect(10, 610, 45, 45), mSearchIcon, "label");
            GUI.Label(new Rect(10, 660, 45, 45), mMoreIcon, "label");
            GUI.Label(new Rect(10, 710, 45, 45), mOptionIcon, "label");
            GUI.Label(new Rect(10, 760, 45, 45), mInfoIcon, "label");
            GUI.Label(new Rect(10, 810, 45, 45), mQuizIcon, "label");

            GUI.Label(new Rect(80, 610, Screen.width - 100, 70), langinfo.searchnames[mLang], normalStyle6);
            GUI.Label(new Rect(80, 660, Screen.width - 100, 70), langinfo.morenames[mLang], normalStyle6);
            GUI.Label(new Rect(80, 710, Screen.width - 100, 70), langinfo.optionnames[mLang], normalStyle6);
            GUI.Label(new Rect(80, 760, Screen.width - 100, 70), langinfo.infonames[mLang], normalStyle6);
            GUI.Label(new Rect(80, 810, Screen.width - 100, 70), langinfo.quizdesnames[mLang], normalStyle6);

            GUI.Label(new Rect(10, 870, contentWidth, vdisp), langinfo.loadsavenames[mLang], normalStyle4);
            GUI.Label(new Rect(10, 910, Screen.width - 40, 170), langinfo.loadsavedesnames[mLang], normalStyle6);

            GUI.Label(new Rect(10, 1090, contentWidth, vdisp), langinfo.quiznames[mLang], normalStyle4);
            GUI.Label(new Rect(10, 1130, Screen.width - 40, 260), langinfo.quizlongnames[mLang], normalStyle6);

            GUI.Label(new Rect(10, 1400, contentWidth, vdisp), langinfo.groupnames[mLang], normalStyle4);
            GUI.Label(new Rect(10, 1445, Screen.width - 40, 150), langinfo.groupdesnames[mLang], normalStyle6);

            GUI.EndScrollView();

        }
        else if (mInfoMode == 6)
        {
            // Language page: the checkbox and the flag of each row both pick that language, saved
            // to PlayerPrefs at once. Only mLang changes, so a name already on screen keeps its
            // language until the next selection.
            Texture2D imagename;
            int vstart = 74;
            mBoxTitle = "Choose your language";


            int dh, dv;
            GUIStyle langStyle = new GUIStyle(GUI.skin.label);
            langStyle.alignment = TextAnchor.MiddleLeft;
            langStyle.fontSize = 30;
            if (Screen.width > 1400 || Screen.height > 1400)
            {
                dh = 100;
                langStyle.fontSize = 50;
                dv = 20;
            }
            else if (Screen.width > 850 || Screen.height > 850)
            {
                dh = 60;
                langStyle.fontSize = 35;
                dv = 10;
            }
            else
            {
                dh = 60;
                langStyle.fontSize = 30;
                dv = 10;
            }

            if (mLang == 0)
            {
                imagename = mCheckedIcon;
            }
            else
            {
                imagename = mUnCheckedIcon;
            }
            if (GUI.Button(new Rect(50, vstart, dh, dh), imagename, "label"))
            {
                mLang = 0;
                PlayerPrefs.SetInt("LANGUAGE", mLang);
                PlayerPrefs.Save();
            }
            if (GUI.Button(new Rect(50 + dh, vstart, dh, dh), mEnglishIcon, "label"))
            {
                mLang = 0;
                PlayerPrefs.SetInt("LANGUAGE", mLang);
                PlayerPrefs.Save();
            }
            GUI.Label(new Rect(50 + dh * 2, vstart + dv / 2, 400, dh - dv), "English", langStyle);

            if (mLang == 1)
            {
                imagename = mCheckedIcon;
            }
            else
            {
                imagename = mUnCheckedIcon;
            }
            if (GUI.Button(new Rect(50, vstart + dv + dh, dh, dh), imagename, "label"))
            {
                mLang = 1;
                PlayerPrefs.SetInt("LANGUAGE", mLang);
                PlayerPrefs.Save();
            }
            if (GUI.Button(new Rect(50 + dh, vstart + dv + dh, dh, dh), mFrenchIcon, "label"))
            {
                mLang = 1;
                PlayerPrefs.SetInt("LANGUAGE", mLang);
                PlayerPrefs.Save();
            }
            GUI.Label(new Rect(50 + dh * 2, vstart + dv + dv / 2 + dh, 400, dh - dv), "French", langStyle);

            if (mLang == 2)
            {
                imagename = mCheckedIcon;
            }
            else
            {
                imagename = mUnCheckedIcon;
            }
            if (GUI.Button(new Rect(50, vstart + dv * 2 + dh * 2, dh, dh), imagename, "label"))
            {
                mLang = 2;
                PlayerPrefs.SetInt("LANGUAGE", mLang);
                PlayerPrefs.Save();
            }
            if (GUI.Button(new Rect(50 + dh, vstart + dv * 2 + dh * 2, dh, dh), mSpanishIcon, "label"))
            {
                mLang = 2;
                PlayerPrefs.SetInt("LANGUAGE", mLang);
                PlayerPrefs.Save();
            }
            GUI.Label(new Rect(50 + dh * 2, vstart + dv * 2 + dv / 2 + dh * 2, 400, dh - dv), "Spanish", langStyle);

            if (mLang == 3)
            {
                imagename = mCheckedIcon;
            }
            else
            {
                imagename = mUnCheckedIcon;
            }
            if (GUI.Button(new Rect(50, vstart + dv * 3 + dh * 3, dh, dh), imagename, "label"))
            {
                mLang = 3;
                PlayerPrefs.SetInt("LANGUAGE", mLang);
                PlayerPrefs.Save();
            }
            if (GUI.Button(new Rect(50 + dh, vstart + dv * 3 + dh * 3, dh, dh), mGermanIcon, "label"))
            {
                mLang = 3;
                PlayerPrefs.SetInt("LANGUAGE", mLang);
                PlayerPrefs.Save();
            }
            GUI.Label(new Rect(50 + dh * 2, vstart + dv * 3 + dv / 2 + dh * 3, 400, dh - dv), "German", langStyle);
        }
    }

    /// <summary>
    /// Opens the systems page.
    /// </summary>
    void More()
    {
        mShowBox = true;
        mInfoMode = 1;
    }

    /// <summary>
    /// Opens the quiz setup page.
    /// </summary>
    void QuizSelection()
    {
        mShowBox = true;
        mInfoMode = 4;
    }

    /// <summary>
    /// Opens the help page.
    /// </summary>
    void Help()
    {
        mShowBox = true;
        mInfoMode = 5;
    }

    void WriteFile()
    {
    }

    // save/load option

    void SaveData()
    {
        // Writes the chosen slot in two steps: index.dat is rewritten with all ten labels, then
        // file SlotN holds the transform block from mTransform, a SystemLoaded list ending in END
        // with Male or Female after Urogenital, one section per shown system listing its active
        // rendered parts up to END, and an optional TRANS section of faded parts.
        int i;
        GameObject catobj;
        string slotFile;

        if (ViewSelectedID < 0)
        {
            return;
        }
        // Existing files are deleted and written anew, never appended to.
        FileInfo t = new FileInfo(saveDir + "//index.dat");
        if (t.Exists)
        {
            t.Delete();
        }

        StreamWriter saveWriter = new StreamWriter(saveDir + "//index.dat");

        // Changed name version input
        string emptyName = "empty" + ViewSelectedID;
        // Saving slot 3 under its default label empty3 stores it as slot3 and shows that in the
        // field.
        if (saveNames[ViewSelectedID] == emptyName)
        {
            saveNames[ViewSelectedID] = "slot" + ViewSelectedID;
            FileNameText = saveNames[ViewSelectedID];
        }

        for (i = 0; i < numofSlots; i++)
        {
            saveWriter.WriteLine(saveNames[i]);
        }
        saveWriter.Close();

        // Writing data

        slotFile = "Slot" + ViewSelectedID;

        t = new FileInfo(saveDir + "//" + slotFile);
        if (t.Exists)
        {
            t.Delete();
        }

        saveWriter = new StreamWriter(saveDir + "//" + slotFile);

        // Scene setting 
        mTransform.SaveTransform(saveWriter);
        // This list is what CheckLoadSystems reads to decide which systems to bring back.
        saveWriter.WriteLine("SystemLoaded");
        if (mMuscleSystemLoad)
        {
            saveWriter.WriteLine("Muscular");
        }
        if (mCirSystemLoad)
        {
            saveWriter.WriteLine("Circulatory");
        }
        if (mDigSystemLoad)
        {
            saveWriter.WriteLine("Digestive");
        }
        if (mNevSystemLoad)
        {
            saveWriter.WriteLine("Nervous");
        }
        if (mResSystemLoad)
        {
            saveWriter.WriteLine("Respiratory");
        }
        if (mUroSystemLoad)
        {
            saveWriter.WriteLine("Urogenital");
            if (mGender)
            {
                saveWriter.WriteLine("Male");
            }
            else
            {
                saveWriter.WriteLine("Female");
            }
        }
        saveWriter.WriteLine("END");


        // Skeletal
        saveWriter.WriteLine("Skeletal");
        // Skeletal is always written; each section header is the group's name under the root,
        // which LoadData passes to FindChild.
        catobj = mGORoot.transform.FindChild("Skeletal").gameObject;
        SaveVisibleObj(saveWriter, catobj);

        // Muscular
        if (mMuscleSystemLoad)
        {
            catobj = mGORoot.transform.FindChild("Muscular").gameObject;
            saveWriter.WriteLine("Muscular");
            SaveVisibleObj(saveWriter, catobj);
        }

        // Circulatory
        if (mCirSystemLoad)
        {
            catobj = mGORoot.transform.FindChild("Circulatory").gameObject;
            saveWriter.WriteLine("Circulatory");
            SaveVisibleObj(saveWriter, catobj);
        }
        // Digestive
        if (mDigSystemLoad)
        {
            catobj = mGORoot.transform.FindChild("Digestive").gameObject;
            saveWriter.WriteLine("Digestive");
            SaveVisibleObj(saveWriter, catobj);
        }
        // Nervous
        if (mNevSystemLoad)
        {
            catobj = mGORoot.transform.FindChild("Nervous").gameObject;
            saveWriter.WriteLine("Nervous");
            SaveVisibleObj(saveWriter, catobj);
        }
        // Respiratory
        if (mResSystemLoad)
        {
            catobj = mGORoot.transform.FindChild("Respiratory").gameObject;
            saveWriter.WriteLine("Respiratory");
            SaveVisibleObj(saveWriter, catobj);
        }
        // Urogenital
        if (mUroSystemLoad)
        {
            catobj = mGORoot.transform.FindChild("Urogenital").gameObject;
            saveWriter.WriteLine("Urogenital");
            SaveVisibleObj(saveWriter, catobj);
        }

        // Written last, since LoadData stops reading sections at the TRANS line.
        SaveTransparentObj(saveWriter);

        saveWriter.Close();

    }

    void CheckLoadSystems()
    {
        // First half of loading a slot: reads the slot's system list, takes down shown systems the
        // slot lacks, and queues in LoadSystemIDs the saved systems that are not shown, starting
        // the first one. The caller applies the slot with LoadData at once when nothing was
        // queued.
        int j, currsys;
        bool found = false;
        string slotFile, line;

        if (ViewSelectedID < 0)
        {
            return;
        }
        // The queue is rebuilt from empty on every Load press.
        LoadSystemIDs.Clear();
        List<int> SavedSystems = new List<int>();
        slotFile = "Slot" + ViewSelectedID;
        FileInfo t = new FileInfo(saveDir + "//" + slotFile);
        if (!t.Exists)
        {
            return;
        }
        StreamReader loadReader = new StreamReader(saveDir + "//" + slotFile);
        // The file must start with SCENE_SETTING; the transform block up to END is skipped, since
        // only LoadData applies it.
        line = loadReader.ReadLine();
        if (line != "SCENE_SETTING")
        {
            loadReader.Close();
            return;
        }
        while (true)
        {
            line = loadReader.ReadLine();
            if (line == "END")
            {
                break;
            }
        }

        line = loadReader.ReadLine();
        if (line != "SystemLoaded")
        {
            loadReader.Close();
            return;
        }

        while (true)
        {
            line = loadReader.ReadLine();
            if (line == "END")
            {
                break;
            }

            // A saved system that is already shown is only recorded in SavedSystems; one that is
            // not shown is also queued.
            if (line == "Muscular")
            {
                SavedSystems.Add(1);
                if (!mMuscleSystemLoad)
                {
                    LoadSystemIDs.Add(1);
                }
            }
            if (line == "Circulatory")
            {
                SavedSystems.Add(2);
                if (!mCirSystemLoad)
                {
                    LoadSystemIDs.Add(2);
                }
            }
            if (line == "Digestive")
            {
                SavedSystems.Add(3);
                if (!mDigSystemLoad)
                {
                    LoadSystemIDs.Add(3);
                }
            }
            if (line == "Nervous")
            {
                SavedSystems.Add(4);
                if (!mNevSystemLoad)
                {
                    LoadSystemIDs.Add(4);
                }
            }
            if (line == "Respiratory")
            {
                SavedSystems.Add(6);
                if (!mResSystemLoad)
                {
                    LoadSystemIDs.Add(6);
                }
            }
            // Urogenital is always queued: the saved gender is applied and any shown urogenital
            // set is destroyed, so the set for that gender is rebuilt.
            if (line == "Urogenital")
            {
                string gender = loadReader.ReadLine();
                if (gender == "Male")
                {
                    mGender = true;
                }
                if (gender == "Female")
                {
                    mGender = false;
                }

                if (mUroSystemLoad)
                {
                    whichSystem = 7;
                    ClearTransObj("Urogenital");
                    UnLoadObjects();
                    mUroSystemLoad = false;
                }
                LoadSystemIDs.Add(7);
            }
        }
        loadReader.Close();

        // Nothing to load: take down the shown systems the slot lacks and return, after which the
        // caller runs LoadData.
        if (LoadSystemIDs.Count == 0)   // nothing added
        {
            if (SavedSystems.Count == 0)
            {
                // An empty saved list takes down every shown optional system.
                if (mMuscleSystemLoad)
                {
                    whichSystem = 1;
                    UnLoadMuscleObjects();
                    mMuscleSystemLoad = false;
                }
                if (mCirSystemLoad)
                {
                    whichSystem = 2;
                    ClearTransObj("Circulatory");
                    UnLoadObjects();
                    mCirSystemLoad = false;
                }
                if (mDigSystemLoad)
                {
                    whichSystem = 3;
                    ClearTransObj("Digestive");
                    UnLoadObjects();
                    mDigSystemLoad = false;
                }
                if (mNevSystemLoad)
                {
                    whichSystem = 4;
                    ClearTransObj("Nervous");
                    UnLoadObjects();
                    mNevSystemLoad = false;
                }
                if (mResSystemLoad)
                {
                    whichSystem = 6;
                    ClearTransObj("Respiratory");
                    UnLoadObjects();
                    mResSystemLoad = false;
                }
                if (mUroSystemLoad)
                {
                    whichSystem = 7;
                    ClearTransObj("Urogenital");
                    UnLoadObjects();
                    mUroSystemLoad = false;
                }
            }
            else
            {
                // Otherwise each id from 1 to 7 except 5 that is missing from the saved list is
                // taken down; whichSystem is set first because UnLoadObjects reads it.
                for (currsys = 1; currsys < 8; currsys++)
                {
                    if (currsys == 5)
                    {
                        continue;
                    }

                    whichSystem = currsys;
                    found = false;
                    for (j = 0; j < SavedSystems.Count; j++)
                    {

                        if (whichSystem == SavedSystems[j])
                        {
                            found = true;
                            break;
                        }
                    }
                    if (!found)
                    {
                        if (whichSystem == 1)
                        {
                            UnLoadMuscleObjects();
                            mMuscleSystemLoad = false;
                        }
                        if (whichSystem == 2)
                        {
                            ClearTransObj("Circulatory");
                            UnLoadObjects();
                            mCirSystemLoad = false;
                        }
                        if (whichSystem == 3)
                        {
                            ClearTransObj("Digestive");
                            UnLoadObjects();
                            mDigSystemLoad = false;
                        }
                        if (whichSystem == 4)
                        {
                            ClearTransObj("Nervous");
                            UnLoadObjects();
                            mNevSystemLoad = false;
                        }
                        if (whichSystem == 6)
                        {
                            ClearTransObj("Respiratory");
                            UnLoadObjects();
                            mResSystemLoad = false;
                        }
                        if (whichSystem == 7)
                        {
                            ClearTransObj("Urogenital");
                            UnLoadObjects();
                            mUroSystemLoad = false;
                        }
                    }
                }
            }
            return;
        }

        // The same removal runs when something is queued, and then the head of the queue is
        // started.
        for (currsys = 1; currsys < 8; currsys++)
        {
            if (currsys == 5)
            {
                continue;
            }

            whichSystem = currsys;
            found = false;
            for (j = 0; j < SavedSystems.Count; j++)
            {
                if (whichSystem == SavedSystems[j])
                {
                    found = true;
                    break;
                }
            }
            if (!found)
            {
                if (whichSystem == 1)
                {
                    UnLoadMuscleObjects();
                    mMuscleSystemLoad = false;
                }
                if (whichSystem == 2)
                {
                    ClearTransObj("Circulatory");
                    UnLoadObjects();
                    mCirSystemLoad = false;
                }
                if (whichSystem == 3)
                {
                    ClearTransObj("Digestive");
                    UnLoadObjects();
                    mDigSystemLoad = false;
                }
                if (whichSystem == 4)
                {
                    ClearTransObj("Nervous");
                    UnLoadObjects();
                    mNevSystemLoad = false;
                }
                if (whichSystem == 6)
                {
                    ClearTransObj("Respiratory");
                    UnLoadObjects();
                    mResSystemLoad = false;
                }
                if (whichSystem == 7)
                {
                    ClearTransObj("Urogenital");
                    UnLoadObjects();
                    mUroSystemLoad = false;
                }
            }
        }

        // Example: a slot listing Muscular and Nervous while only muscles are shown queues 4
        // alone; nervous starts with mMaxIndex 2, and LoadData runs when it completes on the
        // settings page.
        mLoadIndex = 0;
        whichSystem = LoadSystemIDs[0];
        if (LoadSystemIDs[0] == 1)
        {
            mMuscleSystemLoad = true;
            mMaxIndex = musclefilenames.Length;
        }
        if (LoadSystemIDs[0] == 2)
        {
            mCirSystemLoad = true;
            mMaxIndex = circufilenames.Length;
        }
        if (LoadSystemIDs[0] == 3)
        {
            mDigSystemLoad = true;
            mMaxIndex = digestfilenames.Length;
        }
        if (LoadSystemIDs[0] == 4)
        {
            mNevSystemLoad = true;
            mMaxIndex = nervousfilenames.Length;
        }
        if (LoadSystemIDs[0] == 6)
        {
            mResSystemLoad = true;
            mMaxIndex = respfilenames.Length;
        }
        if (LoadSystemIDs[0] == 7)
        {
            mUroSystemLoad = true;
            if (mGender)
            {
                mMaxIndex = urompfilenames.Length;
            }
            else
            {
                mMaxIndex = urofpfilenames.Length;
            }
        }
    }

    void setLoadSystems()
    {
        // Starts a staged load for the head of LoadSystemIDs the way CheckLoadSystems starts the
        // first; the settings page calls it after removing a finished head. An empty queue does
        // nothing.
        if (LoadSystemIDs.Count == 0)
        {
            return;
        }
        mLoadIndex = 0;
        whichSystem = LoadSystemIDs[0];
        if (LoadSystemIDs[0] == 1)
        {
            mMuscleSystemLoad = true;
            mMaxIndex = musclefilenames.Length;
        }
        if (LoadSystemIDs[0] == 2)
        {
            mCirSystemLoad = true;
            mMaxIndex = circufilenames.Length;
        }
        if (LoadSystemIDs[0] == 3)
        {
            mDigSystemLoad = true;
            mMaxIndex = digestfilenames.Length;
        }
        if (LoadSystemIDs[0] == 4)
        {
            mNevSystemLoad = true;
            mMaxIndex = nervousfilenames.Length;
        }
        if (LoadSystemIDs[0] == 6)
        {
            mResSystemLoad = true;
            mMaxIndex = respfilenames.Length;
        }
        if (LoadSystemIDs[0] == 7)
        {
            mUroSystemLoad = true;
            if (mGender)
            {
                mMaxIndex = urompfilenames.Length;
            }
            else
            {
                mMaxIndex = urofpfilenames.Length;
            }
        }

    }

    void LoadData()
    {
        // Applies a slot once every saved system is present: all parts are restored, the saved
        // view is loaded, each system section hides the parts it does not list, and the TRANS
        // section fades parts again.
        GameObject catobj;
        string slotFile, line;
        bool eof = false;

        if (ViewSelectedID < 0)
        {
            return;
        }

        slotFile = "Slot" + ViewSelectedID;

        FileInfo t = new FileInfo(saveDir + "//" + slotFile);
        if (!t.Exists)
        {
            return;
        }
        // ResetObject also resets the view, so it must run before LoadTransform or it would undo
        // the saved view; it also empties the faded lists that LoadTransObj refills.
        ResetObject();

        StreamReader loadReader = new StreamReader(saveDir + "//" + slotFile);

        // Check file first

        line = loadReader.ReadLine();
        if (line != "SCENE_SETTING")
        {
            loadReader.Close();
            return;
        }

        // Scene setting
        mTransform.LoadTransform(loadReader);

        // The system list was already used by CheckLoadSystems and is skipped up to END.
        line = loadReader.ReadLine();
        if (line != "SystemLoaded")
        {
            loadReader.Close();
            return;
        }

        while (true)
        {
            line = loadReader.ReadLine();
            if (line == "END")
            {
                break;
            }
        }

        // Load visible object

        while (true)
        {
            // Each remaining line is a section header naming a group under the root; a null line
            // ends the file and TRANS starts the faded list.
            line = loadReader.ReadLine();

            if (line == null)
            {
                break;
            }
            if (line == "TRANS")
            {
                break;
            }
            catobj = mGORoot.transform.FindChild(line).gameObject;
            // A true result means the file ended inside a section.
            eof = LoadVisibleObj(loadReader, catobj);
            if (eof)
            {
                break;
            }
        }

        // Load Transparent object

        if (line == "TRANS")
        {
            LoadTransObj(loadReader);
        }
        loadReader.Close();

    }

    bool LoadVisibleObj(StreamReader sr, GameObject parentObj)
    {
        // Reads part names up to END, then deactivates every active rendered part under parentObj
        // whose name is not among them. Matching is by name, so every part with a listed name
        // stays. Returns true when the file ends before END.
        int i, j;
        bool eof = false, found = false;
        string line;
        List<string> savedNameList = null;

        savedNameList = new List<string>();
        while (true)
        {
            line = sr.ReadLine();
            if (line == null)
            {
                eof = true;
                break;
            }
            if (line == "END")
            {
                break;
            }
            savedNameList.Add(line);
        }

        j = savedNameList.Count;
        Transform[] trs = parentObj.GetComponentsInChildren<Transform>();

        foreach (Transform t in trs)
        {
            if (t.gameObject.renderer != null)
            {
                found = false;
                for (i = 0; i < j; i++)
                {
                    if (t.gameObject.name == savedNameList[i])
                    {
                        found = true;
                        break;
                    }
                }
                if (!found)
                {
                    t.gameObject.SetActive(false);
                }
            }
        }

        return eof;
    }

    void LoadTransObj(StreamReader sr)
    {
        // Reads names up to END or the file's end and fades every active rendered part under the
        // root whose name is listed, adding it and its current material to the faded lists.
        int i, j;
        bool found = false;
        string line;
        List<string> savedNameList = null;

        savedNameList = new List<string>();
        while (true)
        {
            line = sr.ReadLine();
            if (line == null)
            {
                break;
            }
            if (line == "END")
            {
                break;
            }
            savedNameList.Add(line);
        }

        j = savedNameList.Count;
        Transform[] trs = mGORoot.GetComponentsInChildren<Transform>();

        foreach (Transform t in trs)
        {
            if (t.gameObject.renderer != null)
            {
                found = false;
                for (i = 0; i < j; i++)
                {
                    if (t.gameObject.name == savedNameList[i])
                    {
                        found = true;
                        break;
                    }
                }
                if (found)
                {
                    TransObjArr.Add(t.gameObject);
                    TransMatArr.Add(t.gameObject.renderer.material);
                    t.gameObject.renderer.material = Transparency;
                }
            }
        }
    }

    void SaveVisibleObj(StreamWriter wr, GameObject parentObj)
    {
        // GetComponentsInChildren without includeInactive skips inactive objects, so only shown
        // rendered parts are listed; LoadVisibleObj later hides every part not listed.
        Transform[] trs = parentObj.GetComponentsInChildren<Transform>();

        foreach (Transform t in trs)
        {
            if (t.gameObject.renderer != null)
            {
                wr.WriteLine(t.gameObject.name);
            }
        }
        wr.WriteLine("END");
    }

    void SaveTransparentObj(StreamWriter wr)
    {
        // With no faded parts the TRANS section is left out, and LoadData then finds no TRANS
        // line.
        int i, cnt;

        cnt = TransObjArr.Count;
        if (cnt == 0)
        {
            return;
        }
        wr.WriteLine("TRANS");
        for (i = 0; i < cnt; i++)
        {
            wr.WriteLine(TransObjArr[i].name);
        }
        wr.WriteLine("END");

    }


    // Information option
    void ShowInfo()
    {
        // Opens the info page. In English DisplayInfo fills the text now; in other languages the
        // page shows what TranslateName set at the last selection.
        mShowBox = true;
        mInfoMode = 0;
        if (mLang == 0)
        {
            DisplayInfo();
        }
    }

    void SearchFunc(string word)
    {
        // Case-insensitive substring search over the searchinfo lists, in the order skeletal,
        // muscle, circulatory, digestive, nervous, respiratory, then the urogenital list of the
        // current gender. Typing arte matches each name containing arte in any case, tagged with
        // its list's code.
        int i, j;
        string curStr;

        string tword = word.ToLower();

        // Both lists are rebuilt from empty on each call, which keeps them paired by index.
        searchResults.Clear();
        searchType.Clear();

        j = searchinfo.bonenames.Length;


        for (i = 0; i < j; i++)
        {
            curStr = searchinfo.bonenames[i].ToLower();
            if (curStr.Contains(tword))
            {
                searchResults.Add(searchinfo.bonenames[i]);
                searchType.Add("S.");
            }
        }

        j = searchinfo.musclenames.Length;

        for (i = 0; i < j; i++)
        {
            curStr = searchinfo.musclenames[i].ToLower();
            if (curStr.Contains(tword))
            {
                searchResults.Add(searchinfo.musclenames[i]);
                searchType.Add("M.");
            }
        }

        j = searchinfo.circunames.Length;

        for (i = 0; i < j; i++)
        {
            curStr = searchinfo.circunames[i].ToLower();
            if (curStr.Contains(tword))
            {
                searchResults.Add(searchinfo.circunames[i]);
                searchType.Add("C.");
            }
        }

        j = searchinfo.digestnames.Length;

        for (i = 0; i < j; i++)
        {
            curStr = searchinfo.digestnames[i].ToLower();
            if (curStr.Contains(tword))
            {
                searchResults.Add(searchinfo.digestnames[i]);
                searchType.Add("D.");
            }
        }

        j = searchinfo.nervnames.Length;

        for (i = 0; i < j; i++)
        {
            curStr = searchinfo.nervnames[i].ToLower();
            if (curStr.Contains(tword))
            {
                searchResults.Add(searchinfo.nervnames[i]);
                searchType.Add("N.");
            }
        }

        j = searchinfo.respnames.Length;

        for (i = 0; i < j; i++)
        {
            curStr = searchinfo.respnames[i].ToLower();
            if (curStr.Contains(tword))
            {
                searchResults.Add(searchinfo.respnames[i]);
                searchType.Add("R.");
            }
        }

        if (mGender)
        {
            j = searchinfo.murognames.Length;

            for (i = 0; i < j; i++)
            {
                curStr = searchinfo.murognames[i].ToLower();
                if (curStr.Contains(tword))
                {
                    searchResults.Add(searchinfo.murognames[i]);
                    searchType.Add("U.");
                }
            }
        }
        else
        {

            j = searchinfo.furognames.Length;

            for (i = 0; i < j; i++)
            {
                curStr = searchinfo.furognames[i].ToLower();
                if (curStr.Contains(tword))
                {
                    searchResults.Add(searchinfo.furognames[i]);
                    searchType.Add("U.");
                }
            }
        }
    }

    void SelectByName(string name, string category)
    {
        // Selects a search result. If its system is off, the system's flag is set and a staged
        // load starts, and the search page's loading block selects once it ends; skeletal parts
        // and parts of systems already on are selected at once.
        bool isLoaded = true;

        if (category == "M.")
        {
            if (!mMuscleSystemLoad)
            {
                mMuscleSystemLoad = true;
                mLoadIndex = 0;
                mMaxIndex = musclefilenames.Length;
                whichSystem = 1;
                isLoaded = false;
            }
        }
        else if (category == "C.")
        {
            if (!mCirSystemLoad)
            {
                mCirSystemLoad = true;
                mLoadIndex = 0;
                mMaxIndex = circufilenames.Length;
                whichSystem = 2;
                isLoaded = false;
            }
        }
        else if (category == "D.")
        {
            if (!mDigSystemLoad)
            {
                mDigSystemLoad = true;
                mLoadIndex = 0;
                mMaxIndex = digestfilenames.Length;
                whichSystem = 3;
                isLoaded = false;
            }
        }
        else if (category == "N.")
        {
            if (!mNevSystemLoad)
            {
                mNevSystemLoad = true;
                mLoadIndex = 0;
                mMaxIndex = nervousfilenames.Length;
                whichSystem = 4;
                isLoaded = false;
            }
        }
        else if (category == "R.")
        {
            if (!mResSystemLoad)
            {
                mResSystemLoad = true;
                mLoadIndex = 0;
                mMaxIndex = respfilenames.Length;
                whichSystem = 6;
                isLoaded = false;
            }
        }
        else if (category == "U.")
        {
            if (!mUroSystemLoad)
            {
                mUroSystemLoad = true;
                mLoadIndex = 0;
                if (mGender)
                {
                    mMaxIndex = urompfilenames.Length;
                }
                else
                {
                    mMaxIndex = urofpfilenames.Length;
                }
                whichSystem = 7;
                isLoaded = false;
            }
        }
        else if (category != "S.")
        {
            // A tag other than the seven known ones cancels any staged load and clears
            // whichSystem.
            mLoadIndex = -1;
            whichSystem = -1;
        }

        if (isLoaded)
        {
            SetSearchObject(name, category);
        }
    }

    void SetSearchObject(string name, string category)
    {
        // Shows the part found by exact name in the tag's group and makes it the selection: the
        // group is reactivated, the previous selection is restored, the part is highlighted, every
        // other rendered part in the model is faded and the camera is centred on it.
        int i, j, cnt;
        GameObject catobj = null, foundobj = null;

        if (category == "S.")
        {
            catobj = mGORoot.transform.FindChild("Skeletal").transform.gameObject;
        }
        else if (category == "M.")
        {
            catobj = mGORoot.transform.FindChild("Muscular").transform.gameObject;
        }
        else if (category == "C.")
        {
            catobj = mGORoot.transform.FindChild("Circulatory").transform.gameObject;
        }
        else if (category == "D.")
        {
            catobj = mGORoot.transform.FindChild("Digestive").transform.gameObject;
        }
        else if (category == "N.")
        {
            catobj = mGORoot.transform.FindChild("Nervous").transform.gameObject;
        }
        else if (category == "R.")
        {
            catobj = mGORoot.transform.FindChild("Respiratory").transform.gameObject;
        }
        else if (category == "U.")
        {
            catobj = mGORoot.transform.FindChild("Urogenital").transform.gameObject;
        }
        else
        {
            catobj = mGORoot.transform.FindChild("Circulatory").transform.gameObject;
        }

        if (catobj == null)
        {
            return;
        }

        // GetComponentsInChildren skips inactive objects, so the group is reactivated first or a
        // hidden part could not be found.
        MySetActiveRecursively(catobj, true);

        Transform[] trs = catobj.GetComponentsInChildren<Transform>();

        foreach (Transform t in trs)
        {
            if (t.gameObject.name == name)
            {
                foundobj = t.gameObject;
                break;
            }
        }

        if (foundobj != null)
        {
            if (mSelectedObject != null)
            {
                mSelectedObject.renderer.materials = oldMats;
            }
            cnt = 0;
            if (mSelectedObjectArray != null)
            {
                foreach (GameObject gobj in mSelectedObjectArray)
                {
                    gobj.renderer.material = MatArray[cnt];
                    cnt++;
                }

                mSelectedObjectArray = null;
            }

            mSelectedObject = foundobj;

            // Two separate reads of materials: mats is overwritten with the highlight while
            // oldMats keeps the originals for deselecting.
            Material[] mats = mSelectedObject.renderer.materials;
            oldMats = mSelectedObject.renderer.materials;
            for (i = 0; i < mats.Length; i++)
            {
                mats[i] = HighlightedMat;
            }
            mSelectedObject.renderer.materials = mats;

            // Every other active rendered part is faded to isolate the selection; a part already
            // in the faded list is matched by name and skipped, so no entry is added twice.
            trs = mGORoot.GetComponentsInChildren<Transform>();

            foreach (Transform t in trs)
            {
                if (t.gameObject.renderer != null)
                {
                    int j2 = TransObjArr.Count;
                    bool difflayer = true;
                    for (j = 0; j < j2; j++)
                    {
                        if (t.name == TransObjArr[j].name)
                        {
                            difflayer = false;
                            break;
                        }
                    }

                    if (mSelectedObject.name == t.name)
                    {
                        difflayer = false;
                    }

                    if (difflayer)
                    {
                        TransObjArr.Add(t.gameObject);
                        TransMatArr.Add(t.gameObject.renderer.material);
                        t.renderer.material = Transparency;
                    }
                }
            }

            // The view is reset before SetCamera is given the centre of the part's bounds.
            mTransform.ResetAll();
            Vector3 centre = mSelectedObject.renderer.bounds.center;
            mTransform.SetCamera(centre);


            mObjName = mSelectedObject.name;
            mShowName = true;

            GameObject upObj;
            // The part must have a parent and a grandparent, since both names are read for the
            // breadcrumbs.
            upObj = mSelectedObject.transform.parent.gameObject;
            mObjUpName1 = upObj.name;
            mShowUpName1 = true;

            GameObject upObj2;
            upObj2 = upObj.transform.parent.gameObject;
            mObjUpName2 = upObj2.name;
            mShowUpName2 = true;
        }
    }

    bool SetSystemQuiz(string systemName)
    {
        // Takes down every optional system that is on, setting whichSystem before each unload,
        // then starts a staged load for the chosen quiz system. Returns true only when a load was
        // started, so Skeletal, which is always present, returns false and the caller starts the
        // quiz at once.
        bool loading = false;
        if (mMuscleSystemLoad)
        {
            whichSystem = 1;
            UnLoadMuscleObjects();
            mMuscleSystemLoad = false;
        }
        if (mCirSystemLoad)
        {
            whichSystem = 2;
            ClearTransObj("Circulatory");
            UnLoadObjects();
            mCirSystemLoad = false;
        }
        if (mDigSystemLoad)
        {
            whichSystem = 3;
            ClearTransObj("Digestive");
            UnLoadObjects();
            mDigSystemLoad = false;
        }
        if (mNevSystemLoad)
        {
            whichSystem = 4;
            ClearTransObj("Nervous");
            UnLoadObjects();
            mNevSystemLoad = false;
        }
        if (mResSystemLoad)
        {
            whichSystem = 6;
            ClearTransObj("Respiratory");
            UnLoadObjects();
            mResSystemLoad = false;
        }
        if (mUroSystemLoad)
        {
            whichSystem = 7;
            ClearTransObj("Urogenital");
            UnLoadObjects();
            mUroSystemLoad = false;
        }


        if (systemName == "Skeletal")
        {
            loading = false;
        }
        else if (systemName == "Muscular")
        {
            mMuscleSystemLoad = true;
            mLoadIndex = 0;
            mMaxIndex = musclefilenames.Length;
            whichSystem = 1;
            loading = true;
        }
        else if (systemName == "Circulatory")
        {
            mCirSystemLoad = true;
            mLoadIndex = 0;
            mMaxIndex = circufilenames.Length;
            whichSystem = 2;
            loading = true;
        }
        else if (systemName == "Nervous")
        {
            mNevSystemLoad = true;
            mLoadIndex = 0;
            mMaxIndex = nervousfilenames.Length;
            whichSystem = 4;
            loading = true;
        }
        return loading;
    }

    void StartQuiz(string systemName)
    {
        // Builds the quiz for QuizRegionID of the given system: resets the model, keeps only the
        // rendered parts under the region's listed groups, hides the parts on the region's hide
        // list, fits the camera to what is left and resets the quiz counters. Region data are
        // comma-separated name lists, with NONE meaning no hide or name list.
        string tstrarray;

        string[] tNameList = null;
        string[] tHideList = null;

        GameObject catobj = null, skelobj = null;
        int i, j, cnt;
        bool found = false;
        List<string> restNameList = null;

        restNameList = new List<string>();

        // ResetObject also resets the view, so the screen projection below measures the region
        // from the default camera.
        ResetObject();

        // Load selected var
        if (systemName == "Skeletal")
        {
            tstrarray = quizinfo.skeletalData[QuizRegionID];
            tNameList = tstrarray.Split(new char[] { ',' });
            tstrarray = quizinfo.skeletalHideObj[QuizRegionID];
            if (tstrarray != "NONE")
            {
                tHideList = tstrarray.Split(new char[] { ',' });
            }
            tstrarray = quizinfo.skeletalNameList[QuizRegionID];
            if (tstrarray != "NONE")
            {
                QuizNames = tstrarray.Split(new char[] { ',' });
            }
        }

        if (systemName == "Muscular")
        {
            tstrarray = quizinfo.muscularData[QuizRegionID];
            tNameList = tstrarray.Split(new char[] { ',' });
            tstrarray = quizinfo.muscularHideObj[QuizRegionID];
            if (tstrarray != "NONE")
            {
                tHideList = tstrarray.Split(new char[] { ',' });
            }
            tstrarray = quizinfo.muscularNameList[QuizRegionID];
            if (tstrarray != "NONE")
            {
                QuizNames = tstrarray.Split(new char[] { ',' });
            }
        }
        if (systemName == "Circulatory")
        {
            tstrarray = quizinfo.CirculatoryData[QuizRegionID];
            tNameList = tstrarray.Split(new char[] { ',' });
            tstrarray = quizinfo.CirculatoryHideObj[QuizRegionID];
            if (tstrarray != "NONE")
            {
                tHideList = tstrarray.Split(new char[] { ',' });
            }
            skelobj = mGORoot.transform.FindChild("Skeletal").gameObject;
            tstrarray = quizinfo.CirculatoryData[QuizRegionID];
            // Only the heart region hides the skeleton in circulatory quizzes; nervous quizzes
            // always hide it.
            if (tstrarray == "heart")
            {
                ClearTransObj("Skeletal");
                skelobj.SetActive(false);
            }
            tstrarray = quizinfo.CirculatoryNameList[QuizRegionID];
            if (tstrarray != "NONE")
            {
                QuizNames = tstrarray.Split(new char[] { ',' });
            }
        }
        if (systemName == "Nervous")
        {
            tstrarray = quizinfo.NervousData[QuizRegionID];
            tNameList = tstrarray.Split(new char[] { ',' });
            tstrarray = quizinfo.NervousHideObj[QuizRegionID];
            if (tstrarray != "NONE")
            {
                tHideList = tstrarray.Split(new char[] { ',' });
            }
            skelobj = mGORoot.transform.FindChild("Skeletal").gameObject;  // Necessary to hide the skeletal system
            ClearTransObj("Skeletal");
            skelobj.SetActive(false);
            tstrarray = quizinfo.NervousNameList[QuizRegionID];
            if (tstrarray != "NONE")
            {
                QuizNames = tstrarray.Split(new char[] { ',' });
            }
        }

        // Get childern list of object

        catobj = mGORoot.transform.FindChild(systemName).gameObject;

        Transform[] trs = catobj.GetComponentsInChildren<Transform>();
        foreach (Transform t in trs)
        {
            // Groups are told from parts by the renderer: an object without one is a group, and a
            // listed group contributes all the rendered parts beneath it.
            if (t.gameObject.renderer == null)  // parent object
            {
                j = tNameList.Length;
                found = false;
                for (i = 0; i < j; i++)
                {
                    if (t.gameObject.name == tNameList[i])
                    {
                        found = true;
                        break;
                    }
                }

                if (found)      // Save children name
                {
                    Transform[] trs2 = t.gameObject.GetComponentsInChildren<Transform>();
                    foreach (Transform t2 in trs2)
                    {
                        if (t2.gameObject.renderer != null)
                        {
                            restNameList.Add(t2.gameObject.name);
                        }
                    }
                }
            }
        }

        // Hide other object
        j = restNameList.Count;
        // Every rendered part of the system that is not under a listed group is deactivated.
        foreach (Transform t in trs)
        {
            if (t.gameObject.renderer != null)
            {
                found = false;
                for (i = 0; i < j; i++)
                {
                    if (t.gameObject.name == restNameList[i])
                    {
                        found = true;
                        break;
                    }
                }
                if (!found)     // Hide the object
                {
                    t.gameObject.SetActive(false);  // hide object
                }
            }
        }
        if (tHideList != null)
        {
            j = tHideList.Length;
            trs = catobj.GetComponentsInChildren<Transform>();
            foreach (Transform t in trs)
            {
                if (t.gameObject.renderer != null)
                {
                    found = false;
                    for (i = 0; i < j; i++)
                    {
                        if (t.gameObject.name == tHideList[i])
                        {
                            found = true;
                            break;
                        }
                    }
                    if (found)      // Hide the object
                    {
                        t.gameObject.SetActive(false);   // hide object
                    }
                }
            }

            // The hide list also runs over the skeleton's parts when a skeleton reference was
            // taken for this system.
            if (skelobj != null)
            {
                trs = skelobj.GetComponentsInChildren<Transform>();
                foreach (Transform t in trs)
                {
                    if (t.gameObject.renderer != null)
                    {
                        found = false;
                        for (i = 0; i < j; i++)
                        {
                            if (t.gameObject.name == tHideList[i])
                            {
                                found = true;
                                break;
                            }
                        }
                        if (found)      // Hide the object
                        {
                            t.gameObject.SetActive(false);   // hide object
                        }
                    }
                }
            }
        }
        // Position camera 

        cnt = 0;
        trs = catobj.GetComponentsInChildren<Transform>();
        // Bounds of the parts still active: the first part's centre seeds it and each later part's
        // bounds are added.
        Bounds regionBounds = new Bounds(Vector3.zero, Vector3.zero);

        foreach (Transform t in trs)
        {
            if (t.gameObject.renderer != null)
            {
                if (cnt == 0)
                {
                    regionBounds = new Bounds(t.gameObject.renderer.bounds.center, Vector3.zero);
                }
                else
                {
                    regionBounds.Encapsulate(t.gameObject.renderer.bounds);
                }
                cnt++;
            }
        }
        // The bounds' corners are projected to the screen at z 0, and the fit factor is the
        // smaller of screen width over projected width and screen height over projected height,
        // each divided by 1.2. Example: a region 400 by 300 pixels on a 1200 by 900 screen gives 3
        // / 1.2 = 2.5 both ways, so the camera goes to z = -5 / 2.5 = -2.
        Vector3 bMin = Camera.main.WorldToScreenPoint(new Vector3(regionBounds.min.x, regionBounds.min.y, 0));
        Vector3 bMax = Camera.main.WorldToScreenPoint(new Vector3(regionBounds.max.x, regionBounds.max.y, 0));
        float wHeight = Mathf.Abs(bMax.y - bMin.y);
        float wWidth = Mathf.Abs(bMax.x - bMin.x);
        float defaultscale = Screen.width / wWidth;
        defaultscale /= 1.2f;

        float scale = Screen.height / wHeight;
        scale /= 1.2f;
        float distance = Mathf.Min(defaultscale, scale);
        Vector3 nextpos = regionBounds.center;
        nextpos.z = -5.0f / distance;

        mTransform.ResetAll();
        mTransform.SetQuizCamera(nextpos);
        mShowBox = false;
        QuizMode = true;
        QuizStep = true;
        mShowName = true;
        mShowUpName1 = false;
        mShowUpName2 = false;
        // QuizNames must be set by now; its length is the number of questions.
        QuizNum = QuizNames.Length;
        QuizCount = 0;
        if (mLang == 0)
        {
            mObjName = QuizNames[QuizCount];
        }
        else
        {
            mObjName = TranslateQuizName(QuizNames[QuizCount]);
        }
        ResultString = ("Quiz " + (QuizCount + 1) + "/" + (QuizNum));
        QuizResultBox = false;
        QuizBoxInfo = false;
        QuizResult = -1;
        QuizCorrCount = 0;
    }

    int CheckQuizResult()
    {


        // Scores the current question by comparing the asked name with the selected part's name
        // stripped of its side suffix, both in lower case. A right answer is counted and returns
        // 1; a wrong one or no selection paints the chosen part red, highlights every rendered
        // part whose stripped name matches, keeps their materials in MatArray and returns 0.
        int i;
        string originalString, compareString;

        string str = QuizNames[QuizCount].ToLower();

        // Example: asked Femur with Femur L selected, getRealString gives Femur, both lower-case
        // to femur, and the answer is right.
        if (mSelectedObject != null)
        {
            originalString = mSelectedObject.name;
            compareString = getRealString(originalString).ToLower();
        }
        else
        {
            compareString = "NONE";
        }
        if (str != compareString || mSelectedObject == null)
        {

            if (mSelectedObject != null)
            {
                mSelectedObject.renderer.material = RedMat;
            }

            // Two passes: the first counts the matches to size the arrays, the second fills them
            // and paints the highlight.
            Transform[] trs = mGORoot.GetComponentsInChildren<Transform>();
            i = 0;
            foreach (Transform t in trs)
            {

                if (t.gameObject.renderer != null)
                {
                    originalString = t.gameObject.name;
                    compareString = getRealString(originalString).ToLower();
                    if (str == compareString)
                    {
                        i++;
                    }
                }
            }
            MatArray = new Material[i];
            mSelectedObjectArray = new GameObject[i];
            i = 0;
            foreach (Transform t in trs)
            {
                if (t.gameObject.renderer != null)
                {
                    originalString = t.gameObject.name;
                    compareString = getRealString(originalString).ToLower();
                    if (str == compareString)
                    {
                        mSelectedObjectArray[i] = t.gameObject;
                        MatArray[i] = t.gameObject.renderer.material;
                        t.gameObject.renderer.material = HighlightedMat;
                        i++;
                    }
                }
            }
            return 0;
        }
        else
        {
            QuizCorrCount++;
            return 1;
        }

    }

    void ClearQuizObjects()
    {
        // Restores the single selection from oldMats and the group from MatArray, then clears
        // both, so the next question starts without highlights.
        if (mSelectedObject != null)
        {
            mSelectedObject.renderer.materials = oldMats;
            mSelectedObject = null;
        }
        int cnt = 0;
        if (mSelectedObjectArray != null)
        {
            foreach (GameObject gobj in mSelectedObjectArray)
            {
                gobj.renderer.material = MatArray[cnt];
                cnt++;
            }

            mSelectedObjectArray = null;
        }
    }

    string getRealString(string testName)
    {
        // Strips a side suffix: a name ending in uppercase L or R loses its last two characters,
        // one ending in a space loses that space. Femur R becomes Femur and Aorta stays Aorta. The
        // name must be non-empty, since its last character is read.
        char ch;
        string outputString = string.Empty;

        ch = testName[testName.Length - 1];
        if (ch == 'L' || ch == 'R')
        {
            outputString = testName.Substring(0, testName.Length - 2);
        }
        else if (ch == ' ')
        {

            outputString = testName.Substring(0, testName.Length - 1);
        }
        else
        {
            outputString = testName;
        }



        return outputString;
    }

    void DisplayInfo()
    {
        // Fills the info page for the selection in English. It walks up from the part, or from the
        // first member of a selected group, to the first ancestor named after a system to pick a
        // table, then looks up mObjName there; the first match sets the title and text.
        char lastchar;
        string compareName;
        int i, cnt;
        string smallname = mObjName.ToLower();
        string[] llist;
        int curSystem, found;

        GameObject foundobj = null;
        scrollPosition = Vector2.zero;

        if (mSelectedObject != null)
        {
            foundobj = mSelectedObject;
        }
        if (mSelectedObjectArray != null)
        {
            // A selected group takes precedence, and its first member decides the system.
            foundobj = mSelectedObjectArray[0];
        }
        if (foundobj == null)
        {
            mdetail = "information is not available!";
            return;
        }

        curSystem = -1;
        GameObject preobj = null, curobj;
        preobj = foundobj;
        // Ancestor walk: it stops at the root or at the first system group, and curSystem stays -1
        // when none is found, which ends in the not available text.
        while (true)
        {
            if (preobj.transform.parent == null)
            {
                break;
            }

            curobj = preobj.transform.parent.gameObject;

            if (curobj.name == "Skeletal")
            {
                curSystem = 0;
                break;
            }
            else if (curobj.name == "Muscular")
            {
                curSystem = 1;
                break;
            }
            else if (curobj.name == "Circulatory")
            {
                curSystem = 2;
                break;
            }
            else if (curobj.name == "Digestive")
            {
                curSystem = 3;
                break;
            }
            else if (curobj.name == "Nervous")
            {
                curSystem = 4;
                break;
            }
            else if (curobj.name == "Respiratory")
            {
                curSystem = 6;
                break;
            }
            else if (curobj.name == "Urogenital")
            {
                curSystem = 7;
                break;
            }
            else if (curobj.name == "ear")
            {
                curSystem = 8;
                break;
            }
            preobj = curobj;
        }

        // If skeletal system is loaded
        if (curSystem == 0)
        {
            // Bones: exact match on the name without its side suffix, then the first bone name
            // contained in the full lower-case name.
            found = -1;
            llist = boneinfo.names;
            cnt = llist.Length;

            compareName = getRealString(mObjName).ToLower();


            for (i = 0; i < cnt; i++)
            {
                string curname = llist[i].ToLower();
                if (compareName == curname)
                {
                    found = i;
                    break;
                }
            }

            if (found >= 0)
            {
                mBoxTitle = llist[found];
                mdetail = boneinfo.details[found];
                return;
            }

            for (i = 0; i < cnt; i++)
            {
                string curname = llist[i].ToLower();
                if (smallname.Contains(curname))
                {
                    found = i;
                    break;
                }
            }

            if (found >= 0)
            {
                mBoxTitle = llist[found];
                mdetail = boneinfo.details[found];
                return;
            }
        }

        // Search from muscle lists
        if (curSystem == 1)
        {
            // Muscles use only the exact match on the stripped name.
            found = -1;
            llist = muscleinfo.names;
            cnt = llist.Length;

            compareName = getRealString(mObjName).ToLower();

            for (i = 0; i < cnt; i++)
            {
                string curname = llist[i].ToLower();
                if (compareName == curname)
                {
                    found = i;
                    break;
                }
            }

            if (found >= 0)
            {
                mBoxTitle = llist[found];
                mdetail = muscleinfo.details[found];
                return;
            }

        }

        // Search from Organ lists - circ, nervous, whatever, organs

        if (curSystem > 1)
        {
            // Organs, used for every id above 1 including the ear: exact match on the full
            // lower-case name, then on the name trimmed of its side suffix, then containment.
            found = -1;
            llist = organinfo.names;
            cnt = llist.Length;

            // Exactly match
            for (i = 0; i < cnt; i++)
            {
                string curname = llist[i].ToLower();
                if (smallname == curname)
                {
                    found = i;
                    break;
                }
            }

            if (found >= 0)
            {
                mBoxTitle = llist[found];
                mdetail = organinfo.details[found];
                return;
            }

            // Search without l, r, or space

            cnt = llist.Length;

            // The name is already lower case here, so a trailing l or r with the character before
            // it is cut: kidney l becomes kidney. The whole-name match above runs first, so a
            // listed name that merely ends in l or r is found before any trimming.
            lastchar = smallname[smallname.Length - 1];
            if (lastchar == 'l' || lastchar == 'r')
            {
                compareName = smallname.Substring(0, smallname.Length - 2);
            }
            else if (lastchar == ' ')
            {

                compareName = smallname.Substring(0, smallname.Length - 1);
            }
            else
            {
                compareName = smallname;
            }

            for (i = 0; i < cnt; i++)
            {
                string curname = llist[i].ToLower();
                if (compareName == curname)
                {
                    found = i;
                    break;
                }
            }

            if (found >= 0)
            {
                mBoxTitle = llist[found];
                mdetail = organinfo.details[found];
                return;
            }

            // Contains
            for (i = 0; i < cnt; i++)
            {
                string curname = llist[i].ToLower();
                if (smallname.Contains(curname))
                {
                    found = i;
                    break;
                }
            }

            if (found >= 0)
            {
                mBoxTitle = llist[found];
                mdetail = organinfo.details[found];
                return;
            }
        }


        // Nothing matched: the title shows the lower-case name.
        mBoxTitle = smallname;
        mdetail = "information is not available!";
    }

    void SelectUpObjTwo()
    {
        // Replaces the single selection with every active rendered part under its grandparent:
        // each member's material is kept in MatArray, then it is painted TransSelectMat if faded
        // and HighlightedMat otherwise. The name and parent buttons are hidden while the
        // grandparent button stays.
        mShowName = false;

        mShowUpName1 = false;
        if (mSelectedObject == null)
        {
            return;
        }
        mSelectedObject.renderer.materials = oldMats;


        int i;
        GameObject upObj;
        upObj = mSelectedObject.transform.parent.parent.gameObject;
        Transform[] trs = upObj.GetComponentsInChildren<Transform>();
        int cnt = 0;
        foreach (Transform t in trs)
        {
            if (t.gameObject.renderer != null)
            {
                cnt++;
            }
        }

        MatArray = new Material[cnt];
        mSelectedObjectArray = new GameObject[cnt];

        cnt = 0;

        foreach (Transform t in trs)
        {
            if (t.gameObject.renderer != null)
            {
                mSelectedObjectArray[cnt] = t.gameObject;
                MatArray[cnt] = t.gameObject.renderer.material;
                int j = TransObjArr.Count;

                bool faded = false;

                for (i = 0; i < j; i++)
                {
                    if (t.gameObject.name == TransObjArr[i].name)
                    {
                        faded = true;
                        break;
                    }
                }
                if (faded)
                {
                    t.gameObject.renderer.material = TransSelectMat;
                }
                else
                {

                    t.gameObject.renderer.material = HighlightedMat;
                }
                cnt++;
            }
        }

        // Clearing the single selection makes show, fade and hide act on the group.
        mSelectedObject = null;
    }

    void SelectUpObjOne()
    {
        // Same as SelectUpObjTwo for the parent's parts. Both ancestor buttons stay, but with no
        // single selection left, pressing one only hides buttons.
        mShowName = false;
        if (mSelectedObject == null)
        {
            return;
        }
        mSelectedObject.renderer.materials = oldMats;

        int i;
        GameObject upObj;
        upObj = mSelectedObject.transform.parent.gameObject;
        Transform[] trs = upObj.GetComponentsInChildren<Transform>();
        int cnt = 0;
        foreach (Transform t in trs)
        {
            if (t.gameObject.renderer != null)
            {
                cnt++;
            }
        }

        MatArray = new Material[cnt];
        mSelectedObjectArray = new GameObject[cnt];

        cnt = 0;

        foreach (Transform t in trs)
        {
            if (t.gameObject.renderer != null)
            {
                mSelectedObjectArray[cnt] = t.gameObject;
                MatArray[cnt] = t.gameObject.renderer.material;
                int j = TransObjArr.Count;

                bool faded = false;

                for (i = 0; i < j; i++)
                {
                    if (t.gameObject.name == TransObjArr[i].name)
                    {
                        faded = true;
                        break;
                    }
                }
                if (faded)
                {
                    t.gameObject.renderer.material = TransSelectMat;
                }
                else
                {

                    t.gameObject.renderer.material = HighlightedMat;
                }
                cnt++;
            }
        }

        mSelectedObject = null;

    }

    void HideObject()
    {
        // Deactivates the selection; inactive parts drop out of later GetComponentsInChildren
        // scans and saved visible lists until ResetObject or SetSearchObject reactivates them.
        if (mSelectedObject != null)
        {
            mSelectedObject.SetActive(false);
        }

        if (mSelectedObjectArray != null)
        {
            foreach (GameObject gobj in mSelectedObjectArray)
            {
                gobj.SetActive(false);
            }
        }
    }

    void ShowObject()
    {
        // Reactivates the selection and makes faded members solid again: a faded part leaves the
        // faded lists, and its pre-fade material moves into oldMats or MatArray, so deselecting
        // restores the solid original instead of the transparent one.
        int i, j;
        int transIndex = 0, cnt = 0;
        if (mSelectedObject != null)
        {
            mSelectedObject.SetActive(true);
            mSelectedObject.renderer.material = HighlightedMat;

            j = TransObjArr.Count;
            bool faded = false;
            for (i = 0; i < j; i++)
            {
                if (mSelectedObject.name == TransObjArr[i].name)
                {
                    faded = true;
                    transIndex = i;
                    break;
                }
            }

            if (faded)
            {
                Material[] mats = mSelectedObject.renderer.materials;
                for (i = 0; i < mats.Length; i++)
                {
                    mats[i] = HighlightedMat;
                    // Every slot gets the one material kept for the part in the faded list.
                    oldMats[i] = TransMatArr[transIndex];
                }
                mSelectedObject.renderer.materials = mats;

                TransObjArr.RemoveAt(transIndex);
                TransMatArr.RemoveAt(transIndex);
            }
        }

        if (mSelectedObjectArray != null)
        {
            cnt = 0;
            foreach (GameObject gobj in mSelectedObjectArray)
            {

                gobj.SetActive(true);
                // Find the correct material
                j = TransObjArr.Count;
                bool faded = false;
                for (i = 0; i < j; i++)
                {
                    if (gobj.name == TransObjArr[i].name)
                    {
                        faded = true;
                        transIndex = i;
                        break;
                    }
                }

                if (faded)
                {
                    gobj.renderer.material = HighlightedMat;
                    MatArray[cnt] = TransMatArr[transIndex];
                    TransObjArr.RemoveAt(transIndex);
                    TransMatArr.RemoveAt(transIndex);
                }

                cnt++;
            }
        }
    }

    void FadeObject()
    {
        // Fades the selection. A part not yet in the faded list is added with its original
        // material, from the first slot of oldMats or from its MatArray entry; it shows
        // TransSelectMat while selected, and its restore material becomes Transparency so it stays
        // faded after deselecting. Fading again adds nothing, since a listed name is skipped.
        int i, j;
        int cnt = 0;

        if (mSelectedObject != null)
        {
            mSelectedObject.SetActive(true);
            j = TransObjArr.Count;
            bool notFaded = true;
            for (i = 0; i < j; i++)
            {
                if (mSelectedObject.name == TransObjArr[i].name)
                {
                    notFaded = false;
                    break;
                }
            }
            if (notFaded)
            {
                TransObjArr.Add(mSelectedObject);
                TransMatArr.Add(oldMats[0]);
            }

            Material[] mats = mSelectedObject.renderer.materials;
            for (i = 0; i < mats.Length; i++)
            {
                mats[i] = TransSelectMat;
                oldMats[i] = Transparency;
            }
            mSelectedObject.renderer.materials = mats;
        }


        if (mSelectedObjectArray != null)
        {
            cnt = 0;
            foreach (GameObject gobj in mSelectedObjectArray)
            {
                gobj.SetActive(true);
                j = TransObjArr.Count;
                bool notFaded = true;
                for (i = 0; i < j; i++)
                {
                    if (gobj.name == TransObjArr[i].name)
                    {
                        notFaded = false;
                        break;
                    }
                }
                if (notFaded)
                {
                    TransObjArr.Add(gobj);
                    TransMatArr.Add(MatArray[cnt]);
                }
                gobj.renderer.material = TransSelectMat;
                MatArray[cnt] = Transparency;

                cnt++;
            }

        }
    }

    public void ResetObject()
    {
        // Undoes all per-part state and reactivates the model. Selection and group materials go
        // back first and faded materials after, so a part that was both selected and faded ends
        // with its pre-fade material rather than Transparency.
        int cnt;
        int i;
        if (mSelectedObject != null)
        {
            mSelectedObject.renderer.materials = oldMats;
        }

        if (mSelectedObjectArray != null)
        {
            cnt = 0;
            foreach (GameObject gobj in mSelectedObjectArray)
            {

                gobj.renderer.material = MatArray[cnt];
                cnt++;
            }
        }

        // Faded parts get their stored materials back before both lists are cleared.
        cnt = TransObjArr.Count;

        for (i = 0; i < cnt; i++)
        {
            TransObjArr[i].renderer.material = TransMatArr[i];
        }
        mSelectedObject = null;
        mSelectedObjectArray = null;


        TransObjArr.Clear();
        TransMatArr.Clear();

        // Show all
        GameObject allSystem = mGORoot.transform.FindChild("Skeletal").gameObject;
        // The skeleton and every loaded system are reactivated down to their deepest parts.
        allSystem.SetActiveRecursively(true);

        // muscular
        if (mMuscleSystemLoad)
        {
            allSystem = mGORoot.transform.FindChild("Muscular").gameObject;
            MySetActiveRecursively(allSystem, true);
        }

        // Circulatory
        if (mCirSystemLoad)
        {
            allSystem = mGORoot.transform.FindChild("Circulatory").gameObject;
            MySetActiveRecursively(allSystem, true);
        }
        // Digestive
        if (mDigSystemLoad)
        {
            allSystem = mGORoot.transform.FindChild("Digestive").gameObject;
            MySetActiveRecursively(allSystem, true);
        }
        // Nervous
        if (mNevSystemLoad)
        {
            allSystem = mGORoot.transform.FindChild("Nervous").gameObject;
            MySetActiveRecursively(allSystem, true);
        }
        // Respiratory
        if (mResSystemLoad)
        {
            allSystem = mGORoot.transform.FindChild("Respiratory").gameObject;
            MySetActiveRecursively(allSystem, true);
        }
        // Urogenital
        if (mUroSystemLoad)
        {
            allSystem = mGORoot.transform.FindChild("Urogenital").gameObject;
            MySetActiveRecursively(allSystem, true);
        }

        // If the ear object is shown, its parts are reactivated and the skeleton is hidden again,
        // so ear views keep the skeleton out.
        GameObject earObj = mGORoot.transform.FindChild("ear").gameObject;
        if (earObj.activeSelf)
        {
            earObj.SetActiveRecursively(true);
            GameObject skelobj = mGORoot.transform.FindChild("Skeletal").gameObject;  // Necessary to hide the skeletal system
            skelobj.SetActive(false);
        }
        mTransform.ResetAll();
    }

    //-------------------------------- 
    // Sets the game object’s visibility, as well as the visibility of all children. 
    //-------------------------------- 
    public static void MySetActiveRecursively(GameObject rootObject, bool active)
    {

        // The object is set before its children; the Transform enumerator lists direct children
        // only, and the recursion reaches deeper levels.
        rootObject.SetActive(active);

        foreach (Transform child in rootObject.transform)
        {

            MySetActiveRecursively(child.gameObject, active);
        }
    }


    public void ClearTransObj(string sysname)
    {
        // Drops from the faded lists every part with an ancestor named sysname, keeping the two
        // lists paired; materials are not touched. It runs before a system's parts are destroyed,
        // so the lists hold no destroyed objects.
        int i, cnt;
        List<GameObject> curList = null;
        GameObject temgobj, curObj;
        List<Material> curList2 = null;
        bool found = false;

        curList = new List<GameObject>();
        curList2 = new List<Material>();

        cnt = TransObjArr.Count;

        for (i = 0; i < cnt; i++)
        {

            temgobj = TransObjArr[i];
            found = false;
            // Walks up to the root; found turns true at the first ancestor with the system's name.
            while (true)
            {
                if (temgobj.transform.parent == null)
                {
                    break;
                }
                curObj = temgobj.transform.parent.gameObject;
                if (curObj.name == sysname)
                {
                    found = true;
                    break;
                }
                temgobj = curObj;
            }

            if (!found)
            {
                curList.Add(TransObjArr[i]);
                curList2.Add(TransMatArr[i]);
            }
        }

        // The kept entries are copied back in their old order, preserving the pairing by index.
        TransObjArr.Clear();
        TransMatArr.Clear();
        cnt = curList.Count;
        for (i = 0; i < cnt; i++)
        {
            TransObjArr.Add(curList[i]);
            TransMatArr.Add(curList2[i]);
        }

        curList.Clear();
        curList2.Clear();
    }

    // Raycast function to select object

    void SelectObjectByMousePos()
    {

        // Raycast of up to 1000 units from the mouse position; a hit goes through the
        // SelectedObject setter and its position is logged.
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        RaycastHit hit;
        if (Physics.Raycast(ray, out hit, 1000))
        {
            GameObject gobj = hit.collider.gameObject;
            SelectedObject = gobj;
            Debug.Log(gobj.transform.position.ToString());
        }
    }

    void SelectObjectByTouchPos()
    {

        // Only parts with colliders can be hit. The touch point is tried first, then points 2
        // pixels to the left, right, below and above, and the first hit wins; a miss on all five
        // leaves the selection as it is.
        Ray ray = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
        RaycastHit hit;
        if (Physics.Raycast(ray, out hit, 1000))
        {
            SelectedObject = hit.collider.gameObject;
            return;
        }

        Vector2 pos = Input.GetTouch(0).position;
        Vector2 pos2;

        // Try to select left of the touch position

        pos2.x = pos.x - 2.0f;
        pos2.y = pos.y;

        ray = Camera.main.ScreenPointToRay(pos2);

        if (Physics.Raycast(ray, out hit, 1000))
        {
            SelectedObject = hit.collider.gameObject;
            return;
        }

        // Try to select right 
        pos2.x = pos.x + 2.0f;
        pos2.y = pos.y;

        ray = Camera.main.ScreenPointToRay(pos2);

        if (Physics.Raycast(ray, out hit, 1000))
        {
            SelectedObject = hit.collider.gameObject;
            return;
        }

        // Try to select below the touch position
        pos2.x = pos.x;
        pos2.y = pos.y - 2.0f;

        ray = Camera.main.ScreenPointToRay(pos2);

        if (Physics.Raycast(ray, out hit, 1000))
        {
            SelectedObject = hit.collider.gameObject;
            return;
        }

        // Try to select upside the touch position
        pos2.x = pos.x;
        pos2.y = pos.y + 2.0f;

        ray = Camera.main.ScreenPointToRay(pos2);

        if (Physics.Raycast(ray, out hit, 1000))
        {
            SelectedObject = hit.collider.gameObject;
            return;
        }

    }

    // Muscular system loading functions

    void LoadMuscleObjects()
    {
        // One staged muscle step: it acts only on multiples of 10 and makes part mLoadIndex / 10.
        // At mMaxIndex * 10 no part is left, so mMuscleLoaded is set.
        if ((mLoadIndex % 10) != 0)
        {
            return;
        }
        GameObject curobj;
        int sysindex = mLoadIndex / 10;

        if (sysindex >= mMaxIndex)
        {
            mMuscleLoaded = true;
            return;
        }

        if (mMuscleLoaded)
        {
            return;
        }

        // The part is made from its Resources prefab and given the same 180-degree turn as the
        // root got in Start.
        curobj = (GameObject)Instantiate(Resources.Load(musclefilenames[sysindex]));
        curobj.transform.eulerAngles = new Vector3(0.0f, 180.0f, 0.0f);
        curobj.name = musclegroupnames[sysindex];
        // The root goes back to its Start rotation before parenting; assigning a parent keeps the
        // world pose, so every part gets the same pose relative to the root whatever the user
        // rotated.
        mGORoot.transform.rotation = originalRotation;
        // Parts are added under Muscular in file order, which EnableMuscleObject relies on when it
        // takes child number sysindex.
        curobj.transform.parent = mGORoot.transform.FindChild("Muscular").transform;
    }

    void EnableMuscleObject()
    {
        // Reactivates the kept muscle part for this step; its index among Muscular's children
        // equals its file index.
        if ((mLoadIndex % 10) != 0)
        {
            return;
        }

        int sysindex = mLoadIndex / 10;
        if (sysindex >= mMaxIndex)
        {
            return;
        }

        GameObject parentObj;
        parentObj = mGORoot.transform.FindChild("Muscular").gameObject;
        Transform curobj = parentObj.transform.GetChild(sysindex);
        MySetActiveRecursively(curobj.gameObject, true);
    }

    public void UnLoadMuscleObjects()
    {
        // Only the direct children are deactivated and kept for EnableMuscleObject.
        GameObject parentObj;
        parentObj = mGORoot.transform.FindChild("Muscular").gameObject;

        foreach (Transform child in parentObj.transform)
        {
            child.gameObject.SetActive(false);
        }
    }

    // For Other system besides of muscular

    void LoadObjects()
    {
        // One staged step for systems other than muscular: on each multiple of 10 it makes part
        // mLoadIndex / 10 from the list for whichSystem, names it, turns it like the root and
        // parents it under that system's group.
        if ((mLoadIndex % 10) != 0)
        {
            return;
        }

        GameObject curobj;
        int sysindex = mLoadIndex / 10;
        if (sysindex >= mMaxIndex)
        {
            return;
        }

        if (whichSystem == 2)
        {
            curobj = (GameObject)Instantiate(Resources.Load(circufilenames[sysindex]));
            curobj.name = circugroupnames[sysindex];
        }
        else if (whichSystem == 3)
        {
            curobj = (GameObject)Instantiate(Resources.Load(digestfilenames[sysindex]));
            curobj.name = digestgroupnames[sysindex];
        }
        else if (whichSystem == 4)
        {
            curobj = (GameObject)Instantiate(Resources.Load(nervousfilenames[sysindex]));
            curobj.name = nervousgroupnames[sysindex];
        }
        else if (whichSystem == 6)
        {
            curobj = (GameObject)Instantiate(Resources.Load(respfilenames[sysindex]));
            curobj.name = respgroupnames[sysindex];
        }
        else if (whichSystem == 7)
        {
            // Urogenital takes the male or female list from mGender; the settings page restarts
            // the load whenever gender changes while urogenital is on.
            if (mGender)
            {
                curobj = (GameObject)Instantiate(Resources.Load(urompfilenames[sysindex]));
                curobj.name = urompgroupnames[sysindex];
            }
            else
            {
                curobj = (GameObject)Instantiate(Resources.Load(urofpfilenames[sysindex]));
                curobj.name = urofpgroupnames[sysindex];
            }
        }
        else
        {
            curobj = (GameObject)Instantiate(Resources.Load(circufilenames[sysindex]));
            curobj.name = circugroupnames[sysindex];
        }


        // As with muscles, the root goes back to its Start rotation before parenting so the part's
        // pose relative to the root is the same each time.
        curobj.transform.eulerAngles = new Vector3(0.0f, 180.0f, 0.0f);
        mGORoot.transform.rotation = originalRotation;

        if (whichSystem == 2)
        {
            curobj.transform.parent = mGORoot.transform.FindChild("Circulatory").transform;

        }
        else if (whichSystem == 3)
        {
            curobj.transform.parent = mGORoot.transform.FindChild("Digestive").transform;

        }
        else if (whichSystem == 4)
        {
            curobj.transform.parent = mGORoot.transform.FindChild("Nervous").transform;

        }
        else if (whichSystem == 6)
        {
            curobj.transform.parent = mGORoot.transform.FindChild("Respiratory").transform;
        }
        else if (whichSystem == 7)
        {
            curobj.transform.parent = mGORoot.transform.FindChild("Urogenital").transform;
        }
        else
        {
            curobj.transform.parent = mGORoot.transform.FindChild("Circulatory").transform;
        }
    }

    public void UnLoadObjects()
    {

        // Destroys every part under whichSystem's group, then asks Unity to free assets no longer
        // referenced. Destroy takes effect after the current frame's update, so the parts remain
        // children until then.
        GameObject parentObj;
        if (whichSystem == 2)
        {
            parentObj = mGORoot.transform.FindChild("Circulatory").gameObject;
        }
        else if (whichSystem == 3)
        {
            parentObj = mGORoot.transform.FindChild("Digestive").gameObject;
        }
        else if (whichSystem == 4)
        {
            parentObj = mGORoot.transform.FindChild("Nervous").gameObject;
        }
        else if (whichSystem == 6)
        {
            parentObj = mGORoot.transform.FindChild("Respiratory").gameObject;
        }
        else if (whichSystem == 7)
        {
            parentObj = mGORoot.transform.FindChild("Urogenital").gameObject;
        }
        else
        {
            parentObj = mGORoot.transform.FindChild("Circulatory").gameObject;
        }

        foreach (Transform child in parentObj.transform)
        {
            Destroy(child.gameObject);
        }

        Resources.UnloadUnusedAssets();
    }

    public GameObject SelectedObject
    {
        get
        {
            return mSelectedObject;
        }
        set
        {
            // Selecting a part updates the name and breadcrumbs and refreshes the English info
            // page if open, then handles materials. Choosing the part already selected deselects
            // and restores it; otherwise the previous part and any group are restored, the new
            // part's originals go to oldMats, and it is highlighted, or painted TransSelectMat
            // when faded. The value must be non-null, since its name and parents are read first.
            GameObject beforegobj;
            beforegobj = mSelectedObject;
            mSelectedObject = value;
            // In a quiz the name button keeps showing the asked name, and the breadcrumb texts
            // change but stay hidden.
            if (!QuizMode)
            {
                if (mLang == 0)
                {
                    mObjName = mSelectedObject.name;
                }
                else
                {
                    // In other languages TranslateName also fills the info title and text.
                    mObjName = TranslateName();
                }
            }

            if (mShowBox)
            {
                if (mInfoMode == 0)
                {
                    if (mLang == 0)
                    {
                        DisplayInfo();
                    }
                }
            }

            if (!QuizMode)
            {
                mShowName = true;
            }

            GameObject upObj;
            upObj = mSelectedObject.transform.parent.gameObject;
            mObjUpName1 = upObj.name;
            if (!QuizMode)
            {
                mShowUpName1 = true;
            }

            GameObject upObj2 = upObj.transform.parent.gameObject;
            mObjUpName2 = upObj2.name;
            if (!QuizMode)
            {
                mShowUpName2 = true;
            }


            // Selecting the same part again toggles it off.
            if (beforegobj == mSelectedObject)
            {
                mSelectedObject.renderer.materials = oldMats;
                mSelectedObject = null;
                return;
            }

            if (beforegobj != null)
            {
                // oldMats still belongs to the previous part at this point, so it is written back
                // before being overwritten.
                beforegobj.renderer.materials = oldMats;
            }

            int cnt = 0;
            if (mSelectedObjectArray != null)
            {
                foreach (GameObject gobj in mSelectedObjectArray)
                {
                    gobj.renderer.material = MatArray[cnt];
                    cnt++;
                }

                mSelectedObjectArray = null;
            }

            if (mSelectedObject != null)
            {
                int j = 0, i;

                Material[] mats = mSelectedObject.renderer.materials;
                oldMats = mSelectedObject.renderer.materials;

                // Check if click on visible objects

                if (Input.GetKey(KeyCode.LeftControl))
                {
                    // Holding Left Control hides the clicked part instead; it still becomes the
                    // selection, with its materials unchanged.
                    mSelectedObject.SetActive(false);
                }
                else
                {
                    int j2 = TransObjArr.Count;
                    bool faded = false;
                    for (j = 0; j < j2; j++)
                    {
                        if (mSelectedObject.name == TransObjArr[j].name)
                        {
                            faded = true;
                            break;
                        }
                    }

                    if (faded)
                    {

                        for (i = 0; i < mats.Length; i++)
                        {
                            mats[i] = TransSelectMat;
                        }
                    }
                    else
                    {

                        for (i = 0; i < mats.Length; i++)
                        {
                            mats[i] = HighlightedMat;
                        }
                    }

                }

                mSelectedObject.renderer.materials = mats;
            }
        }
    }

    private string TranslateName()
    {
        // Asks mTranslate for the selected part's title and text in mLang; the title is also the
        // displayed name, and the scroll goes back to the top for the new text.
        scrollPosition = Vector2.zero;

        string[] tstr = mTranslate.TranslateName(mSelectedObject, mLang);

        mBoxTitle = tstr[0];
        mdetail = tstr[1];
        return mBoxTitle;
    }

    private string TranslateQuizName(string testName)
    {
        // Translated name for the current quiz question, looked up with QuizSystemID; it is also
        // put in the window title.
        scrollPosition = Vector2.zero;

        mBoxTitle = mTranslate.TranslateQuizName(testName, QuizSystemID, mLang);
        return mBoxTitle;
    }

    private string CheckSoundName()
    {
        // Finds the lower-case clip name for the selection with the same ancestor walk and tables
        // as DisplayInfo, storing the system id in mCurSysID for OnGUI's folder choice. Returns
        // None when nothing is selected or no table entry matches.
        string soundName = "None";
        string compareName;
        int i, cnt;
        string smallname;
        string[] llist;

        if (mSelectedObject == null)
        {
            return soundName;
        }

        smallname = mSelectedObject.name;


        GameObject foundobj = mSelectedObject;

        mCurSysID = -1;
        GameObject preobj = null, curobj;
        preobj = foundobj;
        while (true)
        {
            if (preobj.transform.parent == null)
            {
                break;
            }

            curobj = preobj.transform.parent.gameObject;

            if (curobj.name == "Skeletal")
            {
                mCurSysID = 0;
                break;
            }
            else if (curobj.name == "Muscular")
            {
                mCurSysID = 1;
                break;
            }
            else if (curobj.name == "Circulatory")
            {
                mCurSysID = 2;
                break;
            }
            else if (curobj.name == "Digestive")
            {
                mCurSysID = 3;
                break;
            }
            else if (curobj.name == "Nervous")
            {
                mCurSysID = 4;
                break;
            }
            else if (curobj.name == "Respiratory")
            {
                mCurSysID = 6;
                break;
            }
            else if (curobj.name == "Urogenital")
            {
                mCurSysID = 7;
                break;
            }
            else if (curobj.name == "ear")
            {
                mCurSysID = 8;
                break;
            }
            preobj = curobj;
        }


        // If skeletal system is loaded
        if (mCurSysID == 0)
        {
            int found;
            llist = boneinfo.names;
            found = -1;
            cnt = llist.Length;

            compareName = getRealString(smallname).ToLower();

            for (i = 0; i < cnt; i++)
            {
                string curname = llist[i].ToLower();
                if (compareName == curname)
                {
                    found = i;
                    break;
                }
            }

            // An exact match returns the stripped name, while a containment match returns the
            // table's own name in lower case.
            if (found >= 0)
            {
                soundName = compareName;
                return soundName;
            }

            for (i = 0; i < cnt; i++)
            {
                string curname = llist[i].ToLower();
                if (smallname.ToLower().Contains(curname))
                {
                    found = i;
                    break;
                }
            }

            if (found >= 0)
            {
                soundName = llist[found].ToLower();
                return soundName;
            }
        }

        // Search from muscle lists
        else if (mCurSysID == 1)
        {
            int found;
            llist = muscleinfo.names;
            found = -1;
            cnt = llist.Length;

            compareName = getRealString(smallname).ToLower();

            for (i = 0; i < cnt; i++)
            {
                string curname = llist[i].ToLower();
                if (compareName == curname)
                {
                    found = i;
                    break;
                }
            }

            if (found >= 0)
            {
                soundName = compareName;
                return soundName;
            }
        }

        // Search from Organ lists - circ, nervous, whatever, organs

        else if (mCurSysID > 1)
        {
            int found;
            llist = organinfo.names;
            found = -1;
            cnt = llist.Length;

            // For organs the stripped name is returned even on a whole-name match; for Heart both
            // are heart.
            compareName = getRealString(smallname).ToLower();

            // Exactly match
            for (i = 0; i < cnt; i++)
            {
                string curname = llist[i].ToLower();
                if (smallname.ToLower() == curname)
                {
                    found = i;
                    break;
                }
            }

            if (found >= 0)
            {
                soundName = compareName;
                return soundName;
            }

            // Search without l, r, or space

            for (i = 0; i < cnt; i++)
            {
                string curname = llist[i].ToLower();
                if (compareName == curname)
                {
                    found = i;
                    break;
                }
            }

            if (found >= 0)
            {
                soundName = compareName;
                return soundName;
            }

            // Contains
            for (i = 0; i < cnt; i++)
            {
                string curname = llist[i].ToLower();
                if (smallname.ToLower().Contains(curname))
                {
                    found = i;
                    break;
                }
            }

            if (found >= 0)
            {
                soundName = llist[found].ToLower();
                return soundName;
            }

        }

        else
        {


            return soundName;
        }

        return soundName;
    }
}
