/*
 * Sets up and runs one battle: GameStart maps the configured hero index to a character, builds the
 * player from the "datagame" JSON resource, then builds the current level's enemies from the
 * "leveldata" resource and adds up their health and mana per wave. Wave 1 enemies fight at once,
 * while later-wave enemies are spawned with their EnemyView disabled until NextWave turns them on,
 * loads that wave's totals and sends "changehealthEnemy". CreateEnemy reads jsonvale, which only
 * CreatePlayer loads, so the player must be created before the level. Start or GameStart must run
 * GetManager before the cached managers are used. Skill input passes through OnClickSkill, and
 * CountCombo keeps the hit combo panel in step with its value.
 */
using Core.Model;
using Core.Util;
using DG.Tweening;
using DragonWarrior2.DataObject;
using EasyMobile;
using EnergyBarToolkit;
using LitJson;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameView : cfxNotificationIntegratedReceiver
{
    public bool isStarted;
    /// <summary>
    /// Set in Awake, so the most recent instance to wake is the one other code reaches.
    /// </summary>
    public static GameView instance;
    [Header("ENEMY")]
    [Space(10)]
    public int soBoss;
    /// <summary>
    /// Indexed by each enemy's indexPosFirst (the level's "indexpos") when NextWave walks it in, so
    /// every "indexpos" must be a valid index here.
    /// </summary>
    public Vector3[] lstPosEnemy;
    public Camera cam;
    public BackgroundManager bgManager;
    public EventAnimator eventAnimator;
    public bool isChangeMap;
    public Sprite[] lstBg;
    public GameObject[] lstHeroes_Pre;
    public TextRenderUGUI txt_dame;
    [Header("WAVES")]
    [Space(10)]
    public int WaveCurrent = 1;
    public int MaxWave;
    public GameObject obj_LstPlayer;
    public GameObject obj_LstEnemy;
    public TypeSkill typesSkill;
    public ActionSkill actionSkill;

    public float yMin = -6;
    public float yMax = 6;
    [HideInInspector]
    public Vector3 vt_Atkmelee;
    //bien camera shake
    public CameraShake camShake;

    //gameview ------manager
    public GameManager gameManager; //quan ly luong gameplay

    [Header("PLAYER")]
    [Space(10)]
    public GameObject thePlayer;
    public float MaxHealth;
    public float MaxManaPL;
    public float Health;
    public float Mana;
    public float HealthDefault;
    public float ManaDefault;
    bool isHoldButton;

    public int _countCombo;
    /// <summary>
    /// Each set with a value above zero shows the combo panel and replays its animation, so a new
    /// hit restarts it. Zero or less hides the panel. The counter text is refreshed either way:
    /// setting 3 shows the panel, plays "hitcomboanim" and writes "3".
    /// </summary>
    public int CountCombo
    {
        get
        {
            return _countCombo;
        }
        set
        {
            _countCombo = value;
            if (_countCombo > 0)
            {
                if (!gameManager.formInfor.obj_hitCombo.activeInHierarchy)
                {
                    gameManager.formInfor.obj_hitCombo.SetActive(true);
                }
                gameManager.formInfor.animHitCombo.Play("hitcomboanim");
            }
            else
            if (gameManager.formInfor.obj_hitCombo.activeInHierarchy)
            {
                gameManager.formInfor.obj_hitCombo.SetActive(false);
            }
            gameManager.formInfor.txt_countHitCombo.text = string.Empty + _countCombo;
        }
    }

    public Image img_Vegeta;
    public Image img_Goku;

    [HideInInspector]
    public Character character = new Character();
    public LevelData levelData = new LevelData();
    [HideInInspector]
    public PlayerView playerView;
    //De xac dinh pos du kick xem dang o day
    [HideInInspector]
    public int indexPosPlayer;
    /// <summary>
    /// Horizontal bounds, written by SetBoundaryWithAspect from the screen index.
    /// </summary>
    public float xMin;
    public float xMax;
    [HideInInspector]
    public bool isPlaying;
    [HideInInspector]
    public bool isSkill;
    [HideInInspector]
    public bool isSkill1;
    [HideInInspector]
    public bool isAtkMelee;
    [HideInInspector]
    public bool isHitted;
    [HideInInspector]
    public bool isBlock;
    [SerializeField]
    float Timespeed;
    //ENEMY 
    public List<Enemy> lstEnemy = new List<Enemy>();
    /// <summary>
    /// For wave 1 these sum every wave-1 enemy in CreateLevel. NextWave replaces them with the
    /// stored wave totals.
    /// </summary>
    public float MaxHealthEnemy;
    public float maxManaEnemy;
    public float HealthEnemy;
    public float ManaEnemy;
    [HideInInspector]
    public RandomByWeight rdScript;
    private HealthEnemyManager _headHealthEnemyManager;
    ConfigManager configManager;
    //Dame SKiil Da Nhan
    public int EN_dameSkill1;
    public int EN_dameSkill2;
    public int EN_dameSkill3;
    [Header("EFFECT")]
    [Space(10)]
    public GameObject eff_Teleport;
    public GameObject eff_dame;
    int indexHero;
    float timeHold;// unused
    LitJson.JsonData jsonvale;
    LitJson.JsonData jsonvalueLevel;
    public int indexChooseAtkMelee;
    string nameHeroLoad;
    public GameObject obj_tu;
    public CharacterEnum typesCharacters;// unused
    void Awake()
    {
        //khoi tao
        instance = this;
        // Stays null unless a RandomByWeight component sits on this same GameObject.
        rdScript = GetComponent<RandomByWeight>();
    }

    /// <summary>
    /// Fills each cached singleton only while its field is null, so repeated calls are cheap and
    /// keep any reference already assigned.
    /// </summary>
    public void GetManager()
    {
        if (_headHealthEnemyManager == null)
        {
            _headHealthEnemyManager = HealthEnemyManager.instance;
        }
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
        SetBoundaryWithAspect(SetAspectRatio.current.indexScreen);
        // CreatePlayer checks this flag: before Start finishes, a new player walks in from its
        // start point, and afterwards it appears in place behind a two-second shield.
        isStarted = true;
    }
    public void GameStart()
    {
        GetManager();
        // Hero index 1 creates character 0 and index 2 creates character 2. Any other value
        // creates no player and leaves playerView as it was.
        switch (configManager.IndexHero)
        {
            case 1:
                CreatePlayer(0);
                break;
            case 2:
                CreatePlayer(2);
                break;
        }


        gameManager.SetNameChar(playerView.levelTransform + 1);
        //lay level hien tai load level
        CreateLevel(configManager.LevelCurrent);
    }
    /// <summary>
    /// Opens the title form with id 1. It also sets isEndGame, and after that OnClickSkill ignores
    /// skill input.
    /// </summary>
    public void CheckWin()
    {
        gameManager.formTitle.idTitle = 1;
        gameManager.formTitle.Open();
        gameManager.isEndGame = true;

    }

    /// <summary>
    /// w == 2 loads the wave 2 totals and any other w loads the wave 3 totals. The values replace
    /// the earlier enemy totals rather than adding to them.
    /// </summary>
    public void NextWave(int w)
    {
        HealthEnemy = w == 2 ? _headHealthEnemyManager.HealthWave2 : _headHealthEnemyManager.HealthWave3;
        MaxHealthEnemy = w == 2 ? _headHealthEnemyManager.HealthWave2 : _headHealthEnemyManager.HealthWave3;
        ManaEnemy = w == 2 ? _headHealthEnemyManager.ManaWave2 : _headHealthEnemyManager.ManaWave3;
        maxManaEnemy = w == 2 ? _headHealthEnemyManager.ManaWave2 : _headHealthEnemyManager.ManaWave3;
        sendNotification("changehealthEnemy");
        // Only enemies whose Wave equals w are turned on. The rest stay as they are.
        for (int i = 0; i < obj_LstEnemy.transform.childCount; i++)
        {
            EnemyView enemyview = obj_LstEnemy.transform.GetChild(i).GetComponent<EnemyView>();
            if (enemyview.Wave == w)
            {
                enemyview.enabled = true;
                // The collider comes on after the same two seconds the walk-in takes, so the enemy
                // can't be hit on its way in.
                StartCoroutine(DelayActiveCollider(enemyview));
                // Walks the enemy in to its first position after two seconds.
                StartCoroutine(gameManager.MoveObjectTodir(enemyview.gameObject, lstPosEnemy[enemyview.indexPosFirst], 2, 1));
                // CreateLevel already spawned a pet for an enemy with ID 19 in a later wave but
                // did not start it, so its attack starts here.
                if (enemyview.ID == 19)
                {
                    enemyview.pet.GetComponent<PetAction>().StartAttack(enemyview);
                }
                // "dame" is split on '-' and needs at least three parts: "10-20-30" gives skills
                // 1, 2 and 3 the values 10, 20 and 30.
                string[] dame = enemyview.Dame.Split('-');
                EN_dameSkill1 = Utils.GetInt(dame[0]);
                EN_dameSkill2 = Utils.GetInt(dame[1]);
                EN_dameSkill3 = Utils.GetInt(dame[2]);
            }
        }
    }
    /// <summary>
    /// Turns on the enemy's CapsuleCollider2D after a fixed two seconds.
    /// </summary>
    IEnumerator DelayActiveCollider(EnemyView ene)
    {
        yield return new WaitForSeconds(2f);
        ene.GetComponent<CapsuleCollider2D>().enabled = true;
    }
    void CreateLevel(int level)
    {
        string jsonEnemy = string.Empty;
        TextAsset levelAsset = Resources.Load("leveldata") as TextAsset;
        if (levelAsset != null)
        {
            jsonEnemy = levelAsset.ToString();
        }
        jsonvalueLevel = JsonMapper.ToObject(jsonEnemy);
        // PlayerPrefs.GetInt returns 0 when the key is missing, so the first chapter is used.
        // Chapter and level are array positions in the JSON, not the entry's "id".
        int chapter = PlayerPrefs.GetInt(UIConstant.GlobalData.chapterCurrent);
        LitJson.JsonData leveljson = jsonvalueLevel["data"]["chapter"][chapter]["level"][level];

        levelData.idLevel = Utils.GetInt(leveljson["id"].ToString());
        levelData.soBoss = Utils.GetInt(leveljson["soboss"].ToString());
        levelData.maxWave = Utils.GetInt(leveljson["soWave"].ToString());

        MaxWave = levelData.maxWave;
        soBoss = levelData.soBoss;

        gameManager.formInfor.countBoss.text = string.Empty + soBoss;

        // Each entry in "idBoss" becomes one Enemy model plus one spawned prefab.
        for (int i = 0; i < leveljson["idBoss"].Count; i++)
        {
            int idEnemy = Utils.GetInt(leveljson["idBoss"][i]["idEnemy"].ToString());

            Enemy enemy = CreateEnemy(idEnemy);
            enemy.normalrate = Utils.GetFloat(leveljson["idBoss"][i]["normalrate"].ToString());
            enemy.attackrate = Utils.GetFloat(leveljson["idBoss"][i]["attackrate"].ToString());
            enemy.canMove = Utils.GetInt(leveljson["idBoss"][i]["canMove"].ToString());
            enemy.wave = Utils.GetInt(leveljson["idBoss"][i]["wave"].ToString());
            enemy.posFirstStart = Utils.GetInt(leveljson["idBoss"][i]["indexpos"].ToString());
            enemy.Dame = leveljson["idBoss"][i]["dame"].ToString();
            enemy.health = Utils.GetInt(leveljson["idBoss"][i]["health"].ToString());
            enemy.mana = Utils.GetInt(leveljson["idBoss"][i]["mana"].ToString());
            enemy.PercentSkill = leveljson["idBoss"][i]["percentSkill"].ToString();
            levelData.lstEnemy.Add(enemy);
            // The prefab is loaded from Resources by the enemy's JSON name, so each name must
            // match a prefab under "Pre_Enemy".
            GameObject obj = Utils.CreateObjectFromResource("Pre_Enemy/" + enemy.name, gameManager.PosStartEnemy);
            Utils.SetParent(obj, obj_LstEnemy);
            EnemyView enemyview = obj.GetComponent<EnemyView>();
            enemyview.enemy = enemy;
            enemyview.indexInList = i;
            enemyview.ID = enemy.id;
            enemyview.canMove = enemy.canMove;
            enemyview.Wave = enemy.wave;
            enemyview.indexPosFirst = enemy.posFirstStart;
            enemyview.percentSkill = enemy.PercentSkill;
            enemyview.Dame = enemy.Dame;
            // Same dash format as "dame": "50-30-20" gives skill chances 50, 30 and 20.
            string[] percentSkill = enemy.PercentSkill.Split('-');
            enemyview.PercentSkill1 = Utils.GetInt(percentSkill[0]);
            enemyview.PercentSkill2 = Utils.GetInt(percentSkill[1]);
            enemyview.PercentSkill3 = Utils.GetInt(percentSkill[2]);
            // HealthMax adds up every enemy in all waves, on top of whatever value it already
            // held.
            _headHealthEnemyManager.HealthMax += enemy.health;
            enemyview.normalRate = enemy.normalrate;
            enemyview.attackRate = enemy.attackrate;
            enemyview.heath = enemy.health;
            enemyview.healthDefault = enemy.health;
            enemyview.canMove = enemy.canMove;
            // Skin overrides depend on the hero, the level and the enemy ID. For hero 2 and enemy
            // 15, a level missing from the switch falls back to "ssj_1".
            if (configManager.IndexHero == 1)
            {
                if (level == 30)
                {
                    if (enemyview.ID == 14)
                    {
                        enemyview.skeleton.Skeleton.SetSkin("ssj_5");
                    }
                }

            }
            else if (configManager.IndexHero == 2)
            {

                if (enemyview.ID == 15)
                {
                    switch (level)
                    {
                        case 4:
                            enemyview.skeleton.Skeleton.SetSkin("ssj_2");
                            break;
                        case 19:
                            enemyview.skeleton.Skeleton.SetSkin("ssj_4");
                            break;
                        case 22:
                            enemyview.skeleton.Skeleton.SetSkin("ssj_3");
                            break;
                        case 30:
                            enemyview.skeleton.Skeleton.SetSkin("ssj_5");
                            break;
                        case 35:
                            enemyview.skeleton.Skeleton.SetSkin("ssj_6");
                            break;
                        case 40:
                            enemyview.skeleton.Skeleton.SetSkin("ssj_10");
                            break;

                        case 41:
                            enemyview.skeleton.Skeleton.SetSkin("ssj_12");
                            break;
                        case 42:
                            enemyview.skeleton.Skeleton.SetSkin("ssj_14");
                            break;
                        default:
                            enemyview.skeleton.Skeleton.SetSkin("ssj_1");
                            break;


                    }
                }

            }

            obj.transform.parent = obj_LstEnemy.transform;

            // Wave 1 health and mana go into both the current and max enemy values, and the
            // collider turns on at once. Waves 2 and 3 only add to the manager's wave totals and
            // disable EnemyView so NextWave can bring them in. Any other wave value gets none of
            // this.
            switch (enemyview.Wave)
            {
                case 1:
                    string[] arrayWave1 = enemy.Dame.Split('-');
                    EN_dameSkill1 = Utils.GetInt(arrayWave1[0]);
                    EN_dameSkill2 = Utils.GetInt(arrayWave1[1]);
                    EN_dameSkill3 = Utils.GetInt(arrayWave1[2]);
                    _headHealthEnemyManager.HealthWave1 += enemy.health;
                    _headHealthEnemyManager.ManaWave1 += enemy.mana;
                    MaxHealthEnemy += enemy.health;
                    HealthEnemy += enemy.health;
                    maxManaEnemy += enemy.mana;
                    ManaEnemy += enemy.mana;
                    // An enemy with ID 19 gets a pet in every wave, but only a wave-1 pet starts
                    // attacking here.
                    if (enemyview.ID == 19)
                    {
                        GameObject petgo = Utils.CreateObjectFromPrefab(actionSkill.pet_Dragon, enemyview.pos_Pet.position.x, enemyview.pos_Pet.position.y);
                        enemyview.pet = petgo;
                        petgo.GetComponent<PetAction>().StartAttack(enemyview);
                    }

                    enemyview.GetComponent<CapsuleCollider2D>().enabled = true;
                    break;
                case 2:
                    _headHealthEnemyManager.HealthWave2 += enemy.health;
                    _headHealthEnemyManager.ManaWave2 += enemy.mana;
                    if (enemyview.ID == 19)
                    {
                        GameObject petgo = Utils.CreateObjectFromPrefab(actionSkill.pet_Dragon, enemyview.pos_Pet.position.x, enemyview.pos_Pet.position.y);
                        enemyview.pet = petgo;
                    }
                    enemyview.enabled = false;
                    break;
                case 3:
                    _headHealthEnemyManager.HealthWave3 += enemy.health;
                    _headHealthEnemyManager.ManaWave3 += enemy.mana;
                    if (enemyview.ID == 19)
                    {
                        GameObject petgo = Utils.CreateObjectFromPrefab(actionSkill.pet_Dragon, enemyview.pos_Pet.position.x, enemyview.pos_Pet.position.y);
                        enemyview.pet = petgo;
                    }
                    enemyview.enabled = false;
                    break;
            }
        }
    }

    /// <summary>
    /// Stores the parsed "datagame" JSON in jsonvale, which CreateEnemy later reads for enemy names
    /// and skills.
    /// </summary>
    public void CreatePlayer(int idCharacter)
    {
        string jsonPlayer = string.Empty;
        TextAsset chaneterAsset = Resources.Load("datagame") as TextAsset;
        jsonPlayer = chaneterAsset.ToString();
        jsonvale = JsonMapper.ToObject(jsonPlayer);

        LitJson.JsonData dataPlayer = jsonvale["character"][idCharacter];
        character.id = idCharacter;
        character.name = dataPlayer["name"].ToString();
        character.health = Utils.GetInt(dataPlayer["health"].ToString());
        // At VIP level 7 a bonus of 10% of base health is added to both health and mana. With
        // health 1000 and mana 500, vipPer is 100, so MaxHealth is 1100 and MaxManaPL is 600.
        float vipPer = 0;
        if (configManager.Vip == 7)
            vipPer = character.health * 0.1f;
        Health = character.health + vipPer;
        MaxHealth = character.health + vipPer;
        // The defaults keep the base values without the VIP bonus.
        HealthDefault = character.health;

        character.mana = Utils.GetInt(dataPlayer["mana"].ToString());
        Mana = character.mana + vipPer;
        MaxManaPL = character.mana + vipPer;

        ManaDefault = character.mana;
        // idCharacter indexes lstHeroes_Pre directly, so the list must hold a prefab at positions
        // 0 and 2.
        thePlayer = lstHeroes_Pre[idCharacter].Spawn(obj_LstPlayer.transform, gameManager.posStartPlayer);
        playerView = thePlayer.GetComponent<PlayerView>();
        character.block = Utils.GetInt(dataPlayer["block"].ToString());
        // Cleared first so calling this again doesn't pile up duplicate skills.
        character.lstSkill.Clear();
        for (int i = 0; i < dataPlayer["skill"].Count; i++)
        {
            Skill skill = typesSkill.CreateSkill(character.id, Utils.GetInt(dataPlayer["skill"][i]["id"].ToString()));
            character.lstSkill.Add(skill);
        }
        // On the first run the level comes from the JSON and is saved. Later runs read the saved
        // level, so the JSON value is only a starting point.
        if (!DataManager.CheckHasKeyObject("characterlevel" + idCharacter))
        {
            character.level = Utils.GetInt(dataPlayer["level"].ToString());
            DataManager.SetLevelCharacter(idCharacter, character.level);
        }
        else
        {
            character.level = DataManager.GetLevelCharacter(idCharacter);
        }
        if (!isStarted)
        {
            Debug.Log("may lan");
            StartCoroutine(gameManager.MoveObjectTodir(thePlayer, gameManager.posCurrentPlayer, 2, 0));
        }
        else
        {
            playerView.isShield = true;
            playerView.eff_khienbaove.SetActive(true);

            StartCoroutine(DelayOffShield(2f));
        }

    }
    /// <summary>
    /// Ends the spawn shield that CreatePlayer turns on when the player appears after Start.
    /// </summary>
    IEnumerator DelayOffShield(float t)
    {
        yield return new WaitForSeconds(t);
        playerView.isShield = false;
        playerView.eff_khienbaove.SetActive(false);
    }
    /// <summary>
    /// idEnemy is used as a position in the "levelEnemy" array, and jsonvale must already hold the
    /// data that CreatePlayer loads.
    /// </summary>
    Enemy CreateEnemy(int idEnemy)
    {
        Enemy enemy = new Enemy();
        LitJson.JsonData dataChrater = jsonvale["levelEnemy"][idEnemy];
        enemy.id = idEnemy;
        enemy.name = dataChrater["name"].ToString();
        for (int i = 0; i < dataChrater["skill"].Count; i++)
        {
            Skill skill = typesSkill.SkillEnemy(idEnemy, Utils.GetInt(dataChrater["skill"][i]["id"].ToString()));
            enemy.lstSkill.Add(skill);
        }
        return enemy;
    }
    /// <summary>
    /// A skill fires only while the game is running, has not ended, and no map change is under way.
    /// </summary>
    public void OnClickSkill(int index)
    {
        if (!gameManager.isEndGame)
        {
            if (gameManager.isStartGaming)
            {
                if (isChangeMap == false)
                {
                    playerView.ActionSkill(index);
                }
            }
        }
    }
    /// <summary>
    /// Indexes 5 and 6 share one pair of bounds. Any other index leaves xMin and xMax at their
    /// current values.
    /// </summary>
    public void SetBoundaryWithAspect(int index)
    {
        switch (index)
        {
            case 1:
                xMin = -6f;
                xMax = -2.24f;

                break;
            case 2:
                xMin = -6.8f;
                xMax = 3.24f;
                break;
            case 3:
                xMin = -7.27f;
                xMax = 1.0f;
                break;
            case 4:
                xMin = -8.19f;
                xMax = 4.43f;
                break;
            case 5:
            case 6:
                xMax = 1.26f;
                xMin = -8.88f;
                break;
        }
    }
    public enum CharacterEnum
    {
        KidGoku = 0,
        Songoku = 1,
        Vegeta = 2,
        KidTrunks = 3,
        Trunks = 4
    }



}
