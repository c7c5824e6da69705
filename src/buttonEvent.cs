/*
 * Handles the exit panel's buttons: yes quits through AdManagero, and no hides the panel and plays
 * the button sound.
 */
using System.Collections; using System.Collections.Generic; using UnityEngine;
using UnityEngine.SceneManagement;
public class buttonEvent : MonoBehaviour
{
    public GameObject exitpanel;
    void Start ()
	{
		
	}
	
	
	void Update ()
	{
		
	}

    public void yesFun2()
    {
        AdManagero.instance.GameQuit();
    }
    public void noFun2()
    {
        exitpanel.SetActive(false);
        SoundManager.instance.ButtonAudioSource.Play();
    }
}
