using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;

public class CanvasControl : MonoBehaviour {

    public static CanvasControl Instance;

    [Header("Panels")]
    public GameObject PausePanel;
    public GameObject CompletePanel;

    public Text CashGot;

    bool Paused;

    void Start()
    {
        if (Instance == null)
        {
            // Set in Start, not Awake, so other scripts' Awake sees null here.
            Instance = GetComponent<CanvasControl>();
        }
    }

    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            PauseButtonFuntion();
        }
    }

    public void PauseButtonFuntion()
    {
        // Shared by Escape and the pause button. timeScale 0 also freezes the countdown's
        // InvokeRepeating and the attack WaitForSeconds. Once the level is complete its panel keeps
        // the game frozen, so pausing is ignored.
        if (CompletePanel.activeSelf) { return; }
        Paused = !Paused;
        if (Paused)
        {
            AdManagero.instance.FullRewardAd("126147");
            Time.timeScale = 0;
            PausePanel.SetActive(true);
        }
        else
        {
            Time.timeScale = 1;
            PausePanel.SetActive(false);
        }
    }

    public void HomeButnFun()
    {
        // timeScale persists across scene loads. Without this reset, the loaded scene would start
        // frozen.
        Time.timeScale = 1;        
        SceneManager.LoadScene(1);
    }

    public void RetryFun()
    {
        Time.timeScale = 1;
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }


    public void RateUsFun()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id="+Application.identifier);
    }



    //Call from timer script when time finishes
    public void LevelCompletedFuntion() {

        Time.timeScale = 0;
        AdManagero.instance.FullRewardAd("126149");
        CompletePanel.SetActive(true);

        CashGot.text = PlayerPrefs.GetInt("TotalSum").ToString();
        // Each call adds TotalSum again. The countdown calls this only once per level.
        PlayerPrefs.SetInt("MoneyCurrent", PlayerPrefs.GetInt("MoneyCurrent") + PlayerPrefs.GetInt("TotalSum"));
    }
}
