/*
 * Tracks one enemy's health and turns hits into a death. Damage arrives from BulletScript
 * triggers, from InflictDamage, or from onCollideWithPlayer. The hit that first takes health to
 * zero or below bumps the shared kill count and streak in Constant and adds a survival score
 * scaled by the enemy's full health. A death then hides the health bar and plays the tk2d death
 * animation. That animation's AnimationEnded frame event is passed on by SendMessage; each damage
 * path handles an enemy without the animation in its own way.
 */
using UnityEngine;
using System.Collections;
using AssemblyCSharp;

public class EnemyScript : MonoBehaviour {

	/// <summary>
	/// Child index of a train's gun object, which AnimationEnded_Old stops.
	/// </summary>
	private const int GUNCOMPONENT = 1;

	public DTO.UnitMetaInfo mMetaIfo;
	public Cannon mCannon;
	public CannonSecondryEmo mSecondryCannon;
	public Bomb mBomb;
	public int Score=10;
	public int XP=1;
	public float AnimationMultiplier = 1f;
	public int secondryEmoID;
	public int primaryEmoID;

	
	public GameObject HealthBar;
	public float currentHealth;
	public float BaseHealth;
	
	public tk2dSpriteAnimator deathAnimation;
	
	public HitAnimationHandler hitAnimationPrefab;
	
	public bool HasOwnAnimation;
	
	public bool isAstroid;
	public bool isBossPart;
	
	
	private PickUpManager objPickManager;
	private bool isBurning=false;
	
	[SerializeField]
	private GameObject ArrowAndText; 
	
	[SerializeField]
	private TutorialScript TutorialManager;
	
	private Vector3 DefaultPosition;
	public bool isTank;
	
	public float tankHealth;

	public int total_HEalth;
    public bool incSpeed;
    public bool considerBaseHealth = false;
    public bool shouldDestroyWhenOutOfBounds = true;

	public void Start () {
		
        // Health starts at BaseHealth rounded (37.6 gives 38). total_HEalth keeps that value as
        // the full-bar reference, and Score is set equal to it.
        currentHealth = Mathf.Round(BaseHealth);
            total_HEalth =Mathf.RoundToInt(CurrentHealth);
        Score = (int) currentHealth;
		DefaultPosition = gameObject.transform.localPosition;
		
		if(deathAnimation!=null){
			collider.enabled=true;
			deathAnimation.gameObject.SetActive(false);
			// The blast's end is handed on to this enemy's AnimationEnded receiver.
			deathAnimation.AnimationEventTriggered = onDeathAnimationEvent;
		}
		
		objPickManager = getPickUpManager ();
	
	}
	
	public float CurrentHealth
	{
		get{
			return currentHealth;
		}
	}
	
	
	/// <summary>
	/// Cleans up after a death. It stops a train's gun and any Cannon, destroys a wrapper parent
	/// named New Game Object, may drop a pickup on a long kill streak, and recycles the object or
	/// its pooled parent. Asteroids only hide their blast.
	/// </summary>
	public void AnimationEnded_Old () {
		
		if(!isAstroid)
		{

			if (gameObject.name.Contains("TrainPrefab")){						
				GameObject cannonGameObj = gameObject.transform.GetChild(GUNCOMPONENT).gameObject;
				Cannon trainCannon = cannonGameObj.GetComponent<Cannon>();
				if(trainCannon!=null){
					print("train trigger off"); 
					trainCannon.triggerOff();
				}
				else{
					print("train cannon is nul");
				}
			}

			Cannon cannon = gameObject.GetComponent<Cannon>();
			if(cannon!=null){
				cannon.triggerOff();
			}
			
			
	
			GameObject parentObject = null;
			if(transform.parent != null)
				  parentObject = transform.parent.gameObject;

			//make sure that objs are destroyed
			if(parentObject != null && parentObject.name.Equals("New Game Object")){
				transform.parent=null;
				Destroy(parentObject);
			}
			
			if(objPickManager != null){
				if(Constant.enemyDeathStreek>objPickManager.streekCount)	{
					objPickManager.showPickUp(false,new Vector3(transform.position.x,transform.position.y,transform.position.z));
					
					Constant.enemyDeathStreek=0;
				}
			}
				// A parent still present here must carry EnemyObjectPoolScript, and the whole
				// pooled parent is recycled.
				if(transform.parent != null)
					transform.parent.gameObject.GetComponent<EnemyObjectPoolScript>().Recycle ();
				else
					this.Recycle ();
			
		}
		else{
			deathAnimation.gameObject.SetActive(false);
		}
		
	}

	// Update is called once per frame
	void Update () {
		// Keeps the rigidbody awake each frame so physics does not put a motionless enemy to
		// sleep.
		if(gameObject.rigidbody!=null){
			gameObject.rigidbody.WakeUp();
		}
		// Only asteroids are handled below world y -50. They return to their starting local
		// position with the blast hidden and the collider on.
		if(transform.position.y<-50 && shouldDestroyWhenOutOfBounds){
			if(isAstroid){
				transform.localPosition = DefaultPosition;
				deathAnimation.gameObject.SetActive(false);
				gameObject.SetActive(true);
				gameObject.collider.enabled=true;
			}
		}
	}

	/// <summary>
	/// Applies damage two seconds after starting. If that ends health, it plays the death blast, or
	/// sends AnimationEnded when there is none. Unlike bullet hits, it touches no kill counters.
	/// </summary>
	private IEnumerator burningEnemy(float damage){
		if(!isBurning){
			isBurning = true;
		}
		yield return new WaitForSeconds(2);
		if(isBurning){
			isBurning = false;
		}
			
		currentHealth -= damage;
		if(CurrentHealth <= 0){
			if(deathAnimation!=null){
				collider.enabled=false;
				deathAnimation.gameObject.SetActive(true);
				deathAnimation.SetFrame(0);
				deathAnimation.PlayFrom(0);
				Constant.getSoundManager().playSound(Constant.Sounds.ENEMYDIE);
			}
			else{
				gameObject.SendMessage ("AnimationEnded");
			}
		}
	}
	
	
	public void OnTriggerEnter(Collider colObject){
		
		// A disabled collider marks an enemy whose death blast is already playing, so further hits
		// are ignored.
		if(!collider.enabled)return;
		
		//is a bullet can change the values
		BulletScript bullet = colObject.gameObject.GetComponent<BulletScript>();
		if(bullet!=null){
			

			if (CurrentHealth > 0)
            {
				// Only the hit that crosses from above zero to zero or below counts the kill. With
				// BaseHealth 400 and getEnemyHealth 200, fullHealth is 600, under 1000, so it adds
				// 600 / (MIN_ENEMY_HEALTH * 1.5). At a fullHealth of 1200 it adds 1200 / 400 = 3.
				if (CurrentHealth - bullet.damage <= 0)
                {
					Constant.EnemyDeathCount++;
					Constant.enemyDeathStreek++;
					float fullHealth = BaseHealth+Constant.getEnemyHealth(Constant.CURRENT_LVL);
					if (fullHealth < 1000)
                    {
						Constant.enemySurvivalScore += fullHealth / (Constant.MIN_ENEMY_HEALTH * 1.5f);
					}
                    else 
                    {
						Constant.enemySurvivalScore += fullHealth / 400;
					}
				}
			}
			currentHealth -= bullet.damage;
			
			if(CurrentHealth>0){
				// The bar's y scale is the fraction of health left: 30 of 120 gives 0.25.
				HealthBar.transform.localScale = HealthBar.transform.localScale.SetY(CurrentHealth/total_HEalth);
			}
			
			if (CurrentHealth <= 0)
            {
				GAEventLogger.LogDesignEvent(string.Format("Mission{0}:Enemykilled{1}", Constant.CURRENT_LVL, Scorecard.GetInstance().EnemiesKilled + 1));
				HealthBar.transform.parent.gameObject.SetActive (false);
				// XP is granted only on boss levels that are not sea levels.
				if(Constant.IS_BOSS_LEVEL && !Constant.IsSeaLevel){
					Scorecard.GetInstance().AddXP(XP);					
				}
				if(isBossPart){
					print ("enabling collider");
						transform.parent.gameObject.collider.enabled=true;
				}
					
				if(deathAnimation!=null){
					// When this enemy carries a tutorial arrow, its kill is reported to
					// TutorialManager: as the bonus until isBonusDestroyed is set, then as units.
					if(ArrowAndText != null){
						ArrowAndText.SetActive(false);
						if(!TutorialManager.isBonusDestroyed)
							TutorialManager.onDestroyBonus();
						else
							TutorialManager.onDestroyUnits();
					}
					
					collider.enabled=false;
					deathAnimation.gameObject.SetActive(true);
					deathAnimation.SetFrame(0);
					deathAnimation.PlayFrom(0);
					Constant.getSoundManager().playSound(Constant.Sounds.ENEMYDIE);
				}

				if(!Constant.IS_CURRENTLY_PLAYING_TUTORIAL)
					AchievementController.UnlockAchievement(PlayServicesManager.ACHIEVEMENT_FIRST_KILL);


				// An enemy with a death animation is handed to its AnimationEnded receiver when it ends.
				if(deathAnimation==null)
					Destroy(gameObject);
			}
		}
		
	}
	
	/// <summary>
	/// Counts and scores a kill the same way as a bullet hit. At death it hides the bar and, unless
	/// HasOwnAnimation is set, hands off to the DeathAnimation component; the collider stays on and
	/// no tk2d blast plays.
	/// </summary>
	public void InflictDamage(float damage){
		
		// Health at or below zero means already dead.
		if(CurrentHealth<=0)
			return;
		
		
		if (CurrentHealth > 0) {

			if(CurrentHealth-damage<=0){
				Constant.EnemyDeathCount++;
				Constant.enemyDeathStreek++;
				float fullHealth = BaseHealth+Constant.getEnemyHealth(Constant.CURRENT_LVL);
				if(fullHealth<1000){
					Constant.enemySurvivalScore+=fullHealth/(Constant.MIN_ENEMY_HEALTH*1.5f);
				}
				else {
					Constant.enemySurvivalScore+=fullHealth/400;
				}
			}
		}
		
		currentHealth -= damage;
		
		if (CurrentHealth > 0) {
			HealthBar.transform.localScale = HealthBar.transform.localScale.SetY(CurrentHealth/total_HEalth);
		}
		
		if (CurrentHealth <= 0) {
			
			HealthBar.transform.parent.gameObject.SetActive (false);
			if(!HasOwnAnimation) {
				gameObject.GetComponent<DeathAnimation>().AnimateDeath();
			}
			
		}
	}
	
	/// <summary>
	/// Only frames whose event info is exactly AnimationEnded are passed on.
	/// </summary>
	void onDeathAnimationEvent(tk2dSpriteAnimator animator, tk2dSpriteAnimationClip clip, int frameNo){
		if(clip.GetFrame(frameNo).eventInfo.Equals("AnimationEnded"))
			gameObject.SendMessage ("AnimationEnded");
	}

	public void onCollideWithPlayer(){
		// Ramming the player or the lightning's zap kills the enemy, which counts once as a kill.
		if(CurrentHealth > 0){
			Constant.EnemyDeathCount++;
			Constant.enemyDeathStreek++;
			float fullHealth = BaseHealth+Constant.getEnemyHealth(Constant.CURRENT_LVL);
			Constant.enemySurvivalScore += fullHealth < 1000 ? fullHealth/(Constant.MIN_ENEMY_HEALTH*1.5f) : fullHealth/400;
			// Zeroing health makes later bullets and InflictDamage treat the enemy as dead and
			// count nothing more.
			currentHealth = 0;
		}
		if(deathAnimation!=null){
			if(ArrowAndText != null){
				ArrowAndText.SetActive(false);
				if(!TutorialManager.isBonusDestroyed)
					TutorialManager.onDestroyBonus();
				else
					TutorialManager.onDestroyUnits();
			}
			
			collider.enabled=false;
			deathAnimation.gameObject.SetActive(true);
			deathAnimation.SetFrame(0);
			deathAnimation.PlayFrom(0);
			Constant.getSoundManager().playSound(Constant.Sounds.ENEMYDIE);
			// When the shared streak exceeds the manager's streekCount, a pickup appears here and
			// the streak restarts at zero; with streekCount 5, a streak of 6 is needed.
			if(objPickManager != null){
				if(Constant.enemyDeathStreek>objPickManager.streekCount)	{
					objPickManager.showPickUp(false,new Vector3(transform.position.x,transform.position.y,transform.position.z));
					
					Constant.enemyDeathStreek=0;
				}
			}
		}
		else{
			
			gameObject.SendMessage ("AnimationEnded");
		}
	}
	
	/// <summary>
	/// Looks up the PickUpManager on the object tagged as the enemy spawner, returning null when
	/// there is no such object.
	/// </summary>
	public PickUpManager getPickUpManager () {
		
		GameObject enemySpanwer = GameObject.FindGameObjectWithTag (Constant.TAGS.ENEMY_SPAWNER);
		
		if (enemySpanwer != null) {
			return enemySpanwer.GetComponent<PickUpManager>();
		} else {
			return null;
		}
	}
	
	private void DestructionOverride()
	{
		collider.enabled = false;
		deathAnimation.gameObject.SetActive(true);
		deathAnimation.SetFrame(0);
		deathAnimation.PlayFrom(0);
		Constant.getSoundManager().playSound(Constant.Sounds.ENEMYDIE);
	}
	
	/// <summary>
	/// Stops every coroutine on this component, including any pending burningEnemy damage.
	/// </summary>
	void hitColorFlash (Color target) {
		StopAllCoroutines();
	}
}
