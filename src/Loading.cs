/*
 * Shows a loading screen while the scene named by the static levelName loads in the background.
 * Start scales the GUI textures to the screen and starts the load with activation held back. A
 * repeating timer raises shownProgress in random steps. Update writes shownProgress to t1 as a
 * percentage, and IncreaseProgress fills ProgressBar from it and lets the scene activate once it
 * reaches 1.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Loading : MonoBehaviour
{
    public static int getLevelName;
    /// <summary>
    /// Must hold the target scene's name before Start runs, because Start passes it straight to
    /// LoadLevelAsync.
    /// </summary>
    public static string levelName = string.Empty;

    private Rect wheelPosition;

    private Vector2 wheelCenter;

    public GUITexture menuBg;
    public GUITexture barBG;
    public GUITexture barFill;
    public GUIText percentage;

    private float progressStep;
    float angle = 10;
    Vector2 deltaPivot = Vector2.zero;
    public AsyncOperation AsyncOperationObj;

    public TextMesh ProgressStatus;
    private Vector3 progressBarLocalScale;
    public Image ProgressBar;

    public Text t1;

    private float diff;
    private float shownProgress;
    private float loadProgress;
    float buildTexPageWidth = 1280f;
    float buildTexPageHeight = 800f;

    void Awake()
    {
        Time.timeScale = 1;
    }


    void Start()
    {
        percentage.fontSize = Screen.width / 35;

        GuiTextureSizer(menuBg, 1280, 800);
        GuiTextureSizer(barBG, 424, 40);
        GuiTextureSizer(barFill, 88, 28);

        // The load of the next scene starts at once but is held back from activating until
        // shownProgress reaches 1.
        AsyncOperationObj = Application.LoadLevelAsync(levelName);
        AsyncOperationObj.allowSceneActivation = false;
        // Every 0.5 s, shownProgress rises by a random 0 to 0.3, so the fill takes at least about
        // 2 s. Its pace is not tied to the real load progress.
        InvokeRepeating("AdvanceProgress", 0.5f, 0.5f);
    }


    private void AdvanceProgress()
    {
        progressStep = Random.Range(0, 0.3f);
        shownProgress += progressStep;
        if (shownProgress >= 1)
        {
            shownProgress = 1;
        }
    }

    void Update()
    {
        if (AsyncOperationObj != null)
        {
            loadProgress = AsyncOperationObj.progress;

            progressBarLocalScale.x = (AsyncOperationObj.progress * 1.15f);
            progressBarLocalScale.x = Mathf.Clamp(progressBarLocalScale.x, 0.0f, 1.0f);
            // The percentage is truncated, not rounded, so 0.478 shows as "47%".
            t1.text = ((int)(shownProgress * 100)).ToString() + "%";
        }

        IncreaseProgress();


    }


    void IncreaseProgress()
    {
        if (shownProgress >= 1)
        {
            shownProgress = 1;
        }

        // The switch waits for the displayed bar, not for the load. Unity still activates the
        // scene only after its own load has finished.
        if (shownProgress >= 1)
        {
            AsyncOperationObj.allowSceneActivation = true;
        }
        ProgressBar.GetComponent<Image>().fillAmount = shownProgress;

    }

    /// <summary>
    /// Sizes a texture as a share of the 1280 by 800 layout, with its inset origin at 0, 0. The 424
    /// by 40 bar becomes 636 by 60 on a 1920 by 1200 screen.
    /// </summary>
    void GuiTextureSizer(GUITexture guitextureName, float textureWidth, float textureHeight)
    {
        guitextureName.pixelInset = new Rect(0f, 0f, Screen.width * (textureWidth / buildTexPageWidth), Screen.height * (textureHeight / buildTexPageHeight));
    }
}
