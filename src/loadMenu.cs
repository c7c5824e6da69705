/*
 * Shows this scene for three seconds, then loads the scene at build index 1 from a coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class loadMenu : MonoBehaviour {
	// Use this for initialization
	void Start () {
        // The coroutine is started by its name string, so it must match the method name exactly.
        StartCoroutine("LoadMenuAfterDelay");
    }
    IEnumerator LoadMenuAfterDelay()
    {
        yield return new WaitForSeconds(3f);
        SceneManager.LoadScene(1);
    }
}
