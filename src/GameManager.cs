/*
 * Runs one level. Start places the player at the chosen level's spawn point and starts a countdown
 * from that level's time, and Update ends the game through GuiManager when the countdown reaches
 * zero. Other scripts call waves or wavesArena, which compare a GuiManager kill counter with the
 * NewLevelBullGenerator1 target. When the target is met they start a bigger wave and flash the
 * wave label. waves also finishes the level after a per-level number of waves by disabling the
 * generator and calling levelComplete. The level in play comes from PlayerPrefs "LevelId", which
 * reads as 0 when unset.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour {
    /// <summary>
    /// Set in Awake and read through instance; each Awake overwrites it, so it holds the last one
    /// created.
    /// </summary>
    static GameManager Instance;

    public static GameManager instance { get { return Instance; } }

    public Text timeText;
    public GameObject bullGeneratorScript;

    public int wavesNo = 0;

    public GameObject player;
    public GameObject[] playerSpawnPoint;
    public Image timeBar;
    float TotalTime;
    public float timePass = 0;
    public int[] levelTime;

    public bool once = false;

    public Text waveText;

    public int testLevelId;

    private void Awake() {
        Instance = this;
    }
    void Start () {
		// Build index 4 forces level 2 instead of the saved LevelId. Whichever index is used must
		// exist in both playerSpawnPoint and levelTime.
		if (SceneManager.GetActiveScene().buildIndex == 4) {
            testLevelId = 2;
            player.transform.position = playerSpawnPoint [testLevelId].transform.position;
			TotalTime = levelTime [testLevelId];
		} else {
			player.transform.position = playerSpawnPoint [PlayerPrefs.GetInt ("LevelId")].transform.position;
			TotalTime = levelTime [PlayerPrefs.GetInt ("LevelId")];
		}
        once = false;
		timePass = TotalTime;
        waveText.text = "第 1 波";
        // Invoke finds the method by its name string, so renaming WaveTextOff silently stops the
        // label from clearing after 2 seconds.
        Invoke("WaveTextOff",2);
    }
	
	// Update is called once per frame
	void Update () {
        if (!once)
        {
            timePass -= Time.deltaTime;
            // Only build index 2 shows the seconds left; other scenes still count down and can
            // still end the game.
            if(SceneManager.GetActiveScene().buildIndex == 2)
            {
                timeText.text = Mathf.FloorToInt(timePass).ToString();
            }
            
            if (timePass <= 0)
            {
                    GuiManager.instance.OnGameOver();
                // Setting once stops both the countdown and any repeat of OnGameOver.
                once = true;
            }
        }
	}

    public void waveTextShow()
    {
        // Shows wavesNo + 1, the wave that is starting: after the first wave is cleared, wavesNo
        // is 1 and the label reads wave 2.
        waveText.text = "第"+(wavesNo+1).ToString()+"波";
    }
    public void waves()
    {

        if (GuiManager.instance.monstersKilled >= NewLevelBullGenerator1.instance.noOfBullsInLevel[PlayerPrefs.GetInt("LevelId")])
        {
            wavesNo += 1;
            NewLevelBullGenerator1.instance.counterBull = 0;
            NewLevelBullGenerator1.instance.noOfBullsInLevel[0] = NewLevelBullGenerator1.instance.noOfBullsInLevel[0] + 2;
            NewLevelBullGenerator1.instance.GenerateOrc();
            GuiManager.instance.monstersKilled = 0;
            Invoke("waveTextShow",0.5f);
            Invoke("WaveTextOff",2);
        }
        // Level 0 completes after 2 waves, level 1 after 3, and any other level after 4.
        // levelComplete runs 0.3 s later.
        if (PlayerPrefs.GetInt("LevelId") == 0)
        {
            if (wavesNo >= 2)
            {
                bullGeneratorScript.GetComponent<NewLevelBullGenerator1>().enabled = false;

                Invoke("levelComplete",0.3f);
            }
        }

        else if (PlayerPrefs.GetInt("LevelId") == 1)
        {
            if (wavesNo >= 3)
            {
                bullGeneratorScript.GetComponent<NewLevelBullGenerator1>().enabled = false;

                Invoke("levelComplete",0.3f);
            }
        }
        else
        {
            if (wavesNo >= 4)
            {
                Invoke("levelComplete",0.3f);
                bullGeneratorScript.GetComponent<NewLevelBullGenerator1>().enabled = false;

            }
        }
    }

    public void wavesArena()
    {
        // Arena mode counts monster2 against entry 0 and has no completion branch, so its waves
        // keep growing by two.
        if (GuiManager.instance.monster2 >= NewLevelBullGenerator1.instance.noOfBullsInLevel[0])
        {
            wavesNo += 1;
            NewLevelBullGenerator1.instance.counterBull = 0;
            NewLevelBullGenerator1.instance.noOfBullsInLevel[0] = NewLevelBullGenerator1.instance.noOfBullsInLevel[0] + 2;
            NewLevelBullGenerator1.instance.GenerateOrc();
            GuiManager.instance.monster2 = 0;
            Invoke("waveTextShow",0.5f);
            Invoke("WaveTextOff",2);
        }
    }

    void levelComplete()
    {
        GuiManager.instance.OnLevelComplete();
    }
    void WaveTextOff()
    {
        waveText.text =string.Empty;
    }

    
}
