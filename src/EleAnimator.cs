/*
 * Plays the elephant's legacy Animation clips and runs its attack loop. Run, Walk and Idle
 * cross-fade a clip only while isDead is false. Attack faces the player, plays the sound,
 * cross-fades the tusk attack, then schedules ShowBloodScreen after 1 second and itself after 2,
 * so it repeats until Death cancels both. Death also stops the marker, navigation and agent, and
 * records the kill with GuiManager and GameManager.
 */
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

public class EleAnimator : MonoBehaviour
{
    //GRAB SINGLETON OBEJECT
	private static EleAnimator Instance;
	/// <summary>
	/// Returns whichever EleAnimator ran Awake last, since each Awake overwrites the shared field.
	/// </summary>
	public static EleAnimator instance {
		get {
			return Instance;
		}
	}
 	private void Awake()
	{
	    Instance = this;
	}

    Animation ElephantAnim;

    //VARIABLES
    bool onceFlag = false;
    public bool isDead = false;

    
    void Start () {
        // The movement and attack methods use this reference, so they depend on Start having run
        // first.
        ElephantAnim = GetComponent<Animation>();

        onceFlag = true;
	}

    public void Run()
    {
        if(isDead == false)
        ElephantAnim.CrossFade("amble");
    }
    public void Walk()
    {
        if(isDead == false)
        ElephantAnim.CrossFade("walk");
    }
    public void Idle()
    {
        if(isDead == false)
        ElephantAnim.CrossFade("idleLookAround");
    }

    //ANIMATION EVENT
    public void Attack()
    {
        if(isDead == false)
        {
             ////PREVENT THE BUG OF PLAYING ATTACK FROM BEHIND GRASS
            gameObject.GetComponent<NavigationScript>().LookAtPlayer();
            
            gameObject.GetComponent<AudioSource>().Play();
            
            ElephantAnim.CrossFade("TuskComboAttack");
        
            Invoke("ShowBloodScreen",1f);
            Invoke("Attack",2f);
        }
    }
    //BLOOD EFFECT DURING ATTACK
    void ShowBloodScreen()
    {
        //SHOW BLOOD
        GuiManager.instance.bloodImage.SetActive(false);
        // Turning it off first makes it switch on again even when it is still showing from the
        // previous hit.
        GuiManager.instance.bloodImage.SetActive(true);

        //SHOW SCARS
        GuiManager.instance.ShowScarOnHit();

        //REDUCE PLAYER HEALTH BY 1
        PlayerHealth.instance.ReduceHealth();
        
        //HANDHELD VIBRATION ON HIT
        Handheld.Vibrate();
    }

    //ANIMATION EVENT
    public void Death()
    {
        Debug.Log("Death Anim Called");
        isDead = true;
        GetComponent<MapMarker>().isActive = false;
        GetComponent<NavigationScript>().enabled = false;


        ElephantAnim.CrossFade("death");
        GetComponent<NavMeshAgent>().speed = 0;

        // Without these, pending invokes would keep hurting the player after the death clip
        // starts.
        CancelInvoke("Attack");
        CancelInvoke("ShowBloodScreen");
        
        onceFlag = false;

        GuiManager.instance.monstersKilled ++;
        GuiManager.instance.SaveScore();
        GuiManager.instance.level6Kills.text = string.Empty + GuiManager.instance.monstersKilled;
        GameManager.instance.waves();
        
       
    }



}
