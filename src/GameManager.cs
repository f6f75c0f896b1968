/*
 * Central controller of a battle scene, reached through the static instance. Start sets start
 * points for the screen layout, shows gold and beans, starts GameView and opens the title after
 * 1.5 s. Each frame it eases time back from slow motion and regenerates mana. SetEndgame treats
 * zero enemy health as a win and leads through the title to SetInforEndGame, which settles gold,
 * level, ads and prompts and opens the results form; anything else opens the save-me form. Gold
 * lives in ConfigManager, beans in PlayerPrefs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System;
using Core.Util;
using Core.Model;
using DragonWarrior2.Sound;

public class GameManager : cfxNotificationIntegratedReceiver
{

    /// <summary>
    /// Set in Awake, overwriting any earlier instance; AnimEvent and ButtonManager read it from
    /// their own Awake or Start.
    /// </summary>
    public static GameManager instance;
    public FormTitle formTitle;

    public FormInfor formInfor;

    public FormSaveMe formSaveMe;

    public FormEndGame formEndGame;

    public FormBean formBean;

    public FormUnlockVegeta formUnlockVegeta;

    public FormDownload formDownload;

    public FormRate formRate;

    public FormCoins formShops;

    public FormTutorial formTutorials;

    public FormDailyReward formDaily;

    public FormTut formTuts;

    public PopupInfor popupInfor;

    public GameObject loadingIAP;

    public FormLoadingGame formLoadingGame;

    public GameView gameView;

    public PetController petController;

    public ButtonManager btnManager;

    public SoundUI soundUI;

    public SoundEffectEnemy soundEffectEnemy;

    public VoiceEnemy voiceEnemy;

    public AudioClip[] lstMusic;

    public Vector3 posStartPlayer;

    [HideInInspector]
    public Vector3 PosStartEnemy;

    [HideInInspector]
    public Vector3 posCurrentPlayer;

    /// <summary>
    /// Remaining real seconds of slow motion; zero or below means the time scale is easing back to
    /// 1.
    /// </summary>
    public float slomoDur = -1f;

    public bool isStartGaming;

    public bool isEndGame;

    public bool isWatchedEarnBean;

    public bool isCanReborn;

    public int countPercent_HealthEN;

    /// <summary>
    /// Public backing field; writing it directly skips the saving and label update done by
    /// CountBeans.
    /// </summary>
    public int _countBeans = 0;

    public int CountBeans
    {
        get
        {
            return _countBeans;
        }
        // Each write saves the count under the PlayerPrefs key beans and redraws txt_Beans, so
        // txt_Beans must be assigned before the first write.
        set
        {
            _countBeans = value;
            PlayerPrefs.SetInt("beans", _countBeans);
            txt_Beans.text = string.Empty + _countBeans;
        }
    }

    public Text txt_Beans;

    private float lastTimeManaUpdate;

    ConfigManager configManager;

    public bool isWin;

    [Header("VAVLUE GOLDS")]
    [Space(10)]
    public Text txt_Gold;
    public int goldEarns;
    public int goldLevel;

    int countmaxAds = 1;
    [HideInInspector]
    public int goldAll = 0;

    int countMatchAds = 0;

    /// <summary>
    /// configManager is cached here, so ConfigManager.instance must exist before this Awake;
    /// UpdateGold, AddCoin and SetInforEndGame use the cached reference.
    /// </summary>
    void Awake()
    {
        instance = this;

        if (configManager == null)
        {
            configManager = ConfigManager.instance;
        }
    }

    void Start()
    {
        SetStartPos();

        UpdateGold();

        GameView.instance.GameStart();
        StartCoroutine(formInfor.IEStartShow(0.3f));

        btnManager.EnableBtnOnstart();
        Invoke("StartGame", 1.5f);


        // Level gold is 30 per level counting from one: LevelCurrent 0 gives 30, LevelCurrent 4
        // gives 150.
        goldLevel = 30 * (ConfigManager.instance.LevelCurrent + 1);

        CountBeans = PlayerPrefs.GetInt("beans", 0);
    }

    void StartGame()
    {
        formTitle.idTitle = 0;
        formTitle.Open();
    }

    void Update()
    {
        // While slomoDur runs down on unscaled time, the slowed time scale is held; afterwards it
        // climbs back by 5 per real second, up to 1.
        if (slomoDur > 0)
        {
            slomoDur = slomoDur - Time.unscaledDeltaTime;
        }
        else if (Time.timeScale < 1)
        {
            Time.timeScale = Mathf.Min(1f, Time.timeScale + Time.unscaledDeltaTime * 5);
        }

        // Regeneration stops after the match ends and while isChangeMap is set, as FormBean and
        // the shop path in ButtonManager do.
        if (!isEndGame && !gameView.isChangeMap)
        {
            if (gameView.Mana < gameView.MaxManaPL && Time.time - lastTimeManaUpdate > 1f)
            {
                // Each tick adds 1.5% of max mana, so an empty bar refills in about 67 one-second
                // ticks; the fill image gets the same 0.015 step.
                gameView.Mana = gameView.Mana + 0.015f * gameView.MaxManaPL;
                if (gameView.Mana > gameView.MaxManaPL)
                    gameView.Mana = gameView.MaxManaPL;
                formInfor.img_ManaPL.fillAmount = formInfor.img_ManaPL.fillAmount + 0.015f;
                lastTimeManaUpdate = Time.time;
            }
        }
    }

    public void UpdateGold()
    {
        txt_Gold.text = string.Empty + Utils.ConvertToMoneyString(configManager.Gold.ToString());
    }

    public void UpdateMana()
    {
        sendNotification("changemana");
    }

    /// <summary>
    /// Gold is credited at once; only the label counts up from the old to the new total, one coin
    /// per 0.1 s after a 0.5 s wait.
    /// </summary>
    public void AddCoin(int coins)
    {
        int start = configManager.Gold;
        configManager.Gold += coins;

        StartCoroutine(IEIncCoins(configManager.Gold, start, txt_Gold, 0.1f));
    }

    public void SetPercentBoss()
    {
        // Snaps enemy health onto a grid of countPercent_HealthEN equal steps, e.g. max 1000 with
        // 10 steps gives steps of 100. Health between two steps is raised to the upper one.
        // countPercent_HealthEN must be nonzero.
        float phanmuc = gameView.MaxHealthEnemy / countPercent_HealthEN;
        float sodu = gameView.HealthEnemy % phanmuc;
        if (gameView.HealthEnemy >= phanmuc)
        {
            // Off-grid health rounds up: max 1000 with 10 steps, health 250 leaves remainder 50,
            // (250 - 50) / 100 + 1 = 3, so health becomes 300.
            if (sodu != 0)
            {
                sodu = (gameView.HealthEnemy - sodu) / phanmuc + 1;
                gameView.HealthEnemy = phanmuc * sodu;
            }
            else
            {
                // Health exactly on a step moves up one step, e.g. 300 to 400, unless it is
                // already at step count minus 1 (900 of 1000), where it stays.
                float soCurrent = gameView.HealthEnemy / phanmuc;
                if (soCurrent < (countPercent_HealthEN - 1))
                {
                    gameView.HealthEnemy = phanmuc * (soCurrent + 1);
                }
            }
        }
        else
        {
            // Health below one step, including zero, is set to one full step.
            gameView.HealthEnemy = phanmuc;
        }
    }

    /// <summary>
    /// Writes each value from start + 1 up to coins into txt, one per time seconds after a 0.5 s
    /// wait, then the final value; if start is not below coins, only start is shown.
    /// </summary>
    public IEnumerator IEIncCoins(int coins, int start, Text txt, float time)
    {
        yield return new WaitForSeconds(0.5f);
        for (int i = start; i < coins; i++)
        {
            start++;
            txt.text = Utils.ConvertToMoneyString(start.ToString());
            yield return new WaitForSeconds(time);
        }

        txt.text = Utils.ConvertToMoneyString(start.ToString());
    }

    /// <summary>
    /// The time scale stays at timeScale for duration real seconds, then Update raises it; from 0.2
    /// the climb back to 1 takes 0.16 s.
    /// </summary>
    public void PlaySlowMotionEffect(float timeScale, float duration)
    {
        Time.timeScale = timeScale;
        slomoDur = duration;
    }

    public void SetStartPos()
    {
        // Layouts 1 to 6 set both start points, enemies starting further right for higher indexes;
        // any other index keeps the previous values.
        switch (SetAspectRatio.current.indexScreen)
        {
            case 1:
                posStartPlayer = new Vector3(-8, 0, 0);
                PosStartEnemy = new Vector3(9.5f, 0, 0);
                break;

            case 2:
                posStartPlayer = new Vector3(-9, 0, 0);
                PosStartEnemy = new Vector3(10.5f, 0, 0);
                break;

            case 3:
            case 4:
                posStartPlayer = new Vector3(-10, 0, 0);
                PosStartEnemy = new Vector3(11.5f, 0, 0);
                break;

            case 5:
            case 6:
                posStartPlayer = new Vector3(-10, 0, 0);
                PosStartEnemy = new Vector3(20.5f, 0, 0);
                break;
        }
        // Integer Random.Range excludes its upper bound, so y is -2, -1, 0 or 1.
        posCurrentPlayer = new Vector3(-4, UnityEngine.Random.Range(-2, 2), 0);
    }

    public void SetNameChar(int level)
    {
        // Hero 1 gets a leading space before the level; heroes 3 and 4, and any other index, leave
        // the name text unchanged.
        switch (ConfigManager.instance.IndexHero)
        {
            case 1:
                formInfor.nameChar.text = " " + level;
                break;

            case 2:
                formInfor.nameChar.text = string.Empty + level;
                break;

            case 3:
                break;

            case 4:
                break;
        }
    }

    public void InstanceCoins(GameObject _obj, Vector3 point, float t, float timeDestroy)
    {
        StartCoroutine(Utils.InsObject(t, _obj, point, timeDestroy));
    }

    /// <summary>
    /// Zero enemy health means a win: title 1, isWin set, then title and results after 0.5 s.
    /// Otherwise title 2 and the save-me form after 1 s. isWin is only set true here, never
    /// cleared.
    /// </summary>
    public void SetEndgame()
    {
        if (gameView.HealthEnemy == 0)
        {
            formTitle.idTitle = 1;
        }
        else
        formTitle.idTitle = 2;

        if (gameView.HealthEnemy == 0)
        {
            isWin = true;
        }

        if(isWin == false)
        {
            StartCoroutine(IEDelayOpenSaveMe(1f));
        }
        else
            StartCoroutine(IeDelayOpenTitle());

    }

    IEnumerator IEDelayOpenSaveMe(float t)
    {
        yield return new WaitForSeconds(t);
        formSaveMe.Open();
    }

    public void EndGame()
    {
        StartCoroutine(IeDelayOpenTitle());
    }

    IEnumerator IeDelayOpenTitle()
    {
        yield return new WaitForSeconds(.5f);
        formTitle.Open();
        if(isWin)
        {
            ListSound.Instance.playSound(ListSound.Instance.soundUI[3]);
        }
        else
            ListSound.Instance.playSound(ListSound.Instance.soundUI[4]);

        yield return new WaitForSeconds(1.5f);
        formTitle.Close();
        SetInforEndGame();
        if (isWin)
        {
            ListSound.Instance.playSound(ListSound.Instance.soundUI[1]);
        }
        else
            ListSound.Instance.playSound(ListSound.Instance.soundUI[2]);

    }

    /// <summary>
    /// Revives the player with full health and mana, normal time scale and no active skill. The
    /// transform effect is removed after 2 s; the player object and isEndGame are restored only 0.8
    /// s later in DelayActive.
    /// </summary>
    public void RebornHero()
    {
        formSaveMe.Close();

        gameView.Health = gameView.MaxHealth;
        gameView.Mana = gameView.MaxManaPL;

        sendNotification("changehealth");
        sendNotification("changemana");

        gameView.isSkill = false;
        gameView.playerView.RebornHero();
        if(Time.timeScale != 1)
        {
            Time.timeScale = 1;
        }
        gameView.eventAnimator.OnCompleteEff();

        ListSound.Instance.playSound(ListSound.Instance.soundUI[5]);

        if (gameView.playerView.isTransform && gameView.playerView.levelTransform > 0)
        {
            gameView.playerView.isTransform = false;
        }

        GameObject stuff = Instantiate(gameView.playerView.actionSkill.eff_transformKid, gameView.playerView.posCenterHand.transform.position, Quaternion.identity);
        StartCoroutine(DelayActive());
        Destroy(stuff, 2f);
    }
    IEnumerator DelayActive()
    {

        yield return new WaitForSeconds(0.8f);
        gameView.thePlayer.SetActive(true);
        isEndGame = false;
    }

    public void UpdateManaRegen()
    {
        gameView.Mana = gameView.MaxManaPL;
        gameView.Health = gameView.MaxHealth;
        sendNotification("changemana");
        sendNotification("changehealth");
    }

    /// <summary>
    /// Runs once per finished match after the title. It records the level played, counts matches
    /// for ads and prompts, computes goldEarns and goldLevel for a win or loss, fills and opens the
    /// results form, credits the gold and starts the total counter.
    /// </summary>
    public void SetInforEndGame()
    {
        configManager.LevelPre = configManager.LevelCurrent;
        int countMatch = PlayerPrefs.GetInt("countMatch", 0);
        configManager.CountMatch++;
        countMatch++;

        countmaxAds = PlayerPrefs.GetInt("countmaxAds", 0);
        countMatchAds = countMatchAds + 1;
        PlayerPrefs.SetInt("countmaxAds", countMatchAds);
        countmaxAds = PlayerPrefs.GetInt("countmaxAds", 1);

        // The interstitial is shown unless a keytimeRemove string is stored or keytimeForever is
        // nonzero.
        if (PlayerPrefs.GetString("keytimeRemove") == string.Empty && PlayerPrefs.GetInt("keytimeForever") == 0)
        {
            CC_Interface.Current.ShowInterstitialAd();
        }  

        // Every third match the local countMatch is saved and, when CC_Interface allows pushes and
        // push is 0, the download form opens; with pushes off the push key is reset to 0.
        if (configManager.CountMatch != 0 && (configManager.CountMatch % 3 == 0))
        {
            PlayerPrefs.SetInt("countMatch", countMatch);
            if (CC_Interface.Current.PushEnable == 1)
            {
                if (PlayerPrefs.GetInt("push") == 0)
                {
                    formDownload.Open();
                }
            }
            else
            {
                PlayerPrefs.SetInt("push", 0);
            }
        }

        int goldChange = 0;

        if (!isWin)
        {
            // On a loss, level gold is dropped and the level falls by two, never below 0, e.g. 5
            // to 3 or 1 to 0.
            goldLevel = 0;
            if (configManager.LevelPre != 0 && configManager.LevelCurrent != 0)
            {
                configManager.CountMatchLose++;
            }
            configManager.checkMatchLose++;
            if (configManager.CountMatchLose >= 1)
            {
                LoadSceneManager.current.isCheckShowRemove = 1;
                LoadSceneManager.current.idHeroCanShow = ConfigManager.instance.IndexHero;
            }


            if (configManager.LevelCurrent >= 2)
            {
                configManager.LevelCurrent = configManager.LevelCurrent - 2;
            }
            else if (configManager.LevelCurrent == 1)
            {
                configManager.LevelCurrent = 0;
            }

            // goldChange is the counter's starting value, 10 below the total and floored at 0:
            // total 45 gives 35, total 7 gives 0.
            if (goldEarns + goldLevel >= 10)
            {
                goldChange = (goldEarns + goldLevel) - 10;
            }
            else
            {
                goldChange = 0;
            }
        }
        else
        {
            // Integer Range gives 180 to 199, scaled by 10% per level: 190 at LevelCurrent 5 gives
            // 190 * 1.5 = 285.
            int randomCoins = (int)(UnityEngine.Random.Range(180, 200) * (1 + ConfigManager.instance.LevelCurrent * 0.1f));
            MissionVIP.instance.MatchWin = MissionVIP.instance.MatchWin + 1;
            //bonus coins
            if (configManager.LevelCurrent != configManager.LevelPre)
            {
                int sotruLV = configManager.LevelPre - configManager.LevelCurrent;
                if (sotruLV < 3)
                {
                    randomCoins -= sotruLV * 50;
                }
                else
                    randomCoins -= 150;
            }

            //tut buy heroes
            if (PlayerPrefs.GetInt("tutorial_buyheroes", 0) == 0 && ConfigManager.instance.IndexHero == 1 && ConfigManager.instance.LvChar < 2)
            {
                // The first win with hero 1 below LvChar 2 shows the buy-heroes tutorial once,
                // raises LvChar 0 to 1 and pays a fixed 1000 + 1000 gold instead of the random
                // reward.
                PlayerPrefs.SetInt("tutorial_buyheroes", 1);
                if (configManager.LvChar == 0)
                {
                    configManager.LvChar = 1;
                }

                formTuts.idTut = 1;
                formTuts.Open();
                goldEarns = 1000;
                goldLevel = 1000;
            }
            else
            {
                // goldEarns is added to, not reset, so it keeps its value from before this call;
                // the reward is multiplied by the level's soBoss count.
                goldEarns = goldEarns + randomCoins * gameView.levelData.soBoss;
            }

            // Levels cap at index 59 for hero 1 and 42 for hero 2; a win at the cap stores a
            // passed flag instead.
            if (configManager.IndexHero == 1)
            {
                if (configManager.LevelCurrent < 59)
                {
                    configManager.LevelCurrent++;
                }
                else
                {
                    PlayerPrefs.SetInt("level60passed", 1);
                }
            }
            else if (configManager.IndexHero == 2)
            {
                if (configManager.LevelCurrent < 42)
                {
                    configManager.LevelCurrent++;
                }
                else
                {
                    PlayerPrefs.SetInt("level42passed_vegeta", 1);
                }
            }

            configManager.CountMatchWin++;


            AchievementFactory achie = new AchievementFactory();
            if (configManager.CountMatchWin >= 1)
            {
                achie.SaveReveal(0, AchievementData.instance.lst);
            }

            // Reaching level index 7 unlocks transform 2 at character level 1 once, tracked by
            // GetUnlockTransform, and shows the unlock form.
            if (configManager.LevelCurrent >= 7 && DataManager.GetUnlockTransform(2) != 1)
            {
                DataManager.SetUnlockTrans(2, 1);
                DataManager.SetLevelCharacter(2, 1);
                formUnlockVegeta.Open();
            }

            goldChange = (goldEarns + goldLevel) - 10;
        }

        // The video-coin button is shown unless it is already active or double coins were bought.
        if (!formEndGame.btn_VideoCoin.gameObject.activeInHierarchy && PlayerPrefs.GetInt("iap_double", 0) != 1)
        {
            formEndGame.btn_VideoCoin.gameObject.SetActive(true);
        }

        goldAll = goldEarns + goldLevel;
        // Rate prompt at the 2nd match and every 5th, e.g. 2, 5, 10, 15, until rated is 1.
        if (countMatch == 2 || countMatch % 5 == 0)
        {
            if (PlayerPrefs.GetInt("rated", 0) != 1)
            {
                formRate.Open();
            }
        }

        formEndGame.txt_GoldEarns.text = string.Empty + goldEarns;
        formEndGame.txt_GoldLevel.text = string.Empty + goldLevel;
        formEndGame.txt_Level.text = string.Empty + (configManager.LevelPre + 1);

        formEndGame.Open();

        configManager.Gold += (goldEarns + goldLevel);
        MissionVIP.instance.CoinEarn = MissionVIP.instance.CoinEarn + (goldEarns + goldLevel);
        StartCoroutine(IEIncCoins(goldEarns + goldLevel, goldChange, formEndGame.txt_GoldTotal, 0.1f));

        // Buyers of double coins get it automatically, once, guarded by the stamp image not yet
        // being active.
        if (PlayerPrefs.GetInt("iap_double", 0) == 1 && !formEndGame.img_chugnnhan.gameObject.activeInHierarchy)
        {
            AddDoubleCoins();
        }
    }

    /// <summary>
    /// Credits goldAll a second time, shows the stamp, hides the video button and counts the label
    /// over the last 15 of the doubled total, e.g. goldAll 300 counts up to 600 from 585.
    /// </summary>
    public void AddDoubleCoins()
    {
        configManager.Gold += goldAll;
        formEndGame.img_chugnnhan.gameObject.SetActive(true);
        if (formEndGame.btn_VideoCoin.gameObject.activeInHierarchy)
        {
            formEndGame.btn_VideoCoin.gameObject.SetActive(false);
        }
        formEndGame.img_chugnnhan.GetComponent<Animator>().Play("playdoublecoin");

        StartCoroutine(IEIncCoins(goldAll * 2, goldAll * 2 - 15, formEndGame.txt_GoldTotal, 0.1f));
    }

    public void SetNotEnoughMana()
    {
        formInfor.ShowNotEnoughMana();
        soundUI.PlayListSoundUi(0);
    }

    /// <summary>
    /// After timeDelay whole seconds, moves obj linearly to dir at 0.08 s per unit of x distance
    /// from the player start (typesChar 0) or the enemy start, so -10 to -4 takes 0.48 s. From wave
    /// 2 on, arrival clears isChangeMap.
    /// </summary>
    public IEnumerator MoveObjectTodir(GameObject obj, Vector3 dir, int timeDelay, int typesChar)
    {
        yield return new WaitForSeconds(timeDelay);
        float distance;
        if (typesChar == 0)
        {
            distance = Mathf.Abs(dir.x - posStartPlayer.x);
        }
        else
        {
            distance = Mathf.Abs(dir.x - PosStartEnemy.x);
        }

        obj.transform.DOMove(dir, distance * 0.08f).SetEase(Ease.Linear).OnComplete(delegate
        {
            if (GameView.instance.WaveCurrent > 1)
                GameView.instance.isChangeMap = false;
        });
    }
}
