/*
 * Drives one enemy unit in battle: it moves the unit between positions held by the game view,
 * plays its Spine animations, lets a tap on it fire a player skill, and applies player hits both
 * to its own health and to a shared enemy health pool on the game view. Each frame, Update asks
 * the AI states object to move and attack while play is running and no special hit or special
 * skill is active; otherwise it counts down a stun. Collisions with tagged player skill objects
 * pick the damage and hit style and pass them to TakeDamage. TakeDamage updates the bar, spawns
 * damage text and effects, and may end the game, advance the wave, or destroy the enemy. Start and
 * MoveStart rely on the view, collider and managers cached by Awake and GetManager.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG;
using DG.Tweening;
using EnergyBarToolkit;
using UnityEngine.UI;
using Random = UnityEngine.Random;
using Spine.Unity;
using System;
using UnityEngine.EventSystems;

public class EnemyView : cfxNotificationIntegratedReceiver
{
    [Header("CLASS LOCAL")]
    [Space(10)]
    public SkeletonAnimation skeleton;
    public HandlerEnemy handlerEnemy;
    public AIStates aiStates;
    [HideInInspector] public CameraShake camShake;
    [HideInInspector] public Transform trans;
    /// <summary>
    /// Its lstSkill count decides how SetAttack picks a skill index.
    /// </summary>
    [HideInInspector] public Enemy enemy = new Enemy();

    [Header("POS BONE SKILL / EFFECT")]
    [Space(10)]
    public GameObject posCenterHand;
    public GameObject posHandSkill;
    public GameObject eff_Hand_L;
    public GameObject eff_Hand_R;
    public GameObject eff_skill_boss;
    public Transform pos_Pet;
    public GameObject pet;

    [Header("VARIABLES DATA")]
    [Space(10)]
    public int ID;
    public int indexInList;
    /// <summary>
    /// Seconds of tween time per world unit of distance in Move.
    /// </summary>
    public float TimetoChange = 0.09f;
    public float normalRate;
    public float attackRate;
    /// <summary>
    /// This enemy's own remaining health, separate from the shared pool gameView.HealthEnemy;
    /// healthDefault is the denominator for the bar percentage.
    /// </summary>
    public float heath;
    public float healthDefault;
    /// <summary>
    /// Move sets this to tween duration plus normalRate; ResetAfterHit puts it back to 0.5.
    /// </summary>
    public float nextMove = 0.5f;
    public string percentSkill;
    public string Dame;
    /// <summary>
    /// Update calls aiStates.InitMove only when this equals 1.
    /// </summary>
    public int canMove;
    /// <summary>
    /// Only an enemy with Wave 1 starts its entry move from Start.
    /// </summary>
    public int Wave;
    public int indexPosFirst;
    /// <summary>
    /// Weights handed to RandomByWeight in SetAttack; PercentSkill3 is used only when the enemy has
    /// three skills.
    /// </summary>
    public int PercentSkill1;
    public int PercentSkill2;
    public int PercentSkill3;

    [Header("STATES")]
    [Space(10)]
    public bool isMoving;
    public bool isAttack;
    public bool isSkill;
    /// <summary>
    /// Set by a special-skill-3 hit; while true, Update skips the AI and runs the stun countdown
    /// instead.
    /// </summary>
    public bool isHitSpecial;
    public bool isUseSkillSpecial;
    public bool isChange;
    public bool isMoveTarget;

    [Header("VALUE USES")]
    [Space(10)]
    public int indexPosChange;
    [HideInInspector] public int indexPos;

    private string nameAnimation;
    private RandomByWeight randombyWeight;
    /// <summary>
    /// Counted down in unscaled time, so slow-motion effects do not lengthen the stun.
    /// </summary>
    private float timeStun = -1;
    private float timeRateClick = 0.5f;
    /// <summary>
    /// Indexed by idAnim in ChangeAnimation. Indices 0 and 1 are both "idle", so IDs 14 and 15 can
    /// swap index 1 to "idle_2" while index 0 keeps "idle".
    /// </summary>
    private readonly string[] lstStrAnim = { "idle", "idle", "move_up", "move_down", "skill_1", "tu_skill_3", "skill_2", "skill_3" };

    //LOCAL USES
    private float dame;
    /// <summary>
    /// Earliest Time.time at which another tap on this enemy is accepted.
    /// </summary>
    private float timedelay;
    private ContactPoint2D[] contacts = new ContactPoint2D[2];
    public GameObject obj_Health;
    public EnergyBar energyBar;
    public Transform pointtxtdameTrans;
    public TextRenderUGUI txtrenderUGUI;
    [HideInInspector] public GameView gameView;
    private GameManager gameManager;
    [HideInInspector] private CapsuleCollider2D _coll;
    private bool isAddedCoin;
    /// <summary>
    /// TakeDamage reads index 0 for normal hits, 1 for special, 2 for the killing hit and 3 for
    /// melee.
    /// </summary>
    private GameObject[] lstEffHit;
    private ConfigManager configManager;

    void Awake()
    {
        skeleton = GetComponent<SkeletonAnimation>();
        // Looks up the scene object by the exact name "GameManager".
        gameView = GameObject.Find("GameManager").GetComponent<GameView>();
        _coll = GetComponent<CapsuleCollider2D>();
        camShake = gameView.camShake;
    }

    void GetManager()
    {
        // Fills each manager reference only once, so repeated calls are cheap.
        if (gameManager == null)
        {
            gameManager = GameManager.instance;
        }
        if (configManager == null)
        {
            configManager = ConfigManager.instance;
        }
    }

    // Use this for initialization
    void Start()
    {
        GetManager();
        randombyWeight = gameView.gameObject.GetComponent<RandomByWeight>();
        trans = transform;
        if(obj_Health != null)
        {
            energyBar = obj_Health.GetComponent<EnergyBar>();
        }
        
        // Hero indices 1 and 2 take the same hit-effect list.
        switch (ConfigManager.instance.IndexHero)
        {
            case 1:
                lstEffHit = gameView.actionSkill.lstHit_EnemyByGoku;
                break;
            case 2:
                lstEffHit = gameView.actionSkill.lstHit_EnemyByGoku;
                break;
        }
        if (Wave == 1)
        {
            MoveStart();
        }

    }

    void MoveStart()
    {
        _coll.enabled = true;
        if (Wave == 1)
        {
            StartCoroutine(gameManager.MoveObjectTodir(gameObject, gameView.lstPosEnemy[indexPosFirst], 2, 1));
        }
    }

    public void Move(int i)
    {
        nextMove = 0;
        isMoving = true;
        float distanceMove = Vector3.Distance(transform.position, gameView.lstPosEnemy[i]);
        // Example: distance 5 and TimetoChange 0.09 give a 0.45 s tween; with normalRate 1,
        // nextMove becomes 1.45.
        nextMove = distanceMove * TimetoChange + normalRate;
        // The linear tween's OnComplete clears isMoving, which marks when the move has finished.
        transform.DOMove(gameView.lstPosEnemy[i], distanceMove * TimetoChange).SetEase(Ease.Linear).OnComplete(() =>
        {
            isMoving = false;
        });
    }

    public void ActiveEffHand(bool isActive)
    {
        eff_Hand_L.SetActive(isActive);
        eff_Hand_R.SetActive(isActive);
    }

    // Update is called once per frame
    void Update()
    {
        // The AI runs only while a game is active, not over, not changing map, and the enemy is
        // neither stunned nor using its special skill.
        if (gameManager.isStartGaming && !gameManager.isEndGame && !gameView.isChangeMap && !isHitSpecial && !isUseSkillSpecial)
        {
            if (canMove == 1)
            {
                aiStates.InitMove();
            }
            if (!isSkill)
            {
                aiStates.InitAttack();
            }
        }
        else if (isHitSpecial)
        {
            // This branch runs only when the AI gate above failed and the stun flag is set; once
            // timeStun is spent, the flag clears and the AI resumes next frame.
            if (timeStun > 0)
            {
                timeStun -= Time.unscaledDeltaTime;
            }
            else
            {
                isHitSpecial = false;
            }
        }

        if (Input.GetMouseButtonUp(0) && !IsPointerOverUIObject())
        {
            RaycastHit hit;
            Ray ray = gameView.cam.ScreenPointToRay(Input.mousePosition);
            float maxRayDistance = Mathf.Infinity;
            // Restricts the ray to layer index 2 only.
            int layerMask = 1 << 2;
            // The 3D physics raycast checks that the tap hit this enemy and enforces timeRateClick
            // between taps.
            if (Physics.Raycast(ray, out hit, maxRayDistance, layerMask) && hit.collider.gameObject.tag != "moveZone" && hit.collider.gameObject.tag == "Enemy" && hit.collider.gameObject == gameObject && Time.time >= timedelay)
            {
                // Sets the same cooldown as OnMouseDown, so a tap seen by both paths fires the
                // skill only once within timeRateClick.
                timedelay = Time.time + timeRateClick;
                gameView.OnClickSkill(5);
                gameView.vt_Atkmelee = transform.position;
            }
        }
    }

    /// <summary>
    /// A second tap path through Unity's mouse events on this object's collider, gated by the same
    /// UI check and cooldown.
    /// </summary>
    private void OnMouseDown()
    {
        if (!IsPointerOverUIObject() && Time.time >= timedelay)
        {
            timedelay = Time.time + timeRateClick;
            gameView.OnClickSkill(5);
            gameView.vt_Atkmelee = transform.position;
        }
    }

    /// <summary>
    /// True when any UI element lies under the pointer, so taps on UI do not reach the enemy.
    /// </summary>
    private bool IsPointerOverUIObject()
    {
        PointerEventData _pointerEventData = new PointerEventData(EventSystem.current);
        _pointerEventData.position = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
        List<RaycastResult> results = new List<RaycastResult>();
        EventSystem.current.RaycastAll(_pointerEventData, results);
        return results.Count > 0;
    }

    /// <summary>
    /// Callers pass damage already scaled by the skill type; isSpecial and isAtkMelee choose the
    /// effect and sound for a surviving enemy.
    /// </summary>
    public void TakeDamage(float dame, Vector2 point, bool isSpecial, bool isAtkMelee)
    {
        if (!gameView.gameManager.isEndGame && !gameView.isChangeMap)
        {
            GameObject hitEff = null;

            // Caps damage at this enemy's remaining health, so the shared pool loses at most what
            // it had. Example: heath 30 and dame 50 give dame 30.
            if (dame >= heath)
            {
                dame = heath;
            }
            if (gameView.HealthEnemy > 0)
            {
                gameView.HealthEnemy -= dame;
            }
            // A pool below 1 snaps to 0 and also zeroes this enemy's health, which routes it into
            // the death branch below.
            if (gameView.HealthEnemy < 1)
            {
                gameView.HealthEnemy = 0;
                heath = 0;
            }
            sendNotification("changehealthEnemy");
            heath -= dame;
            // Bar value is an integer percentage. Example: heath 25 of healthDefault 100 gives 25.
            // heath can go below zero here after the snap above and is clamped only afterwards.
            energyBar.valueCurrent = (int)((heath / healthDefault) * 100);
            // Range with int arguments excludes the upper bound, so rand is 180 to 199; dame 10
            // with rand 185 shows 1850.
            int rand = UnityEngine.Random.Range(180,200);

            txtrenderUGUI.InstanceObject((int)(dame * rand), pointtxtdameTrans);
            Debug.Log("heal current_" + heath + "_boss_" + ID + "_healAll_" + gameView.HealthEnemy);
            gameView.CountCombo++;
            if (heath < 0)
            {
                heath = 0;
            }
            //hit effect
            if (gameView.WaveCurrent == gameView.MaxWave)
            {
                if (gameView.HealthEnemy == 0)
                {
                    gameView.gameManager.voiceEnemy.PlaySound(1);//sound
                    camShake.ShakeCamera(6f, 0.5f);
                    gameManager.PlaySlowMotionEffect(0.4f,1.25f);
                    gameView.ManaEnemy = 0;
                    gameManager.formInfor.img_ManaEn.fillAmount = 0;
                    gameManager.isEndGame = true;
                    gameManager.SetEndgame();
                }
                else if (isSpecial)
                {
                    gameView.eventAnimator.OnStartEff();
                    // Special hits trigger slow motion only once the pool is below half its
                    // maximum.
                    if (gameView.HealthEnemy < gameView.MaxHealthEnemy/2)
                    {
                        gameManager.PlaySlowMotionEffect(0.3f,1.25f);
                    }
                }
            }
            else
            {
                if (gameView.HealthEnemy == 0)
                {
                    gameView.gameManager.voiceEnemy.PlaySound(1);//sound
                    gameView.WaveCurrent++;
                    isChange = true;
                    gameView.NextWave(gameView.WaveCurrent);
                }
            }

            // Death path: removes the collider, plays sounds, spawns the death effect and coins,
            // then destroys this object (and the pet for ID 19).
            if (heath == 0)
            {
                Destroy(GetComponent<CapsuleCollider2D>());
                gameView.gameManager.soundEffectEnemy.PlaySound(4);//sound
                gameView.gameManager.voiceEnemy.PlaySound(4);//reaction_mon
                GetComponent<CapsuleCollider2D>().enabled = false;
                hitEff = Instantiate(lstEffHit[2], point, Quaternion.identity);
                gameManager.InstanceCoins(gameView.actionSkill.eff_coins,point,0.5f, 1.5f);
                if (ID == 19)
                {
                    Destroy(pet);
                }
                Destroy(gameObject);
            }
            else
            {
                if (isSpecial)
                {
                    hitEff = Instantiate(lstEffHit[1], point, Quaternion.identity);
                    camShake.ShakeCamera(6f, 0.5f);
                }
                else if (isAtkMelee)
                {
                    hitEff = Instantiate(lstEffHit[3], point, Quaternion.identity);
                    gameView.gameManager.soundEffectEnemy.PlaySound(8);//sound
                }
                else
                {
                    hitEff = Instantiate(lstEffHit[0], point, Quaternion.identity);
                    // sound hit
                    gameView.gameManager.soundEffectEnemy.PlaySound(5);//sound
                    gameView.gameManager.voiceEnemy.PlaySound(3);//reaction_mon
                }

            }
            // Every branch above assigns hitEff, so the effect always exists here and is removed
            // after 1 second.
            Destroy(hitEff, 1f);
        }

    }

    /// <summary>
    /// One skill always gives index 0; two or three skills use the weighted pick; any other count
    /// falls back to index 0.
    /// </summary>
    public void SetAttack()
    {
        int count = enemy.lstSkill.Count;
        int index = 0;
        switch (count)
        {
            case 1:
                index = 0;
                break;
            case 2:
                index = randombyWeight.RandomTwoSetElement(PercentSkill1, PercentSkill2);
                break;
            case 3:
                index = randombyWeight.RandomThreeSetElement(PercentSkill1, PercentSkill2, PercentSkill3);
                break;
        }
        handlerEnemy.HandlerSkill(index);
    }

    /// <summary>
    /// Sets the animation on track 0, replacing whatever that track was playing.
    /// </summary>
    public void ChangeAnimation(int idAnim, bool isLoop)
    {
        nameAnimation = lstStrAnim[idAnim];
        if (ID == 14 || ID == 15)
        {
            if (idAnim == 1)
            {
                nameAnimation = "idle_2";
            }
            if (idAnim == 5)
            {
                nameAnimation = "tu_skill_4";
            }
        }
        skeleton.state.SetAnimation(0, nameAnimation, isLoop);
    }

    void OnCollisionEnter2D(Collision2D coll)
    {
        switch (coll.gameObject.tag)
        {
            case "player_skillMuti":
                InforDameSkill dameSkillMuti = coll.collider.GetComponent<InforDameSkill>();
                if (dameSkillMuti != null)
                {
                    dame = dameSkillMuti.damage;
                }
                // The int cast drops any fractional part of the skill's damage.
                TakeDamage((int)dame, coll.contacts[0].point, false, false);
                break;
            case "player_skillsingle":
                InforDameSkill dameSkillSingle = coll.collider.GetComponent<InforDameSkill>();
                if (dameSkillSingle != null)
                {
                    dame = dameSkillSingle.damage;
                }
                TakeDamage((int)dame, coll.contacts[0].point, false, false);
                // Pooled projectiles hide child 1 and go back to the pool; others are destroyed.
                if (coll.gameObject.GetComponent<SkillCollisioControl>().isPooling)
                {
                    coll.gameObject.transform.GetChild(1).gameObject.SetActive(false);
                    ObjectPoolExtensions.Recycle(coll.gameObject);
                }
                else
                {
                    Destroy(coll.gameObject);
                }
                break;
            case "player_skillspecial1":
                // Special damage is a percentage of MaxManaPL. Example: dameSkillSpecial1 150 and
                // MaxManaPL 200 give 1.5 × 200 = 300.
                dame = (gameView.playerView.handlerPlayer.dameSkillSpecial1) * 0.01f;
                TakeDamage(gameView.MaxManaPL * dame, coll.contacts[0].point, true, false);
                break;

            case "player_skillspecial2":
                dame = (gameView.playerView.handlerPlayer.dameSkillSpecial2) * 0.01f;
                TakeDamage(gameView.MaxManaPL* dame, coll.contacts[0].point, true, false);
                // For character id 2 the projectile is left alive. Otherwise, if the hit object is
                // not a scene root, its direct parent is destroyed.
                if(gameView.character.id != 2)
                {
                    if (coll.transform.root != coll.transform)
                    {
                        Destroy(coll.transform.parent.gameObject);
                    }
                    else
                    {
                        Destroy(coll.gameObject);
                    } 
                }
                break;

            case "player_skillspecial3":
                dame = (gameView.playerView.handlerPlayer.dameSkillSpecial3) * 0.01f;
                // Uses the enemy's own position as the hit point, not the contact point.
                TakeDamage(gameView.MaxManaPL* dame, transform.position, true, false);
                isHitSpecial = true;
                // Two seconds of stun, counted down in Update.
                timeStun = 2;
                break;

            case "player_atkMelee":
                dame = (gameView.playerView.handlerPlayer.dameSkillMelee) * 0.01f;
                TakeDamage(gameView.MaxManaPL * dame, coll.contacts[0].point, false, true);
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// After t seconds, zeroes both AI timers and restores nextMove to its default.
    /// </summary>
    IEnumerator ResetAfterHit(float t)
    {
        yield return new WaitForSeconds(t);
        aiStates._nrmTimer = 0;
        aiStates._atTimer = 0;
        nextMove = 0.5f;
        
    }
}
