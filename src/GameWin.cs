/*
 * Runs the results screen after a level. On Start it scales background sprites to the camera
 * width, sizes and places the GUITexture buttons from a 1366x768 layout, tweens them in, adds this
 * run's Score to TotalScore in PlayerPrefs and, in level mode, unlocks the next level. OnGUI draws
 * the total every frame, Update polls the home and more buttons, and the level-complete page
 * actions run 0.85 s after Start.
 */
using UnityEngine;

public class GameWin : MonoBehaviour {
	public GUITexture achGui;
    public GUITexture lidGui;
	public GUITexture moreGui;
	public GUITexture sharGui;
	public GUITexture homeGui2;
    public GUITexture boardGui;
	public GUITexture title;
	public SpriteRenderer[] sr;
	
	public GUISkin gskin;
	private Vector3 homeGuiPos = new Vector3(1, 0.375f, 3);
	private Vector3 moreGuiPos = new Vector3(1, 0.375f, 3);
	

	private Vector3 boardGuiPos = new Vector3(0.225f, 0.45f, 1);
	
	private GUITexture currentClickBtn;

	bool hideGui;
	Color defaultColor = new Color(0.5f,0.5f,0.5f,0.5f);
	Color clickColor = new Color(0.15f,0.15f,0.15f,0.416f);
    float buildTexPageWidth = 1366;
    float buildTexPageHeight = 768;
    /// <summary>
    /// World width on screen is orthographicSize * 2 / height * width, and each sprite is scaled
    /// evenly so its width matches it. With size 5 at 1280x720, the view is 17.78 units wide, so a
    /// 10-unit sprite gets scale 1.778. Entries after the first null are left unscaled.
    /// </summary>
    void  fitCameraWidth(){
		for(int i=0;i<sr.Length;i++){
			if(sr[i] == null){
				return;
			}
        
	    	sr[i].sprite.texture.filterMode = FilterMode.Point;
        
	    	double spriteSizeX = sr[i].sprite.bounds.size.x;
        
	    	double screenSizeY = Camera.main.orthographicSize * 2.0;
	    	double screenSizeX = screenSizeY / Screen.height * Screen.width;
        
	    	sr[i].transform.localScale = new Vector2(1,1) * (float)(screenSizeX / spriteSizeX);
        }
    }

    void Start()
    {
        fitCameraWidth();
        ControlFontSize(gskin);
        GuiTextureSizer(title,360,104);
        GuiTextureSizer(homeGui2, 132, 132);
        GuiTextureSizer(moreGui, 132, 132);
        GuiTextureSizer(boardGui, 704, 240);
        homeGui2.transform.position = homeGuiPos;
        moreGui.transform.position = moreGuiPos;
        boardGui.transform.position = boardGuiPos;
        TweenPage();
		PlayerPrefs.SetInt(gameEnum.TotalScore,PlayerPrefs.GetInt(gameEnum.TotalScore) + PlayerPrefs.GetInt("Score"));
		Invoke ("ShowAd", 0.85f);
    }
	
	void ShowAd(){
		if (gameConfigs.mee) {
			gameConfigs.mee.runActions (gameConfigs.LEVELCOMPLETE_page, 2);
		}
	}
	void TweenPage(){
		Debug.Log("LevelComplete");
		iTween.MoveTo(title.gameObject,iTween.Hash("x",0.36,"time",0.1,"delay",0.4,"easetype","spring"));
		iTween.MoveTo(homeGui2.gameObject, iTween.Hash("x", 0.3, "time", 0.1, "delay", 0.4, "easetype", "spring"));
		iTween.FadeTo(boardGui.gameObject,iTween.Hash("alpha",1,"time",0.1,"delay",0.2,"easetype","spring"));
		iTween.MoveTo(moreGui.gameObject, iTween.Hash("x", 0.6, "time", 0.1, "delay", 0.36, "easetype", "spring"));
		UnLockLevel();
	}
	
	/// <summary>
	/// Raises LevelsUnlocked by one only when the level just played is at least the highest
	/// unlocked, so finishing level 5 with 5 unlocked makes it 6, while replaying level 3 unlocks
	/// nothing.
	/// </summary>
	void UnLockLevel()
	{
		if (PlayerPrefs.GetInt("Level") >= PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) && !MenuPage.classicMode)
		{
			PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) + 1);
		}
	}
	
	void Update() {
	  ButtonEvent();
	}
	
	void OnGUI()
	{
	  if (!hideGui)
	   {
	    GUI.skin = gskin;
	    GUI.Label(new Rect(Screen.width * 0.625f, Screen.height * 0.575f, Screen.width * 0.3f, Screen.height * 0.16f), PlayerPrefs.GetInt(gameEnum.TotalScore).ToString());
	   }
	}
	
	void ControlFontSize(GUISkin skin)
	{
	  // Integer division, so a 1366-wide screen gives a font size of 34.
	  skin.label.fontSize = Screen.width/40;	
	}
	
	void ButtonEvent()
	{
		if(homeGui2.GetScreenRect().Contains(Input.mousePosition) && Input.GetMouseButtonDown(0))
		{
			// The target scene name is set before the Loading scene opens, so Loading knows where
			// to go next.
			Loading.levelName="MenuPage";
			Application.LoadLevel("Loading");
		}
		
		if(moreGui.GetScreenRect().Contains(Input.mousePosition) && Input.GetMouseButtonDown(0))
		{		
		   Application.OpenURL("market://search?q=pub:Sample Studio");
			Debug.Log("More Game");    
		}
	}
	void GuiTextureSizer(GUITexture guitextureName,float textureWidth,float textureHeight)
	{
		guitextureName.pixelInset = new Rect(0, 0, Screen.width *(textureWidth / buildTexPageWidth), Screen.height * (textureHeight / buildTexPageHeight));
	}
}
