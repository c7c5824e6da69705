/*
 * Hides one lock object for each completed level when the scene starts, and unlocks the first two
 * level achievements.
 */
using UnityEngine;

public class LevelLocks : MonoBehaviour {
    public GameObject[] levelLock;
    public int noOfLevelComplete;
    void Start () {
        noOfLevelComplete = PlayerPrefs.GetInt("LevelComplete");
        for (int i = 1; i <= noOfLevelComplete; i++)
        {
            // A LevelComplete of n hides levelLock[0] through levelLock[n-1], so the array needs
            // at least n entries.
            levelLock[i - 1].SetActive(false);
            if (i - 1 == 0)
            {
                playServiceScript.UnlockAchievement("ACHIEVEMENT_ID_LEVEL_1");
            }
            if (i - 1 == 1)
            {
                playServiceScript.UnlockAchievement("ACHIEVEMENT_ID_LEVEL_2");
            }
        }
    }
    
    // Update is called once per frame
    void Update () {
		
	}
}
