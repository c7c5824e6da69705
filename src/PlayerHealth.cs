using UnityEngine;

public class PlayerHealth : MonoBehaviour
{
    public static PlayerHealth instance;

    public int playerHealth = 100;

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Each bite takes 1. At 0 the revive panel opens and time stops until
    /// AnimationEndedAction.ButtonReaction restores both.
    /// </summary>
    public void ReduceHealth()
    {
        playerHealth -= 1;
        if (playerHealth <= 0)
        {
            GuiManager.instance.uiPanels[15].SetActive(true);
            Time.timeScale = 0;
        }
    }
}
