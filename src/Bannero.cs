/*
 * Requests a banner ad through AdManagero when the object starts.
 */
using System.Collections; using System.Collections.Generic; using UnityEngine;
using UnityEngine.SceneManagement;

public class Bannero : MonoBehaviour
{
	void Start ()
	{
        AdManagero.CallBanner();
    }
	
	
	void Update ()
	{
		
	}
}
