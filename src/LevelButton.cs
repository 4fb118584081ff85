/*
 * Shows one level button's number and lock state from PlayerPrefs, and loads the level when it is
 * selected. Start sets both unlock counts to at least 1, reads the count for the current mode
 * (timer or normal) and shows Lock when LevelNum exceeds it. SelectLevel stores LevelNum under
 * "Level" and loads "CharacterSelection" only if the level is unlocked.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelButton : MonoBehaviour
{
    public GameObject Lock;
    public Text LevelText;
    public int LevelNum;
    /// <summary>
    /// Start overwrites any inspector value, so SelectLevel compares against the count as it was
    /// read at Start.
    /// </summary>
    public int LevelsUnlocked;

    void Start()
    {
        if (PlayerPrefs.GetInt(gameEnum.TMLvlUnlocked) <= 0)
        {
            PlayerPrefs.SetInt(gameEnum.TMLvlUnlocked, 1);
        }

        if (PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) <= 0)
        {
            PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, 1);
        }

        Debug.Log(MenuPage.timerModeBool);

        if (MenuPage.timerModeBool)
        {
            LevelsUnlocked = PlayerPrefs.GetInt(gameEnum.TMLvlUnlocked) ;
        }
        else
        {
           LevelsUnlocked = PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) ;
        }
        
        if (LevelNum > LevelsUnlocked)
        {
            Lock.SetActive(true);
        }
        LevelText.text = LevelNum.ToString();
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void SelectLevel()
    {
        if (LevelNum <= LevelsUnlocked)
        {
            PlayerPrefs.SetInt("Level", LevelNum);
            Application.LoadLevel("CharacterSelection");
        }
    }
}
