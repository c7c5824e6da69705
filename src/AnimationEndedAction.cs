/*
 * Animation-event and button handlers that either end the game through GuiManager or revive the
 * player by setting health to 100, hiding panel 15 and resuming time.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
public class AnimationEndedAction : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start, so it stays null for any caller that runs before this object's first
    /// frame.
    /// </summary>
    public static AnimationEndedAction instance;
    // Start is called before the first frame update
    void Start()
    {
        instance = this;
    }

    // Update is called once per frame
    void Update()
    {           
    }
    
    public void AnimationEnded()
    {
        GuiManager.instance.OnGameOver();
    }
    public void ContinueButtonClick()
    {
        
    }
    public void ButtonReaction()
    {        
        PlayerHealth.instance.playerHealth = 100;
        GuiManager.instance.uiPanels[15].SetActive(false);
        // Setting timeScale back to 1 undoes a pause, so gameplay resumes after the revive.
        Time.timeScale = 1;
    }
    public void ShowRewardedVideo()
    {
        
    }
    public void AfterEffectofAd()
    {
        ButtonReaction();
    } 
}
