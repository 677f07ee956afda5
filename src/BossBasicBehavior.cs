/*
 * Spawns one randomly chosen model from createThis as a child, then runs a timer-driven numeric
 * state machine. The state picks which animation the child plays and whether the object moves
 * forward. Update counts stateChangerCD down and, when it passes zero, picks the next state.
 * Trigger contact and the three hit methods change HP and zombieState directly. They also set
 * stateChangerCD to a short value, so Update settles the new state soon after. Start must run
 * first, because every later step uses the child's body, head and helmet transforms, which it
 * finds by hierarchy path.
 */
using System;
using UnityEngine;

[Serializable]
public class BossBasicBehavior : MonoBehaviour
{
    public int zombieState;
    public int newZombieState;
    /// <summary>
    /// Seconds left until Update next resolves zombieState; hits and triggers shorten it to force
    /// an early decision.
    /// </summary>
    public float stateChangerCD;
    /// <summary>
    /// Stored as a float but only used as an integer index into createThis.
    /// </summary>
    public float rndNr;
    private Transform BodyBox;
    private Transform HeadBox;
    private BoxCollider BodyBoxCollider;
    private BoxCollider HeadBoxCollider;
    /// <summary>
    /// Set once the player is touched; it decides whether the head-hit stagger state 8 returns to
    /// running (12) or to attacking (10).
    /// </summary>
    private bool StartAttack;
    public AudioClip GotHitSound;
    public AudioClip ZDeadSound;
    public AudioClip FZDeadSound;
    public AudioClip[] RewardSound;
    public BoxCollider WholeBoxCollider;
    public GameObject blood;
    public int HP;
    /// <summary>
    /// Set to 0.7 by each hit and counted down in Update.
    /// </summary>
    public float HPCD;
    private GameObject Zombie;
    public GameObject[] createThis;
    public ZStatus StatusScript;
    private Transform Helmet;

    public virtual void Start()
    {
        StartAttack = false;
        StatusScript = (ZStatus) GetComponent("ZStatus");
        stateChangerCD = 4;
        zombieState = 12;
        // The integer Range overload excludes the upper bound, so with 3 prefabs the result is 0,
        // 1 or 2.
        rndNr = UnityEngine.Random.Range(0, createThis.Length);
        Zombie = (GameObject) UnityEngine.Object.Instantiate(createThis[(int) rndNr], transform.position, transform.rotation);
        // Parenting makes the model follow this object's Translate calls in Update.
        Zombie.transform.parent = transform;
        BodyBox = Zombie.transform.Find("Bip01/Bip01 Pelvis");
        HeadBox = Zombie.transform.Find("Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Neck/Bip01 Head");
        BodyBoxCollider = (BoxCollider) BodyBox.GetComponent(typeof(BoxCollider));
        HeadBoxCollider = (BoxCollider) HeadBox.GetComponent(typeof(BoxCollider));
        Helmet = Zombie.transform.Find("Object01");
    }

    public virtual void Update()
    {
        if (HPCD > 0)
            HPCD -= Time.deltaTime;
        stateChangerCD -= Time.deltaTime;
        if (!(stateChangerCD >= 0))
        {
            // Random part gives 1.5 to 2.5 seconds between decisions.
            stateChangerCD = 1.5f + UnityEngine.Random.value;
            if (zombieState == 12)
                newZombieState = 12;
            // When StartAttack is set, state 8 jumps to 10 here, and the state 10 check below then
            // fixes newZombieState to 10.
            if (zombieState == 8)
                if (!StartAttack)
                    newZombieState = 12;
                else
                    zombieState = 10;
            if (zombieState == 7)
            {
                newZombieState = 7;
                // Zero-sized colliders stop further hits and triggers while the death animation
                // plays before the 2.2 second destroy.
                BodyBoxCollider.size = Vector3.zero;
                HeadBoxCollider.size = Vector3.zero;
                WholeBoxCollider.size = Vector3.zero;
                UnityEngine.Object.Destroy(gameObject, 2.2f);
                // Long cooldown keeps the death branch from repeating before the object is
                // destroyed.
                stateChangerCD = 10;
            }
            if (zombieState == 10)
                newZombieState = 10;
            // States without a branch above (0–3, 9, 11) take whatever newZombieState last held.
            zombieState = newZombieState;
        }
        if (zombieState == 0 && !Zombie.GetComponent<Animation>().IsPlaying("idle")) Zombie.GetComponent<Animation>().CrossFade("idle", 0.3f);
        if (zombieState == 1)
        {
            transform.Translate(0, 0, 1 * Time.deltaTime);
            if (!Zombie.GetComponent<Animation>().IsPlaying("idle01")) Zombie.GetComponent<Animation>().CrossFade("idle01", 0.3f);
        }
        if (zombieState == 2)
        {
            transform.Translate(0, 0, 1 * Time.deltaTime);
            if (!Zombie.GetComponent<Animation>().IsPlaying("walk")) Zombie.GetComponent<Animation>().CrossFade("walk", 0.3f);
        }
        if (zombieState == 3 && !Zombie.GetComponent<Animation>().IsPlaying("idle02")) Zombie.GetComponent<Animation>().CrossFade("idle02", 0.3f);
        if (zombieState == 7 && !Zombie.GetComponent<Animation>().IsPlaying("fallBack")) Zombie.GetComponent<Animation>().CrossFade("fallBack", 0.1f);
        if (zombieState == 8 && !Zombie.GetComponent<Animation>().IsPlaying("hit1")) Zombie.GetComponent<Animation>().CrossFade("hit1", 0.1f);
        if (zombieState == 9 && !Zombie.GetComponent<Animation>().IsPlaying("hit2")) Zombie.GetComponent<Animation>().CrossFade("hit2", 0.3f);
        if (zombieState == 10 && !Zombie.GetComponent<Animation>().IsPlaying("attack1")) Zombie.GetComponent<Animation>().CrossFade("attack1", 0.4f);
        if (zombieState == 11 && !Zombie.GetComponent<Animation>().IsPlaying("attack2")) Zombie.GetComponent<Animation>().CrossFade("attack2", 0.4f);
        if (zombieState == 12)
        {
            // Running (12) moves forward at 3 units per second; states 1 and 2 move at 1.
            transform.Translate(0, 0, 3 * Time.deltaTime);
            if (!Zombie.GetComponent<Animation>().IsPlaying("run")) Zombie.GetComponent<Animation>().CrossFade("run", 0.3f);
        }
    }

    public virtual void OnTriggerEnter(Collider other)
    {
        // The zombieState check keeps an attacking boss from restarting its attack on every new
        // contact.
        if (other.tag == "Player" && zombieState != 10)
        {
            Debug.Log("Barrier found");
            StartAttack = true;
            zombieState = 10;
            stateChangerCD = 0.01f;
        }
        // Grenades are recognised by their instantiated object name, not by tag.
        if (other.name == "grenade(Clone)")
            GotExplo();
    }

    public virtual void GotHit(int BulletDamage)
    {
        UnityEngine.Object.Instantiate(blood, transform.position, transform.rotation);
        stateChangerCD = 0.7f;
        HPCD = 0.7f;
        HP -= BulletDamage;
        GetComponent<AudioSource>().PlayOneShot(GotHitSound, 1.0f);
        // Death threshold is 1, so HP 50 hit for 49 leaves 1 and kills.
        if (HP <= 1)
        {
            zombieState = 7;
            stateChangerCD = 0.01f;
            StatusScript.AfterDead();
            // Picks the death voice by whether the spawned child is the female prefab.
            if (transform.Find("FemaleZombiePrefab(Clone)"))
                GetComponent<AudioSource>().PlayOneShot(FZDeadSound, 1F);
            else
                GetComponent<AudioSource>().PlayOneShot(ZDeadSound, 1F);
        }
    }

    public virtual void GotHeadHit(int BulletDamage)
    {
        UnityEngine.Object.Instantiate(blood, transform.position, transform.rotation);
        HPCD = 0.7f;
        // Head hits count double, and the stagger and death thresholds are absolute HP values:
        // from 1000 HP, 60-damage hits give 880, then 760 (stagger, helmet hidden), then 640
        // (death).
        HP -= BulletDamage * 2;
        GetComponent<AudioSource>().PlayOneShot(GotHitSound, 1.0f);
        if (HP <= 800)
        {
            zombieState = 8;
            Helmet.gameObject.active = false;
            if (HP <= 700)
            {
                zombieState = 7;
                stateChangerCD = 0.01f;
                StatusScript.AfterHeadShotDead();
                // Range(0, 3) yields 0 to 2; sound 0 plays louder at 2.5.
                int n = UnityEngine.Random.Range(0, 3);
                if (n == 0)
                    GetComponent<AudioSource>().PlayOneShot(RewardSound[n], 2.5f);
                else
                    GetComponent<AudioSource>().PlayOneShot(RewardSound[n], 1.0f);
                if (transform.Find("FemaleZombiePrefab(Clone)"))
                    GetComponent<AudioSource>().PlayOneShot(FZDeadSound, 0.5f);
                else
                    GetComponent<AudioSource>().PlayOneShot(ZDeadSound, 0.5f);
            }
        }
    }

    public virtual void GotExplo()
    {
        UnityEngine.Object.Instantiate(blood, transform.position, transform.rotation);
        stateChangerCD = 0.7f;
        HPCD = 0.7f;
        // Explosions deal a fixed 480 regardless of the caller.
        HP -= 480;
        GetComponent<AudioSource>().PlayOneShot(GotHitSound, 1.0f);
        if (HP <= 1)
        {
            zombieState = 7;
            stateChangerCD = 0.01f;
            StatusScript.AfterDead();
            if (transform.Find("FemaleZombiePrefab(Clone)"))
                GetComponent<AudioSource>().PlayOneShot(FZDeadSound, 1F);
            else
                GetComponent<AudioSource>().PlayOneShot(ZDeadSound, 1F);
        }
        Debug.Log("explo");
    }
}
