/*
 * Plays a crocodile enemy's animations and, while alive, runs a bite loop that damages the player
 * about once a second; Death stops that loop, halts navigation and records the kill.
 */
using UnityEngine;

public class Croc_Animator : MonoBehaviour
{

	Animation CrocAnim;
	bool onceFlag;
	public bool isDead;

	/// <summary>
	/// Each Awake overwrites this, so with several crocodiles only the last one awakened is
	/// reachable.
	/// </summary>
	private static Croc_Animator Instance;

	public static Croc_Animator instance
	{
		get
		{
			return Instance;
		}



	}
	void Awake()
	{

		Instance = this;
	}
	void Start()
	{
		CrocAnim=GetComponent<Animation>();
		onceFlag=true;
		Walk();
	}
	
	public void Run()
	{
		if(!isDead){
			CrocAnim.CrossFade("run");
		}
	}
	public void Walk()
	{
		if(!isDead){
			CrocAnim.CrossFade("walk");
		}
	}
	public void Idle()
	{
		if(!isDead){
			CrocAnim.CrossFade("swim");
		}
	}
	public void Attack()
	{
		if(!isDead){
			Debug.Log("Attacked "+gameObject.name);
			
			gameObject.GetComponent<NavigationScript>().LookAtPlayer();
			gameObject.GetComponent<AudioSource>().Play();
			CrocAnim.CrossFade("biteHigh");
			Invoke("ShowBloodScreen",1f);
			// Re-invokes itself each second until Death cancels it or isDead is set.
			Invoke("Attack",1f);
		}
	}
	void ShowBloodScreen()
	{
		// Turning the image off first restarts it even while it is still active.
		GuiManager.instance.bloodImage.SetActive(false);
		GuiManager.instance.bloodImage.SetActive(true);
		GuiManager.instance.ShowScarOnHit();
		PlayerHealth.instance.ReduceHealth();
		Handheld.Vibrate();
	}
	public void Death()
	{
		Debug.Log("Death Anim Called");
		isDead=true;
		GetComponent<MapMarker>().isActive=false;
		GetComponent<NavigationScript>().enabled=false;
		CrocAnim.CrossFade("death");
		GetComponent<UnityEngine.AI.NavMeshAgent>().speed=0;
		// Cancelling both invokes also stops damage already scheduled before death.
		CancelInvoke("Attack");
		CancelInvoke("ShowBloodScreen");
		onceFlag=false;
		GuiManager.instance.monstersKilled++;
		GuiManager.instance.SaveScore();
		GuiManager.instance.level6Kills.text=string.Empty+GuiManager.instance.monstersKilled;
		GameManager.instance.waves();



	}
}
