using UnityEngine;

public class Health_Manager : MonoBehaviour {

	[SerializeField]
	public float HealthValue;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void ReduceHealth(float Value){
		HealthValue -= Value;
		// Zero counts as dead, and reaching it hands over to the death animation.
		if (HealthValue <= 0) {
			GetComponent<EleAnimator> ().Death ();

		}
	}
}
