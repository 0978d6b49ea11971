/*
 * Drives one chasing enemy: it steers a NavMeshAgent at the player, switches Animator floats
 * between walk, attack and death, and drains the shared player health in GUIScript while in range.
 * Start tunes speeds from the object's tag, and attack timing runs through Invoke, where reaching
 * stopping distance schedules isAttackTrueFunc, which re-checks range and sets isAttack so the
 * next Update lands a hit. Static counters for deaths, cash and current attackers, plus the
 * hurt-overlay and pause-mute flags, are shared by every instance. At zero life it plays a death
 * sound, awards cash once and deactivates itself and its parent 3.5 seconds later.
 */
using UnityEngine;

public class ZombiCtrlScript : MonoBehaviour
{
    public Transform player;
    public Transform zombiesForDist; 
    public int life = 100;
    /// <summary>
    /// Overwritten in Start for the three tag groups; this class does not read it afterwards.
    /// </summary>
    public int ShootPowerLost = 35;
    /// <summary>
    /// Totals shared by all zombies; noOfCash gains 25 for a headshot kill and 15 otherwise.
    /// </summary>
    public static  int noOfDeath;
    public static float noOfCash;
   
    private float animationSpeed = 1.8f;
	private float speed = 1f;
	private Animator anim;
    public float deathScore = 100;
    
    /// <summary>
    /// Yaw frozen at death; zero is treated as not yet captured.
    /// </summary>
    private float deathTimeRotationOfy;
	/// <summary>
	/// Guards the kill reward so cash and the death count rise once per zombie.
	/// </summary>
	private bool flag = true;
	private bool designationSet = true;
    public bool isDeath;
    public bool isAttack;

    /// <summary>
    /// Hurt cooldown shared by all zombies, cleared on a hit and set back to true three seconds
    /// later.
    /// </summary>
    public static bool isHurt = true;

    /// <summary>
    /// Keeps the arrival branch from scheduling isAttackTrueFunc again while one attack cycle is
    /// running.
    /// </summary>
    public bool attackState;
    private bool endRemainDist;

    public TextMesh zombiedeathscore;

    /// <summary>
    /// Counts up to two seconds; attacking needs at least 1.5, so a fresh spawn cannot strike at
    /// once.
    /// </summary>
    private float birthTime;
    private bool showScore;
    public AudioClip[] attackSound;
    public AudioClip[] deathSound;
    public AudioClip femaleDeathSound;
    public AudioClip[] childDeathSound;
    public AudioClip headShotSound;
    public static bool deathsound;
    private bool  isDeathSound;
    static bool isBGZombieplay;

    private Vector3 fwd;

    public NavMeshAgent nav;

    public GameObject selfActiveParent;

    private bool playerisDeath;
    static bool isHurtShow;
    static bool isPauseSound;

    public GameObject canvasHurt;

    /// <summary>
    /// Number of zombies in attack range; each adds itself once through isAttackZombi and subtracts
    /// zombiAttacking on death.
    /// </summary>
    public static int noOfAttackZombi;
    private int zombiAttacking;
    private bool isAttackZombi;

    public bool headshot;

    void Start()
    {
        // Tags outside these groups keep the defaults of 1.8 animation speed and 1 move speed.
        if (zombiesForDist.tag == "Zombi-1"  || zombiesForDist.tag == "Zombi-10" || zombiesForDist.tag == "Zombi-14" )
        {
            animationSpeed = 1.7f;
            speed = 0.7f;
            ShootPowerLost = 35;
        }
        else if (zombiesForDist.tag == "Zombi-2" || zombiesForDist.tag == "Zombi-11" || zombiesForDist.tag == "Zombi-13" || zombiesForDist.tag == "Zombi-15" || zombiesForDist.tag == "Zombi-18")
        {
            animationSpeed = 1f;
            speed = 2.5f;
            ShootPowerLost =50;
        }
        else if (zombiesForDist.tag == "Zombi-3" || zombiesForDist.tag == "Zombi-5" || zombiesForDist.tag == "Zombi-12" || zombiesForDist.tag == "Zombi-16" || zombiesForDist.tag == "Zombi-17")
        {
            animationSpeed = 1.5f;
            speed = 2.6f;
            ShootPowerLost = 40;
        }

        anim = GetComponent<Animator>();
        anim.speed = animationSpeed;

        nav.speed = speed;
        nav.destination = player.position;
        
		if(MyAudioSettings.soundEffects == 1)
        {
            // The integer Random.Range excludes its upper bound, so indices 0 to 2 are chosen and
            // attackSound needs three clips.
            audio.PlayOneShot(attackSound[Random.Range(0, 3)], 0.7f); 
        }
	}

    void Update()
    {


        // isPauseSound makes the mute and unmute happen once per pause change, not every frame.
        if (Canvas_btn_ctrl_script.isPaused && !isPauseSound)
        {
            GetComponent<AudioSource>().mute = true;
            isPauseSound = true;
        }
        else if (!Canvas_btn_ctrl_script.isPaused && isPauseSound)
        {
            GetComponent<AudioSource>().mute = false;
            isPauseSound = false;
            if (MyAudioSettings.soundEffects == 1)
            {
                audio.PlayOneShot(attackSound[Random.Range(0, 3)], 0.5f);
            }
        }

        if (life>0) { 
	    	// Slerp at nine times deltaTime turns toward the player, then the next line keeps only
	    	// yaw so the body stays upright.
	    	zombiesForDist.rotation = Quaternion.Slerp(zombiesForDist.rotation,
	                                          Quaternion.LookRotation(player.position - zombiesForDist.position), Time.deltaTime * 9);
		
	    	zombiesForDist.eulerAngles = new Vector3(0, zombiesForDist.eulerAngles.y, 0);
		}

		if (birthTime < 2f)
		{
			birthTime += Time.deltaTime;
		}

        // Outside stopping distance it walks; inside, once alive and past 1.5 seconds, it stops
        // and plays the attack blend.
        if (nav.remainingDistance > nav.stoppingDistance && !isAttack) 
		{
			nav.speed = speed;
			anim.speed = animationSpeed;
			GetComponent<Animator>().SetFloat("attack", 0.0f, 0.0f, Time.deltaTime);
	        GetComponent<Animator>().SetFloat("walk", 0.2f, 0.2f, Time.deltaTime);
            zombiAttacking = 0;
		}
		else if (nav.remainingDistance <= nav.stoppingDistance && life > 0 && birthTime >= 1.5f) 
		{
           
            nav.speed = 0.0f;
			nav.Stop();
			anim.speed = 1.7f;
			GetComponent<Animator> ().SetFloat ("walk", 0f, 0f, Time.deltaTime);
			GetComponent<Animator> ().SetFloat ("attack",0.2f, 0.2f, Time.deltaTime);

            if(!isAttackZombi)
            {
                isAttackZombi = true;
                noOfAttackZombi++;
            }
            if (!attackState)
			{
			    // The first hit comes 1.5 seconds after arriving.
			    Invoke ("isAttackTrueFunc", 1.5f);  
			    attackState = true;
			}
            zombiAttacking = 1;
		}

        if ( isAttack && life > 0)
        {
            anim.speed = 1.7f;
            GetComponent<Animator>().SetFloat("walk", 0.0f, 0.0f, Time.deltaTime);
            GetComponent<Animator>().SetFloat("attack", 0.2f, 0.2f, Time.deltaTime);
            // Each hit takes 20 from tempHitPoint, so 100 points last five hits; at zero the
            // player death is flagged once.
            if (GUIScript.tempHitPoint > 0.0f)
            {
                GUIScript.tempHitPoint -= 20f;
                playerisDeath = false;
                CameraKick.playerIsDead = false;
            }
            else if (!playerisDeath)
            {
                CameraKick.playerIsDead = true;
                playerisDeath = true; 
            }

            GUIScript.isAttack = true;
            isAttack = false;
            
            if (GUIScript.tempHitPoint > 0.0f)
            {
                if (isHurt)
                {
                    isHurt = false;
                    Invoke("isHurtTrueFunc", 3f);
                }
            }
            else
            {
                // Silences this zombie once the player's health is gone.
                GetComponent<AudioSource>().enabled = false;
            }
            // Schedules the next range check in one second, so hits repeat about every second
            // while the player stays close.
            Invoke("isAttackTrueFunc",1f);
            zombiAttacking = 1;

        }

		if (life <= 0) {
			nav.destination = zombiesForDist.position;
			GetComponent<Animator> ().SetFloat ("walk", 0.0f, 0.0f, Time.deltaTime);
		    GetComponent<Animator> ().SetFloat ("attack", 0.0f, 0.0f, Time.deltaTime);
			anim.speed = 1.4f;
			GetComponent<Animator> ().SetFloat ("death", 0.2f, 0.2f, Time.deltaTime);
			nav.speed = 0.0f; 
			attackState = false;
            // isDeathSound limits this block to one run; it is skipped while
            // CameraKick.fireRectDisable is set.
            if (!isDeathSound && !CameraKick.fireRectDisable)
            {
                if (MyAudioSettings.soundEffects == 1)
                {

                    if (zombiesForDist.name == "Jill1" || zombiesForDist.name == "ZombiesGirl1")
                    {
                        audio.PlayOneShot(femaleDeathSound, 1f);
                    }
                    else if(zombiesForDist.name == "GirlScout1")
                    {
                        // Random.Range(0, 1) always gives index 0; the default branch picks from
                        // deathSound indices 0 to 3.
                        audio.PlayOneShot(childDeathSound[Random.Range(0, 1)], 1f);
                    }
                    else
                    {
                        audio.PlayOneShot(deathSound[Random.Range(0, 4)], 1f);
                    }
                } 
                isDeathSound = true;
                // Removes this zombie from the attacker count, by 1 if it was attacking and 0
                // otherwise.
                noOfAttackZombi-=zombiAttacking;
                if (flag)
				    {
                        if (headshot) { noOfCash += 25f; }
                        else { noOfCash += 15f; }
                        noOfDeath++;
					    flag = false;
				    } 
		    }

		if( deathTimeRotationOfy == 0)
		{
            deathTimeRotationOfy= zombiesForDist.eulerAngles.y;
		}

		   zombiesForDist.rotation = Quaternion.Slerp(zombiesForDist.rotation, Quaternion.LookRotation(player.position - zombiesForDist.position), Time.deltaTime);
		
		   // Replaces the slerped rotation with the frozen yaw, so the corpse does not turn toward
		   // the player.
		   zombiesForDist.eulerAngles = new Vector3(0, deathTimeRotationOfy, 0);
		         	       
		nav.speed = 0.0f;
	    // With speed zero fwd is zero, so MovePosition leaves the body in place.
	    fwd = zombiesForDist.TransformDirection (0, 0, nav.speed);
	    rigidbody.MovePosition (rigidbody.position + (fwd * Time.deltaTime)); 
		Invoke ("hideZombi",3.5f);
		}

        nav.destination = player.position;

        // With more than two attackers, the overlay shows for 0.7 seconds, then hideHurtShow waits
        // three more before it can show again.
        if(noOfAttackZombi>2 && !playerisDeath && !isHurtShow)
        {
            isHurtShow = true;

            // Flips noOfPicDisplay between 0 and 1 so successive overlays alternate.
            if (switch_Hurt_img.noOfPicDisplay == 0)
            { switch_Hurt_img.noOfPicDisplay = 1; }
            else if (switch_Hurt_img.noOfPicDisplay == 1)
            { switch_Hurt_img.noOfPicDisplay = 0; }

            canvasHurt.SetActive(true);
            Invoke("hideHurtShow", 0.7f);

        }

    }

	public void ApplyDamage(float damage)
	{
        // The cast truncates, so 34.9 damage removes 34 life.
        life -= (int)damage;
    }

	void hideZombi(){

		gameObject.SetActive (false);
		selfActiveParent.SetActive (false);
	}

	void attackZombi(){
		
		GetComponent<Animator> ().SetFloat ("injured", 0.0f, 0.0f, Time.deltaTime);
		GetComponent<Animator> ().SetFloat ("walk", 0.0f, 0.0f, Time.deltaTime);
	    GetComponent<Animator> ().SetFloat ("attack", 0.2f, 0.2f, Time.deltaTime);
	}

	void walkZombi(){
		
		GetComponent<Animator> ().SetFloat ("injured", 0.0f, 0.0f, Time.deltaTime);
		GetComponent<Animator> ().SetFloat ("attack", 0.0f, 0.0f, Time.deltaTime);
	    GetComponent<Animator> ().SetFloat ("walk", 0.2f, 0.2f, Time.deltaTime);
	}

    void hideScore()
    {

        zombiedeathscore.text = " ";
        showScore = true;
    }
	
    void isAttackTrueFunc()
    {
        // Sets isAttack only if still in range; otherwise the attack cycle ends and attackState
        // clears.
        isAttack = nav.remainingDistance <= nav.stoppingDistance;
        attackState = isAttack;
        GUIScript.isAttack = false;
    }

    void isHurtTrueFunc()
    {
        isHurt = true;
    }

    void hideHurtShow()
    {
        canvasHurt.SetActive(false);
        Invoke("isHurtShowFalseFunc", 3f);
    }

    void isHurtShowFalseFunc()
    { isHurtShow = false; }
}
