/*
 * Tracks a target's health and handles its defeat, adding to the level's "TotalSum" cash.
 * AnimController.Attack calls ReduceHealth, and reaching zero runs Death, which shows the reward
 * animation and adds 200 a second later. While the player's hit flag is set, a "Head" collision
 * knocks this body away. On objects tagged "People" it runs Death2 instead, which removes
 * navigation and adds 50.
 */
using UnityEngine;
using UnityEngine.UI;

public class CarHealth : MonoBehaviour {

	public int m_HealthOfCar;

	// Use this for initialization
	void Start () {

    }

    // Update is called once per frame
    void Update () {

	}

	//This is called on player attack fuction
	public void ReduceHealth(int Damage){
		// A dead target ignores further hits: with 100 health, two 50-point hits reach 0 and run
		// Death, and a third hit returns here.
		if (m_HealthOfCar <= 0) {
			return;
		}

		m_HealthOfCar -= Damage;

		if (m_HealthOfCar == 0 || m_HealthOfCar < 0) {
			Death ();
		}
	}

    private void OnCollisionEnter(Collision other)
    {
        if (other.collider.tag == "Head" && AnimController.instance.hit)
        {
            float explosionPower = 10;

            // Points from the head toward this object, so the push is away from the player.
            Vector3 dir = this.transform.position - other.transform.position;
            dir.Normalize();
            // VelocityChange ignores mass and adds 10 units per second along dir.
            gameObject.GetComponent<Rigidbody>().AddForce(dir * explosionPower, ForceMode.VelocityChange);
            gameObject.GetComponent<Rigidbody>().AddTorque(dir * explosionPower, ForceMode.Impulse);
        }
        
        if(other.collider.tag == "Head" && tag=="People")
        {
            Death2();
        }
    }

    void Death() {
		//Show win screen  or new enemy car
		AnimController.instance.MoneyReward ();
		transform.GetChild (0).gameObject.SetActive (true);

		//Removecomponents
		GetComponent<CarHealth>().enabled=false;

        Invoke("RewardMoneyUpdate" , 1f);
	}

    void Death2()
    {
        //Show win screen  or new enemy car
        Destroy(GetComponent<Collider>());
        AnimController.instance.MoneyReward2();
        //Removecomponents
        GetComponent<CarHealth>().enabled = false;
        GetComponent<Animator>().SetTrigger("Death");
        //Remove AI
        Destroy(GetComponent<UnityEngine.AI.NavMeshAgent>());
        Destroy(GetComponent<EnemyMover>());

        Invoke("RewardMoneyUpdate2", 1f);
    }


    public void RewardMoneyUpdate()
    {
        PlayerPrefs.SetInt("TotalSum", PlayerPrefs.GetInt("TotalSum") + 200);
        AnimController.instance.RewardAnim.SetBool("Cash", false);
    }

    public void RewardMoneyUpdate2()
    {
        PlayerPrefs.SetInt("TotalSum", PlayerPrefs.GetInt("TotalSum") + 50);
        AnimController.instance.RewardAnim.SetBool("Cash", false);
    }

}
