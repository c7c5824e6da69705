/*
 * Drives a character's legacy Animation clips and audio from movementValue, runs a 60-second level
 * countdown and damages the enemy car inside its trigger. Start clears the level's "TotalSum" cash
 * and starts TICKTICK once a second; at zero it asks CanvasControl to complete the level. Update
 * chooses Walk, Run or Idle each frame. Idle only picks a new random clip while playOnce is set.
 * Attack deals 50 damage through CarHealth and raises hit for 1.5 seconds, which CarHealth reads
 * on collision.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;

public class AnimController : MonoBehaviour {

    /// <summary>
    /// Written in every Awake, so with several instances the last one to wake is returned.
    /// </summary>
    static AnimController Instance;
  
    public GameObject ObjectToAttack;
    public AudioSource Sound;
    public AudioClip runclip;
    public AudioClip Attackclip;

    public Text Min;
    public Text Sec;
    public Text TotalCash;

    int timer = 60;
    /// <summary>
    /// True from a landed attack until invokeIdle clears it 1.5 seconds later.
    /// </summary>
    public bool hit;

    public Animator RewardAnim;

    public float movementValue;

    //This stores a reference about our playeranimation
    Animation playerAnimation;
    //Boolean when you want to play a certain animation only once
    bool playOnce;

    //Status of the player that if its death
    public bool isPlayerDead;
	public bool isMoving;

    //Singleton
    public static AnimController instance {
        get {
            return Instance;
        }
    }


    void Awake() {
        Instance = this;
        playerAnimation = GetComponent<Animation>();
    }

	void Start () {
        //Set Play Once true
        playOnce = true;
        Idle();

        // InvokeRepeating runs on scaled time, so a timeScale of 0 freezes the countdown.
        InvokeRepeating("TICKTICK" , 1f , 1f);

        // Cash earned in this level collects here and is added to MoneyCurrent when the level
        // completes.
        PlayerPrefs.SetInt("TotalSum", 0);
    }

    void TICKTICK()
    {
        timer = timer - 1;

        // Not zero-padded: timer 59 shows "0" and "59", and timer 5 shows "0" and "5".
        Min.text = (timer / 60).ToString();
        Sec.text = (timer % 60).ToString();

        if (timer == 0 || timer < 0)
        {
            // Stops the repetition so the level completes only once.
            CancelInvoke("TICKTICK");

            if (Admob_With_Analytics.instance != null) { Admob_With_Analytics.instance.destroy_banner();}

            CanvasControl.Instance.LevelCompletedFuntion();
        }
    }
	

	void Update () {

        // Banked cash plus this level's cash: 500 banked and 250 earned shows "750".
        TotalCash.text = (PlayerPrefs.GetInt("MoneyCurrent") + PlayerPrefs.GetInt("TotalSum")).ToString();

        // Values from 0.8 to 0.9 match both ranges, and the first branch wins, so 0.85 walks.
        // Zero, negative values and 1.3 or more go idle.
        if (movementValue > 0 && movementValue < 0.9f) {
			// Set so that Idle picks a fresh clip once movement stops.
			playOnce = true;
			transform.parent.GetComponent<UnityStandardAssets.Characters.ThirdPerson.ThirdPersonCharacter>().m_MoveSpeedMultiplier = 1.5f;
			isMoving = true;
			Walk ();
		}
		else if (movementValue > 0.8f && movementValue < 1.3f) {
			playOnce = true;
			transform.parent.GetComponent<UnityStandardAssets.Characters.ThirdPerson.ThirdPersonCharacter>().m_MoveSpeedMultiplier = 3f;
			isMoving = true;
			Run ();
		} else {
			Idle();
			isMoving = false;
		}

    }


	public void Walk()
    {
        playerAnimation.CrossFade("Walk");

        GetComponent<AudioSource>().Stop();


        // StopSound
        StopSound();
	}

	public void Run()
    {
        
        playerAnimation.CrossFade("Run");
        // Only starts the run clip when nothing is playing, so it is not restarted every frame.
        if (!GetComponent<AudioSource>().isPlaying)
        {
            GetComponent<AudioSource>().clip = runclip;
            GetComponent<AudioSource>().Play();
        }
        StopSound();
    }
    public void Idle()
    {
        GetComponent<AudioSource>().Stop();

        if (playOnce)
        {
            // The upper bound is exclusive, giving 0 to 3; both 2 and 3 play "Mastticate", so it
            // gets half the chance.
            int rand = Random.Range(0, 4);
            if (rand == 0)
            {
                playerAnimation.CrossFade("Fight Idle");

            }
            else if (rand == 1)
            {
                playerAnimation.CrossFade("loop Idle");
            }
            else if (rand == 2)
            {
                PlayIdleSound();
                playerAnimation.CrossFade("Mastticate");
            }
            else if (rand == 3)
            {
                PlayIdleSound();
                playerAnimation.CrossFade("Mastticate");
            }
            else
            {
                Debug.Log("Invalid");
            }
            playOnce = false;
        }


    }
    public void Attack()
    {
        // Blocked when dead, when an attack is already playing, or while Update reports movement.
        if (!isPlayerDead && !playerAnimation.IsPlaying("Attack") && !isMoving)
        {
            playerAnimation.Stop();
            playerAnimation.CrossFade("Attack");
            
            Sound.Stop();
            Sound.clip = Attackclip;
            Sound.Play();

            if (ObjectToAttack != null && playerAnimation.IsPlaying("Attack"))
            {


                //Hurt object through carhealth script
                ObjectToAttack.GetComponentInParent<CarHealth>().ReduceHealth(50);
                hit = true;
            }

            StartCoroutine(invokeIdle());
        }

        StopSound();

    }

    IEnumerator  invokeIdle()
    {
        // Scaled time, so pausing also delays the return to idle.
        yield return new WaitForSeconds(1.5f);
        playOnce = true;
        Idle();
        hit = false;
    }

    public void Death() {
        // The clip plays only on the first call, but control is disabled on every call.
        if (!isPlayerDead) {
            playerAnimation.CrossFade("Death");
        }
        

        //Turn player status to dead
        isPlayerDead = true;

        //Remove User controls
        transform.root.GetComponent<UnityStandardAssets.Characters.ThirdPerson.ThirdPersonUserControl>().enabled = false;

        //StopSoundAudio
        StopSound();
    }
    //这是用于当攻击按钮向下时
    public void OnAttackDown()
    {
        if (!isPlayerDead)
        {
            Attack();
        }
    }
    //这是用于当攻击按钮被松开时
    public void OnAttackUp() {
        
    }

    public void PlayIdleSound()
    {

    }
    public void StopSound()
    {


    }





    //This is attach at car health script when died
    public void MoneyReward() {
        RewardAnim.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = "80";
        RewardAnim.SetBool("Cash", true);
    }

    public void MoneyReward2()
    {
        RewardAnim.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = "20";
        RewardAnim.SetBool("Cash", true);
    }

    void OnTriggerStay (Collider other) {
        //Set AttackObject to enemy cars
        if (other.tag == "EnemyCar") {
            ObjectToAttack = other.gameObject;
        }
    }

    void OnTriggerExit (Collider other) {
        // Clears the target when any collider leaves, tagged or not.
        ObjectToAttack = null;
    }
}
