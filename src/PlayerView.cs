/*
 * Drives the player character by reading touches to glide it toward a tapped point in the move
 * zone, playing Spine animations by index, and reacting to 2D collisions with enemy skill damage
 * or item pickups. Health, mana, bounds and game flags live on a GameView that Awake finds by
 * name. Start then caches the transform and skill references and slides the hero in from the left
 * of the camera view. Hits go through TakeDamage, which updates the shared health and ends the
 * game at zero. Pickups and hits send "changehealth" or "changemana" notifications so other
 * receivers can refresh.
 */
using System.Collections;
using System.Collections.Generic;
using Core.Model;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using Spine.Unity;

public class PlayerView : cfxNotificationIntegratedReceiver
{
    [HideInInspector]
    public string nameAnimation;
    public LayerMask masklayer;

    [HideInInspector]
    public SkeletonAnimation skeletonAnimation;

    [HideInInspector]
    public GameView gameView;

    [HideInInspector]
    public ActionSkill actionSkill;

    [HideInInspector]
    public CameraShake camShake;

    public HandlerPlayer handlerPlayer;

    public UnityEngine.AnimationState animationState;

    public CapsuleCollider2D capsulecoll;

    public List<Skill> lstSkill;

    [Header("POS SKILL BONE/ EFFECT / COLLIDER")]
    [Space(10)]
    public GameObject posCenterHand;

    public GameObject posHandSkill;

    public GameObject posSkillKi;

    public GameObject posSkillFinal;

    public GameObject eff_VanNC;

    public GameObject eff_TuSkill;

    public GameObject eff_HandL;

    public GameObject eff_HandR;

    public GameObject eff_lighting;

    public GameObject eff_khienbaove;

    public GameObject coll_HandL;

    public GameObject coll_HandR;

    public GameObject coll_LegL;

    public GameObject collLegR;

    [Header("STATES")]
    [Space(10)]
    public bool isMoving;

    public bool isSpecialSkill;

    public bool isTransform;

    public bool isNormalSkill;

    public bool isAttackMelee;

    public bool isShield;

    [Header("VALUE USES")]
    [Space(10)]
    public int levelTransform;

    public float speed_Move;

    public bool spotted;

    public GameObject skill;

    private Vector3 endPoint;

    [HideInInspector]
    public Transform trans;

    public Vector3 posCurrent;

    private float dameHit;

    /// <summary>
    /// ChangeAnimation indexes this array, so the order of entries fixes each animation id; for
    /// example, id 1 is idle_2 and id 11 is transform.
    /// </summary>
    [SerializeField]
    private readonly string[] _lstStrAnim = new string[]
    {
        "idle_1",
        "idle_2",
        "move_up",
        "move_down",
        "skill_1",
        "tu_skill_1",
        "skill_2",
        "skill_3",
        "skill_melee_1",
        "skill_melee_2",
        "skill_melee_3",
        "transform",
        "block",
        "tu_skill_4",
        "skill_4",
        "skill_more",
        "tu_skill_more"
    };

    private ContactPoint2D[] contacts = new ContactPoint2D[2];

    private void Awake()
    {
        // Fails with a null reference if no object named GameManager exists or it has no GameView,
        // and Start relies on gameView being set here.
        gameView = GameObject.Find("GameManager").GetComponent<GameView>();
        skeletonAnimation = GetComponent<SkeletonAnimation>();
    }

    private void Start()
    {
        trans = transform;
        camShake = CameraShake.instance;
        actionSkill = gameView.actionSkill;
        StartCoroutine(MoveOnStartPos());
    }

    public override void OnNotification(string notificationName)
    {
        base.OnNotification(notificationName);
    }

    /// <summary>
    /// Replaces whatever plays on Spine track 0, and idAnim must lie in 0 to 16.
    /// </summary>
    public void ChangeAnimation(int idAnim, bool isLoop)
    {
        nameAnimation = _lstStrAnim[idAnim];
        skeletonAnimation.state.SetAnimation(0, nameAnimation, isLoop);
    }

    /// <summary>
    /// Tweens the hero over 0.4 s to y 0 and to an x two units inside the camera's left edge; with
    /// the camera at x 0 and a width of 16, the target x is 0 - 8 + 2 = -6. The coroutine ends
    /// after 0.2 s without waiting for the tween to arrive.
    /// </summary>
    private IEnumerator MoveOnStartPos()
    {
        float clampCamL = Camera.main.transform.position.x - CameraShake.CAMERA_WIDTH / 2f + 2f;
        transform.DOMove(new Vector2(clampCamL, 0f), 0.4f).SetEase(Ease.Linear);
        yield return new WaitForSeconds(0.2f);
    }

    private void FixedUpdate()
    {
        transform.position = trans.position;
        // Movement runs only while the game is running, no special skill or melee attack is
        // active, the map is not changing, and a touch exists that is not over UI.
        if (!isSpecialSkill && gameView.gameManager.isStartGaming && !gameView.gameManager.isEndGame && !gameView.isChangeMap && !isAttackMelee && Input.touchCount > 0 && !IsPointerOverUIObject())
        {
            RaycastHit hit;
            Ray ray = gameView.cam.ScreenPointToRay(Input.GetTouch(0).position);
            // Physics.Raycast is the 3D query, so the tapped surface needs a 3D collider on a
            // layer in masklayer and the moveZone tag to become the new target.
            if (Physics.Raycast(ray, out hit, float.PositiveInfinity, masklayer) && hit.collider.gameObject.tag == "moveZone" && hit.collider.gameObject.tag != "Enemy")
            {
                isMoving = true;
                endPoint = hit.point;
            }
            if (isMoving && !Mathf.Approximately(Vector3.Distance(trans.position, endPoint), 0f))
            {
                // The Lerp fraction is deltaTime * 60 / (speed_Move * distance), so each tick
                // covers about deltaTime * 60 / speed_Move units whatever the distance. With
                // deltaTime 0.02, speed_Move 2 and distance 3, t is 0.2 and the hero moves 0.6
                // units. Once t reaches 1, Lerp lands exactly on endPoint.
                trans.position = Vector3.Lerp(trans.position, endPoint, Time.deltaTime * 60f / (speed_Move * Vector3.Distance(trans.position, endPoint)));
            }
            // Keeps the hero inside the GameView bounds and forces z to 0 on every tick that
            // passes the gate, even without a new target.
            trans.position = new Vector3(Mathf.Clamp(trans.position.x, gameView.xMin, gameView.xMax), Mathf.Clamp(trans.position.y, gameView.yMin, gameView.yMax), 0f);
        }
        else
        {
            // Pins the target to the current position, so an old target is not resumed once
            // movement is allowed again.
            endPoint = transform.position;
        }
    }

    /// <summary>
    /// Reports a hit from any EventSystem raycaster at Input.mousePosition, whichever object it is.
    /// </summary>
    private bool IsPointerOverUIObject()
    {
        PointerEventData eventDataCurrentPosition = new PointerEventData(EventSystem.current);
        eventDataCurrentPosition.position = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
        List<RaycastResult> result = new List<RaycastResult>();
        EventSystem.current.RaycastAll(eventDataCurrentPosition, result);
        return result.Count > 0;
    }

    public void ActionSkill(int index)
    {
        handlerPlayer.HandlerSkill(index);
    }

    /// <summary>
    /// Picks an aim angle from the row gap between the player and the last child of the enemy list.
    /// A gap of 2 gives ±30 and any other nonzero gap gives ±15, with the sign negative when the
    /// player's index is higher; for example, player 3 and enemy 1 give -30. The same row gives 0,
    /// and an empty enemy list makes GetChild(-1) throw.
    /// </summary>
    public int AngleSkill()
    {
        int angle = 0;
        int childCount = gameView.obj_LstEnemy.transform.childCount;
        int indexPosChange = gameView.obj_LstEnemy.transform.GetChild(childCount - 1).GetComponent<EnemyView>().indexPosChange;
        if (gameView.indexPosPlayer > indexPosChange)
        {
            int distanceAbove = gameView.indexPosPlayer - indexPosChange;
            angle = distanceAbove == 2 ? -30 : -15;
        }
        else if (gameView.indexPosPlayer < indexPosChange)
        {
            int distanceBelow = indexPosChange - gameView.indexPosPlayer;
            angle = distanceBelow == 2 ? 30 : 15;
        }
        else
        {
            angle = 0;
        }
        return angle;
    }

    public void Block(int stt)
    {
        handlerPlayer.HandlerBlockStates(stt);
    }

    /// <summary>
    /// Clears the three skill flags, hides the effects and all four hit colliders, then loops
    /// idle_2.
    /// </summary>
    public void RebornHero()
    {
        isAttackMelee = false;
        isSpecialSkill = false;
        isNormalSkill = false;
        ControllerEff(false, false, false, false);
        eff_TuSkill.SetActive(false);
        ControlCollision(false, false, false, false);
        ChangeAnimation(1, true);
    }

    /// <summary>
    /// After 0.1 s, turns on the shield effect, and for 15 s OnCollisionEnter2D ignores enemy
    /// skills. A second pickup starts another coroutine, and whichever finishes first drops the
    /// shield.
    /// </summary>
    public IEnumerator IEOpenShield()
    {
        yield return new WaitForSeconds(0.1f);
        eff_khienbaove.SetActive(true);
        isShield = true;
        yield return new WaitForSeconds(15f);
        isShield = false;
        eff_khienbaove.SetActive(false);
    }

    public void ControllerEff(bool isEff_handL, bool isEff_handR, bool isEff_VanNC, bool isEff_light)
    {
        eff_HandL.SetActive(isEff_handL);
        eff_HandR.SetActive(isEff_handR);
        eff_VanNC.SetActive(isEff_VanNC);
        // Only eff_lighting may be left unassigned; the other three effects must exist.
        if (eff_lighting != null)
        {
            eff_lighting.SetActive(isEff_light);
        }
    }

    public void ControlCollision(bool isHandL, bool isHandR, bool isLegL, bool isLegR)
    {
        coll_HandL.SetActive(isHandL);
        coll_HandR.SetActive(isHandR);
        coll_LegL.SetActive(isLegL);
        collLegR.SetActive(isLegR);
    }

    public void TakeDamage(float dame, Vector2 point, bool isSpecial)
    {
        // A hit that gets past this check always resets the combo counter, even when it deals no
        // damage.
        if (gameView.gameManager.isEndGame || gameView.isChangeMap)
        {
            return;
        }
        GameObject hitEff = null;
        // Subtracts only while health is positive, then clamps at zero; health 5 and dame 8 give
        // -3, which is reset to 0 and takes the death branch.
        if (gameView.Health > 0f)
        {
            gameView.Health -= dame;
        }
        if (gameView.Health < 0f)
        {
            gameView.Health = 0f;
        }
        gameView.CountCombo = 0;
        if (gameView.Health == 0f)
        {
            // On death this shakes the camera, plays slow motion, the death sound and voice and
            // the large hit effect, then flags and runs the end of game before deactivating the
            // hero.
            camShake.ShakeCamera(6f, 0.5f);
            gameView.gameManager.PlaySlowMotionEffect(0.4f, 1.25f);
            Singleton<ListSound>.Instance.playSound(Singleton<ListSound>.Instance.soundHit[1]);
            Singleton<ListVoice>.Instance.playSound(Singleton<ListVoice>.Instance.voice_Skill[6]);
            hitEff = Instantiate(gameView.actionSkill.lstEffHit_Goku[2], point, Quaternion.identity);
            gameView.gameManager.isEndGame = true;
            gameView.gameManager.SetEndgame();
            StopCoroutine(IEOpenShield());
            ControllerEff(false, false, false, false);
            gameObject.SetActive(false);
        }
        else
        {
            if (isSpecial)
            {
                // Special hits also start the event animator effect and use the second hit prefab.
                gameView.eventAnimator.OnStartEff();
                hitEff = Instantiate(gameView.actionSkill.lstEffHit_Goku[1], point, Quaternion.identity);
            }
            else
            {
                hitEff = Instantiate(gameView.actionSkill.lstEffHit_Goku[0], point, Quaternion.identity);
            }
            Singleton<ListSound>.Instance.playSound(Singleton<ListSound>.Instance.soundHit[0]);
        }
        // Every branch assigns hitEff, and the effect is removed after 0.8 s.
        Destroy(hitEff, 0.8f);
    }

    private void OnCollisionEnter2D(Collision2D coll)
    {
        // Each tag check is independent, and a collider carries one tag, so at most one branch
        // runs. Skill hits are skipped during a map change or while shielded, and TakeDamage
        // itself returns early once the game has ended.
        if (coll.gameObject.tag == "enemy_skillsingle" && !gameView.isChangeMap && !isShield)
        {
            // Damage is EN_dameSkill1 percent of maxManaEnemy; for example, 20 and 500 give 0.2 *
            // 500 = 100.
            dameHit = gameView.EN_dameSkill1 * 0.01f;
            TakeDamage(gameView.maxManaEnemy * dameHit, coll.contacts[0].point, false);
            sendNotification("changehealth");
        }
        if (coll.gameObject.tag == "enemy_skillmulti" && !gameView.isChangeMap && !isShield)
        {
            dameHit = gameView.EN_dameSkill2 * 0.01f;
            TakeDamage(gameView.maxManaEnemy * dameHit, coll.contacts[0].point, false);
            sendNotification("changehealth");
        }
        if (coll.gameObject.tag == "enemy_skillspecial" && !gameView.isChangeMap && !isShield)
        {
            dameHit = gameView.EN_dameSkill3 * 0.01f;
            TakeDamage(gameView.maxManaEnemy * dameHit, coll.contacts[0].point, true);
            sendNotification("changehealth");
        }
        if (coll.gameObject.tag == "item_rgmana" && !gameView.gameManager.isEndGame && !gameView.isChangeMap)
        {
            // Refills mana to full, plays UI sound 4, shows the pickup effect for 1 s and destroys
            // the item.
            gameView.Mana = gameView.MaxManaPL;
            sendNotification("changemana");
            gameView.gameManager.soundUI.PlayListSoundUi(4);
            GameObject effect = Instantiate(gameView.actionSkill.eff_dau, transform.position, Quaternion.identity);
            Destroy(effect, 1f);
            Destroy(coll.gameObject);
        }
        if (coll.gameObject.tag == "item_rghealth" && !gameView.gameManager.isEndGame && !gameView.isChangeMap)
        {
            gameView.Health = gameView.MaxHealth;
            sendNotification("changehealth");
            gameView.gameManager.soundUI.PlayListSoundUi(4);
            GameObject effect = Instantiate(gameView.actionSkill.eff_dau, transform.position, Quaternion.identity);
            Destroy(effect, 1f);
            Destroy(coll.gameObject);
        }
        if (coll.gameObject.tag == "item_rgall" && !gameView.gameManager.isEndGame && !gameView.isChangeMap)
        {
            gameView.Mana = gameView.MaxManaPL;
            gameView.Health = gameView.MaxHealth;
            gameView.gameManager.soundUI.PlayListSoundUi(4);
            sendNotification("changehealth");
            sendNotification("changemana");
            GameObject effect = Instantiate(gameView.actionSkill.eff_dau, transform.position, Quaternion.identity);
            Destroy(effect, 1f);
            Destroy(coll.gameObject);
        }
        if (coll.gameObject.tag == "item_rgcoin" && !gameView.gameManager.isEndGame && !gameView.isChangeMap)
        {
            // The reward grows by 3 per level as 30 + 3 * LevelCurrent, truncated to an int; level
            // 5 gives 45.
            int coin = (int)(30f + 30f * ConfigManager.instance.LevelCurrent * 0.1f);
            gameView.gameManager.AddCoin(coin);
            gameView.gameManager.soundUI.PlayListSoundUi(5);
            gameView.gameManager.UpdateGold();
            GameObject effect = Instantiate(gameView.actionSkill.eff_coins, coll.contacts[0].point, Quaternion.identity);
            Destroy(effect, 1f);
            Destroy(coll.gameObject);
        }
        if (coll.gameObject.tag == "item_khien" && !gameView.gameManager.isEndGame && !gameView.isChangeMap)
        {
            GameObject effect = Instantiate(gameView.actionSkill.eff_dau, coll.contacts[0].point, Quaternion.identity);
            gameView.gameManager.soundUI.PlayListSoundUi(4);
            Destroy(effect, 1f);
            Destroy(coll.gameObject);
            // Shield items start the IEOpenShield timer after showing the pickup effect at the
            // contact point.
            StartCoroutine(IEOpenShield());
        }
    }
}
