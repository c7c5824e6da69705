using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Panels, blood and scars, kill count and the end of a hunting level.
/// </summary>
public class GuiManager : MonoBehaviour
{
    public static GuiManager instance;

    public const int GameOverPanel = 10;
    const int LevelCompletePanel = 11;

    public GameObject[] uiPanels;
    public GameObject bloodImage;
    public GameObject[] scarImages;
    public Text level6Kills;
    public int monstersKilled;
    public int monster2;

    void Awake()
    {
        instance = this;
    }

    public void SetUiPanels(int index)
    {
        for (int i = 0; i < uiPanels.Length; i++)
        {
            uiPanels[i].SetActive(i == index);
        }
    }

    public void ShowScarOnHit()
    {
        scarImages[Random.Range(0, scarImages.Length)].SetActive(true);
    }

    /// <summary>
    /// Keeps the highest kill count, which UIScript submits to the maximum-kill leaderboard.
    /// </summary>
    public void SaveScore()
    {
        if (monstersKilled > PlayerPrefs.GetInt("TotalKilledbullNumber"))
        {
            PlayerPrefs.SetInt("TotalKilledbullNumber", monstersKilled);
        }
    }

    public void OnGameOver()
    {
        SetUiPanels(GameOverPanel);
        SaveScore();
        Time.timeScale = 0;
    }

    /// <summary>
    /// Records the level as done in LevelComplete, which LevelLocks reads to unlock the next levels.
    /// </summary>
    public void OnLevelComplete()
    {
        SetUiPanels(LevelCompletePanel);
        SaveScore();
        Time.timeScale = 0;
        int levelsDone = PlayerPrefs.GetInt("LevelId") + 1;
        if (levelsDone > PlayerPrefs.GetInt("LevelComplete"))
        {
            PlayerPrefs.SetInt("LevelComplete", levelsDone);
        }
    }
}
