/*
 * Moves and animates a bear every frame, choosing one of three modes from the static Trailer flags
 * and the "CurrentBearLevel" pref. During the trailer camera phase it only roars. On level 5 it
 * charges the object named "Player"; on every other level it charges the prey transform. In both
 * cases the player's game-over dialog is raised once the bear is close enough. Once is_bullet_hit
 * is true the bear stops advancing and sets BearHealthController.isShootbyPlayer each frame until
 * is_death_animation_played is set. That health component's AgainMoveForward clears is_bullet_hit,
 * which lets the charge resume.
 */
using UnityEngine;

public class BearController : MonoBehaviour {

	private AnimationClip twoLegsBiteAttack;
	private AnimationClip twoLegsClawsAttackL;
	private AnimationClip twoLegsClawsAttackR;
	private AnimationClip twoLegsDeath;
	private AnimationClip twoLegsGetHit;
	private AnimationClip twoLegsRoar;
	private AnimationClip twoLegsToFourLegs;
	
	private AnimationClip fourLegsBiteAttack;
	private AnimationClip fourLegsClawsAttackL;
	private AnimationClip fourLegsClawsAttackR;
	private AnimationClip fourLegsDeath;
	private AnimationClip fourLegsGetHit;
	private AnimationClip fourLegsRoar;
	private AnimationClip fourLegsToTwoLegs;

	private AnimationClip getHitL;
	private AnimationClip getHitR;
	private AnimationClip idle2Legs;
	private AnimationClip idle4Legs;
	private AnimationClip paralysed;
	private AnimationClip punchFrontal;
	private AnimationClip punchL;
	private AnimationClip punchR;
	private AnimationClip run;
	private AnimationClip walk;
	
	/// <summary>
	/// While true, Update skips movement and instead drives health loss through
	/// BearHealthController.
	/// </summary>
	public bool is_bullet_hit;
	/// <summary>
	/// While false, a halted bear keeps flagging BearHealthController every frame, so health drains
	/// continuously.
	/// </summary>
	public bool is_death_animation_played;
	private bool isLevelFail;
	private bool isDeathBlood;
	/// <summary>
	/// Looked up by name in Start; Update dereferences it in every non-trailer branch.
	/// </summary>
	private GameObject Player;
	public GameObject playerCamera;
	public GameObject trailerCamera;
	public Transform[] WayPoints;
	public int WPIndex=0;
	private float downTime=0;
	public bool isYMove=false;
	
	/// <summary>
	/// Units per second. For example, 5 at 60 fps moves about 0.083 units per frame, and
	/// MoveTowards never steps past the target.
	/// </summary>
	public float runSpeed=5f;
	private int NextRunCounter = 0;
	private int currentLevel;
	private float waitToMove=0;
	/// <summary>
	/// Latches the level-5 game-over, so the dialog flag is set only on the first frame within
	/// range.
	/// </summary>
	private bool isGameOver=false;
	public Transform start;
	public Transform destination;
	/// <summary>
	/// Charge target on every level except 5, where the Player object is used instead.
	/// </summary>
	public Transform prey;

	// Use this for initialization
	void Start () 
	{
		// Must resolve before the first Update runs, or the chase branches fail on a null
		// reference.
		Player=GameObject.Find("Player");
		LoadAnimationClips();
	}

	// Update is called once per frame
	void Update () 
	{
		// Checked before the level, so the trailer phase overrides all chase logic on every level.
		if(Trailer.isGameTrailer && !Trailer.isCameraAnim) 
		{
			gameObject.GetComponent<Animation>().Play("2LegsRoar");
		}
		else if(PlayerPrefs.GetInt("CurrentBearLevel",1)==5) 
		{
			// Until something sets the "isFirstFire" pref to nonzero, the level-5 bear stays in
			// place roaring.
			if((Trailer.isGameTrailer && !Trailer.isCameraAnim) || PlayerPrefs.GetInt("isFirstFire",0)==0)
			{
				gameObject.GetComponent<Animation>().Play("2LegsRoar");
			}
			else if( !is_bullet_hit )
			{
				// Moves first and then turns toward the target, so facing always matches this
				// frame's heading.
				transform.position = Vector3.MoveTowards(transform.position, Player.transform.position, runSpeed * Time.deltaTime);
				transform.LookAt(Player.transform.position);
				GetComponent<Animation>().Play(run.name);
				// The 6-unit radius is larger than the 2-unit radius used against prey.
				if(Vector3.Distance(transform.position,Player.transform.position)<6f && !isGameOver)
				{
					Player.GetComponent<FPSInputController>().GameOverDialog=true;
					isGameOver=true;
				}
			}
			else if(!is_death_animation_played)
			{
				// Re-raised each frame because BearHealthController applies one frame of damage
				// and then clears the flag.
				gameObject.GetComponent<BearHealthController>().isShootbyPlayer=true;
			}
		}
		else if( !is_bullet_hit )
		{
			transform.position = Vector3.MoveTowards(transform.position, prey.position, runSpeed * Time.deltaTime);
			transform.LookAt(prey.position);
			// Unlike level 5, there is no latch here, so the flag is rewritten on every frame
			// within 2 units.
			if(Vector3.Distance(transform.position,prey.position)<2f)
			{
				Player.GetComponent<FPSInputController>().GameOverDialog=true;
			}
			GetComponent<Animation>().Play(run.name);
		}
		else if(!is_death_animation_played)
		{
			gameObject.GetComponent<BearHealthController>().isShootbyPlayer=true;
		}
	}
	
	// Loading Animation Clip
	void LoadAnimationClips() {
		// GetClip returns null for a name the Animation does not hold. Update reads run.name, so
		// the "run" clip must exist.
		twoLegsBiteAttack = gameObject.GetComponentInChildren<Animation>().GetClip("2LegsBiteAttack");
		twoLegsClawsAttackL = gameObject.GetComponentInChildren<Animation>().GetClip("2LegsClawsAttackL");
		twoLegsClawsAttackR = gameObject.GetComponentInChildren<Animation>().GetClip("2LegsClawsAttackR");
		twoLegsDeath = gameObject.GetComponentInChildren<Animation>().GetClip("2LegsDeath");
		twoLegsGetHit = gameObject.GetComponentInChildren<Animation>().GetClip("2LegsGetHit");
		twoLegsRoar = gameObject.GetComponentInChildren<Animation>().GetClip("2LegsRoar");
		twoLegsToFourLegs = gameObject.GetComponentInChildren<Animation>().GetClip("2LegsTo4Legs");

		fourLegsBiteAttack = gameObject.GetComponentInChildren<Animation>().GetClip("4LegsBiteAttack");
		fourLegsClawsAttackL = gameObject.GetComponentInChildren<Animation>().GetClip("4LegsClawsAttackL");
		fourLegsClawsAttackR = gameObject.GetComponentInChildren<Animation>().GetClip("4LegsClawsAttackR");
		fourLegsDeath = gameObject.GetComponentInChildren<Animation>().GetClip("4LegsDeath");
		fourLegsGetHit = gameObject.GetComponentInChildren<Animation>().GetClip("4LegsGetHit");
		fourLegsRoar = gameObject.GetComponentInChildren<Animation>().GetClip("4LegsRoar");
		fourLegsToTwoLegs = gameObject.GetComponentInChildren<Animation>().GetClip("4LegsTo2Legs");

		getHitL= gameObject.GetComponentInChildren<Animation>().GetClip("getHitL");
		getHitR = gameObject.GetComponentInChildren<Animation>().GetClip("getHitR");
		walk = gameObject.GetComponentInChildren<Animation>().GetClip("walk");
		idle2Legs= gameObject.GetComponentInChildren<Animation>().GetClip("idle2Legs");
		idle4Legs = gameObject.GetComponentInChildren<Animation>().GetClip("idle4Legs");
		paralysed = gameObject.GetComponentInChildren<Animation>().GetClip("paralysed");
		punchFrontal = gameObject.GetComponentInChildren<Animation>().GetClip("punchFrontal");
		punchL = gameObject.GetComponentInChildren<Animation>().GetClip("punchL");
		punchR = gameObject.GetComponentInChildren<Animation>().GetClip("punchR");
		run = gameObject.GetComponentInChildren<Animation>().GetClip("run");
		walk = gameObject.GetComponentInChildren<Animation>().GetClip("walk");
	}
}
