using UnityEngine;
using UnityEngine.SceneManagement;

public class GameLoads : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        // Waits 1.5 seconds before loading, by method name, so renaming LoadGame breaks the call
        // silently.
        Invoke("LoadGame", 1.5f);
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void LoadGame()
    {
        // The scene named Splash must be in the build settings.
        SceneManager.LoadScene("Splash");
    }
}
