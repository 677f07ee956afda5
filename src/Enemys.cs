/*
 * Turns an enemy toward a tagged target and deals melee damage on a cooldown while its zombie or
 * boss behavior reports an attacking state. Start sets the damage from whichever behavior
 * component is present, then looks up the target and the object that receives the damage. Each
 * Update turns toward the target, reads the behavior's state and calls MeleeDamage at most once
 * per AttackTime seconds.
 */
using UnityEngine;

public class Enemys : MonoBehaviour {
	public Transform Target;
	public string TargetTag = "Player";
	public Vector3 PositionTarget;

	private int aiTime = 0;
	private float attacktimetemp;
	private Vector3 lastPos;
	public float AttackTime;
	

	private float AttackDamage;

	private GameObject GamePlayer;

	private ZombieBasicBehavior ZombieScript;
	private BossBasicBehavior BossScript;
	// Use this for initialization
	void Start () {
		if(GetComponent( typeof( ZombieBasicBehavior)))
		{
			AttackDamage = 4;
			ZombieScript = (ZombieBasicBehavior)GetComponent( typeof( ZombieBasicBehavior));
		}
		// When both behaviors are present, the boss value of 16 is kept because it is assigned
		// second.
		if(GetComponent( typeof( BossBasicBehavior)))
		{
			AttackDamage = 16;
			BossScript = (BossBasicBehavior)GetComponent( typeof( BossBasicBehavior));
		}
		GamePlayer = GameObject.Find("BaseGun");
		if(GameObject.FindGameObjectWithTag(TargetTag))	Target = GameObject.FindGameObjectWithTag(TargetTag).gameObject.transform;
		// Read here and again in every Update, so the enemy keeps facing Target as it moves.
		if(Target)	PositionTarget = Target.transform.position;
	}
	
	public virtual void MeleeDamage (){
		// Damage goes to the ZStatus on the object found by the name BaseGun, not to Target.
		if (GamePlayer.GetComponent(typeof(ZStatus))) ((ZStatus)GamePlayer.GetComponent(typeof(ZStatus))).ApplyDamage( AttackDamage );
	}
	void Update () {
		if(Target)	PositionTarget = Target.transform.position;

		// Matching the enemy's own height keeps the turn to rotation about the vertical axis.
		PositionTarget.y = transform.position.y;
		Quaternion rotation = Quaternion.LookRotation( PositionTarget - transform.position );
		// Each frame closes a share of the remaining angle; at 60 fps the factor is about 0.33.
		this.transform.rotation = Quaternion.Slerp( this.transform.rotation, rotation, Time.deltaTime * 20);
		// The clone's name decides which behavior's state is read, and any other name never
		// attacks.
		if(this.gameObject.transform.name == "MASTERZombie(Clone)")
		{
			if( ZombieScript.zombieState == 10 ||  ZombieScript.zombieState == 11  )
			if(!(Time.time < attacktimetemp + AttackTime))
			{
				MeleeDamage();
				attacktimetemp = Time.time;
			}
		}
		else if(this.gameObject.transform.name == "MASTERBoss(Clone)")	
		{
			if( BossScript.zombieState == 10  )
			if(!(Time.time < attacktimetemp + AttackTime))
			{
				MeleeDamage();
				attacktimetemp = Time.time;
			}
		}

	}
}
