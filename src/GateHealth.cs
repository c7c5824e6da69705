/*
 * Wears the gate down while enemies stay in its trigger and ends the game when it breaks. The
 * siren's Animator stays off from Start until the first hit, which also starts its sound if
 * silent. Once health is no longer above zero, the game-over panel shows and the score is saved,
 * only once. The gate then falls, the particles appear after 3 seconds, and OnGameOver runs after
 * 7.
 */
using UnityEngine;
using UnityEngine.UI;

public class GateHealth : MonoBehaviour {

	//SINGLETON
	private static GateHealth Instance;
	public static GateHealth instance {
		get {
			return Instance;
		}
	}
 	private void Awake()
	{
	    Instance = this;
	}

	public float gateHealthValue;
	public Rigidbody gateObj;
	public GameObject[] explosionParticles;

	public GameObject syrenWarning;

	public bool isGameOver = false;
	// Use this for initialization
	void Start () {
		syrenWarning.gameObject.GetComponent<Animator>().enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnTriggerStay(Collider coli){
		if(coli.gameObject.tag == "Enemy"){
			if (gateHealthValue > 0) {
				// Runs every physics step for each enemy collider inside, so one enemy drains 10
				// health in about 100 steps.
				gateHealthValue -= 0.1f;

				syrenWarning.gameObject.GetComponent<Animator>().enabled = true;

				if(!syrenWarning.gameObject.GetComponent<AudioSource>().isPlaying){
					syrenWarning.gameObject.GetComponent<AudioSource>().Play();
				}


			} else if (!isGameOver) {
				GuiManager.instance.SetUiPanels(GuiManager.GameOverPanel);

				isGameOver = true;
				GuiManager.instance.SaveScore();

				//NOW RELEASE THE GATE
				gateObj.GetComponent<BoxCollider>().isTrigger = false;
				gateObj.useGravity = true;
				gateObj.isKinematic = false;

				Invoke("ExplodeParticles",3f);
				Invoke("GameOver",7f);
			}
		}
	}


	void PlaySyren(){
		syrenWarning.gameObject.GetComponent<AudioSource>().Play();
	}

	void ExplodeParticles(){
		for (int i = 0; i < explosionParticles.Length; i++) {
			explosionParticles[i].SetActive (true);
		}
	}

	void GameOver(){
		GuiManager.instance.OnGameOver();
	}


}
