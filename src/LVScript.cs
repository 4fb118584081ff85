/*
 * Drives a level-select screen built from sprite buttons and GUITexture controls. Awake sets both
 * unlocked-level counts in PlayerPrefs to at least 1, picks the group of ten levels and the theme
 * position to show, and scales the GUITextures to the screen. Start then gives every level past
 * the unlocked count the locktex sprite. In Update, a left click on an unlocked level sprite
 * stores its number under "Level" and loads "CharacterSelection". The purchase texture buys SKU
 * index 6, and the arrows shift themeSelector, which ThemeSelection turns into an x tween of
 * levelholder.
 */
using UnityEngine;

public class LVScript : MonoBehaviour
{



    public GameObject levelholder;

    public GameObject[] levels;



    public Sprite locktex;

    private float DivideX;
    private float DivideY;
    private float DivideWidth;
    private float DivideHeight;

    public float ScreenWidth;
    public float ScreenHeight;

    public GUITexture[] allTextures;
    public GUITexture unlockallthemes;
    public GUITexture right, left;

    float ydiff;
    float inity;
    bool onpress;
    bool isMoving;
    float offset;
   /// <summary>
   /// One-based index into AllLevelSets. CheckLevelSet keeps it at 3 or lower.
   /// </summary>
   public  int curLevelSet;

    public GameObject[] AllLevelSets;

    // Timer mode keeps its own unlock count, as curLevelSet and LevelButton read it.
    string unlockedKey
    {
        get { return MenuPage.timerModeBool ? gameEnum.TMLvlUnlocked : gameEnum.LevelsUnlocked; }
    }

    public void buyUnlockLevels()
    {
        GoogleIAB.purchaseProduct(InAppPurchaseManager.allSkus[6]);
    }

    /// <summary>
    /// Each inset value keeps the same fraction of the screen. With ScreenWidth 1280 and an inset x
    /// of 640, DivideX is 2, so on a 1920-wide screen x becomes 960. An inset value of 0 gives an
    /// infinite divisor and so stays 0.
    /// </summary>
    void SetUIResolution()
    {
        foreach (GUITexture curTex in allTextures)
        {
            DivideX = ScreenWidth / curTex.pixelInset.x;
            DivideY = ScreenHeight / curTex.pixelInset.y;
            DivideWidth = ScreenWidth / curTex.pixelInset.width;
            DivideHeight = ScreenHeight / curTex.pixelInset.height;

            curTex.pixelInset = new Rect(Screen.width / DivideX,
                Screen.height / DivideY,
                Screen.width / DivideWidth,
                Screen.height / DivideHeight);
        }
    }

    void Awake()
    {
        // Missing or non-positive counts are raised to 1, so the level-set math and checkbtns
        // start from at least one unlocked level.
        if (PlayerPrefs.GetInt(gameEnum.TMLvlUnlocked) <= 0)
        {
            PlayerPrefs.SetInt(gameEnum.TMLvlUnlocked, 1);
        }
        if (PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) <= 0)
        {
            PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, 1);
        }

        if (!MenuPage.timerModeBool)
        {
            // Each set holds ten levels. 15 unlocked gives (14 / 10) + 1 = 2 and 10 unlocked gives
            // 1, so the set that holds the highest unlocked level is shown.
            curLevelSet = ((PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) - 1) / 10 ) + 1;
            Debug.Log("LevelSet" + curLevelSet);
        }else
        {
            curLevelSet = ((PlayerPrefs.GetInt(gameEnum.TMLvlUnlocked) - 1) / 10) + 1;
            Debug.Log("sdfsf"+ PlayerPrefs.GetInt(gameEnum.TMLvlUnlocked) + " " + curLevelSet);
        }

        CheckLevelSet();
        if (PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) <= 0)
            PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, 1);

        // Every GUITexture under this object replaces allTextures before scaling, so an array
        // assigned in the inspector is discarded.
        allTextures = this.transform.GetComponentsInChildren<GUITexture>();
        SetUIResolution();


        // A static value outlives scene loads, so the click record is cleared each time this scene
        // starts.
        clicked_on = string.Empty;
        print(clicked_on);

        if (PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) >= 30)
        {
            MenuPage.levelshowed = 0;
        }


        if (PlayerPrefs.GetInt("Music") == 0)
        {
            Camera.main.GetComponent<AudioSource>().volume = 1;
        }
        else
        {
            Camera.main.GetComponent<AudioSource>().volume = 0;
        }


        // Each group of five unlocked levels maps to a theme position: 1–5 gives 0, 6–10 gives -1,
        // and so on up to 26–30, which gives -5. Above 30 no branch matches, and themeSelector
        // keeps its default of 0.
        if (PlayerPrefs.GetInt(unlockedKey) <= 5)
        {
            themeSelector = 0;
        }

        if (PlayerPrefs.GetInt(unlockedKey) > 5 && PlayerPrefs.GetInt(unlockedKey) <= 10)
        {
            themeSelector = -1;
        }

        if (PlayerPrefs.GetInt(unlockedKey) > 10 && PlayerPrefs.GetInt(unlockedKey) <= 15)
        {
            themeSelector = -2;
        }

        if (PlayerPrefs.GetInt(unlockedKey) > 15 && PlayerPrefs.GetInt(unlockedKey) <= 20)
        {
            themeSelector = -3;
        }

        if (PlayerPrefs.GetInt(unlockedKey) > 20 && PlayerPrefs.GetInt(unlockedKey) <= 25)
        {
            themeSelector = -4;
        }

        if (PlayerPrefs.GetInt(unlockedKey) > 25 && PlayerPrefs.GetInt(unlockedKey) <= 30)
        {
            themeSelector = -5;
        }
        ThemeSelection();
    }



    /// <summary>
    /// Steps one set forward or back. Going back stops at 1. Going forward stops at
    /// AllLevelSets.Length, and CheckLevelSet then caps the value at 3.
    /// </summary>
    public void updateCurLevelSet(bool inc)
    {
        if (inc)
        {
            if (curLevelSet < AllLevelSets.Length)
            {
                curLevelSet += 1;
                CheckLevelSet();
            }
        }else
        {
            if (curLevelSet > 1)
            {
                curLevelSet -= 1;
            }
            CheckLevelSet();
        }
    }

    void CheckLevelSet()
    {
        if(curLevelSet > 3)
        {
            curLevelSet = 3;
        }
        for(int i = 0; i < AllLevelSets.Length; i++)
        {
            AllLevelSets[i].SetActive(false);
        }
        // All sets were deactivated above, so only this one shows. It needs curLevelSet of at
        // least 1 and at least curLevelSet entries in AllLevelSets.
        AllLevelSets[curLevelSet - 1].SetActive(true);
    }

    void Start()
    {
        // The arrow debounce uses Invoke, which runs on scaled time, so timeScale must not be 0.
        Time.timeScale = 1;
        checkbtns();
    }

    void Update()
    {

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            MenuPage.menuSelector = 1;
            Application.LoadLevel("MenuPage");
        }

        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        RaycastHit hit;

        if (Input.GetMouseButtonDown(0))
        {
            for (int i = 0; i < levels.Length; i++)
            {
                if (Physics.Raycast(ray, out hit))
                {
                    if (hit.collider.gameObject == levels[i].gameObject)
                    {
                        // levels[i] is level i + 1. A level whose sprite checkbtns replaced with
                        // locktex ignores the click.
                        if (levels[i].gameObject.GetComponent<SpriteRenderer>().sprite != locktex)
                        {
                            int levelNo = i + 1;

                            PlayerPrefs.SetInt("Level", levelNo);
                            Application.LoadLevel("CharacterSelection");
                            print(i);
                        }
                    }
                }
            }

            if (unlockallthemes.GetScreenRect().Contains(Input.mousePosition))
            {
                print("clicked");
                GoogleIAB.purchaseProduct(InAppPurchaseManager.allSkus[6]);
            }


            // After either arrow is pressed, isClicked blocks both arrows for 0.5 s, until
            // ClickedTrue clears it.
            if (left.GetScreenRect().Contains(Input.mousePosition) && !isClicked)
            {
                iTween.PunchScale(left.gameObject, iTween.Hash("x", 0.05f, "y", 0.05f, "time", 0.2f));
                // Left moves toward 0 and right toward -5, the same range Awake assigns, so
                // levelholder's target x stays between 0 and -75.
                if (themeSelector < 0)
                    themeSelector += 1;
                isClicked = true;
                Invoke("ClickedTrue", 0.5f);
            }

            if (right.GetScreenRect().Contains(Input.mousePosition) && !isClicked)
            {
                iTween.PunchScale(right.gameObject, iTween.Hash("x", 0.05f, "y", 0.05f, "time", 0.2f));
                if (themeSelector > -5)
                    themeSelector -= 1;

                isClicked = true;
                Invoke("ClickedTrue", 0.5f);
            }
        }

        ThemeSelection();
    }

    void ClickedTrue()
    {
        isClicked = false;
    }

    /// <summary>
    /// Static, so the name stored by LVMouseDetector and LVMouseDetector2 survives scene loads
    /// until Awake clears it.
    /// </summary>
    public static string clicked_on = string.Empty;

    bool isClicked;
    int themeSelector;

    void ThemeSelection()
    {
        if (themeSelector <= 0 && themeSelector > -6)
        {
            // Themes sit 15 units apart on x. A themeSelector of -3 moves levelholder to x = -45
            // over 0.75 s on an easeInBack curve.
            int targetX = themeSelector * 15;

            iTween.MoveTo(levelholder, iTween.Hash("x",targetX,"time",0.75,"easetype",iTween.EaseType.easeInBack));
        }
    }


    /// <summary>
    /// Runs once from Start, after Awake has set the counts. Sprites here are only set to locktex,
    /// never back.
    /// </summary>
    void checkbtns()
    {
        print(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) + "=====");
        // The unlocked value is a count, so indices from that value upward are locked. With
        // 4 unlocked, indices 4 and above (levels 5 and up) get the lock sprite.
        for (int x = PlayerPrefs.GetInt(unlockedKey); x < levels.Length; x++)
        {
            levels[x].gameObject.GetComponent<SpriteRenderer>().sprite = locktex;
        }

    }


}
