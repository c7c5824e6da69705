/*
 * Counter is static, so the points outlive scene loads and instances. Both methods refresh
 * UIScript.Instance, which must have woken first.
 */
using UnityEngine;

/// <summary>
/// The points counter that UIScript shows.
/// </summary>
public class ManageScript : MonoBehaviour
{
    public static ManageScript Instance { get; private set; }
    public static int Counter;

    void Awake()
    {
        Instance = this;
    }

    public void IncrementCounter()
    {
        Counter++;
        UIScript.Instance.UpdatePointsText();
    }

    public void RestartGame()
    {
        Counter = 0;
        UIScript.Instance.UpdatePointsText();
    }
}
