/*
 * Drives the battle HUD, filling the player's health and mana bars and the enemy's health bar from
 * the values held by GameView. It listens for the changehealth, changemana and changehealthEnemy
 * notifications. It answers each one by restarting a coroutine that steps the matching bar by
 * 0.015 per wait until the bar reaches the current ratio. Awake caches GameView and ConfigManager
 * for Start and the coroutines to use. Start empties the player bars so IEStartShow can fill them,
 * and ShowNotEnoughMana can also open one of two tutorials.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class FormInfor : cfxNotificationIntegratedReceiver {

	private int _currentHealthpl;
    private int _currentManaPl;

    private int _currentHealthEn;
    public Image img_HealthPL, img_HealthEn, img_ManaPL, img_ManaEn, avt_Chars;
    public Text countBoss, nameChar;

    public GameObject obj_hitCombo;
    public Animator animHitCombo;
    public Text txt_countHitCombo;

    public GameObject ObjNotMana;

    public bool isAddHealthMana;
    public bool isDecHealthMana;
    bool isDecHealPL, isDecManaPL;

    public Sprite[] sprs_Goku, sprs_Vegeta;
    public GameObject[] lstImgVips;

    public GameView _gameView;
    private ConfigManager configManager;

    /// <summary>
    /// Each coroutine is started by name, so StopCoroutine with the same name can cancel a running
    /// animation first. Without this, two loops could push the same bar in opposite directions.
    /// </summary>
    public override void OnNotification(string notificationName)
    {
        if (notificationName == "changehealth") {
            StopCoroutine("CheckHealthPL");
            StartCoroutine("CheckHealthPL");
        }

        if (notificationName == "changemana")
        {
            StopCoroutine("IECheckManaPlayer");
            StartCoroutine("IECheckManaPlayer");
        }

        if (notificationName == "changehealthEnemy")
        {
            StopCoroutine("CheckHealthEnemy");
            StartCoroutine("CheckHealthEnemy");
        }

        base.OnNotification(notificationName);
    }


    void Awake()
    {
		if(_gameView == null)
		{
			_gameView = GameView.instance;
        }

        if(configManager == null)
        {
            configManager = ConfigManager.instance;
        }
    }

	void Start () {
        subscribeTo("changehealth");
        subscribeTo("changemana");
        subscribeTo("changehealthEnemy");
        // Turns on the first Vip badge objects, so Vip must not exceed lstImgVips.Length. For
        // example, Vip 2 activates indices 0 and 1.
        for (int i = 0; i < configManager.Vip; i++)
        {
            lstImgVips[i].SetActive(true);
        }

        // Hero indexes 1 and 2 pick the first sprite of their set. Index 3, or any other value,
        // leaves the avatar as it was set in the scene.
        switch (configManager.IndexHero)
        {
            case 1:
                avt_Chars.overrideSprite = sprs_Goku[0];
                break;
            case 2:
                avt_Chars.overrideSprite = sprs_Vegeta[0];
                break;
            case 3:
                break;
        }

        // The bars start empty so IEStartShow can animate them up to the real values.
        img_HealthPL.fillAmount = 0f;
        img_ManaPL.fillAmount = 0f;
    }

    /// <summary>
    /// Raises both player bars in the same loop until each is at least its ratio of current to
    /// maximum value. Inside the loop a bar keeps growing until it reaches 1. From empty, a full
    /// bar takes about 67 steps of 0.015, and WaitForSeconds resumes at most once per frame.
    /// isAddHealthMana is set before the trailing wait of t seconds.
    /// </summary>
    public IEnumerator IEStartShow(float t)
    {
        while (img_HealthPL.fillAmount < _gameView.Health / _gameView.MaxHealth  || img_ManaPL.fillAmount < _gameView.Mana / _gameView.MaxManaPL)
        {
            if(img_HealthPL.fillAmount < 1)
            {
                img_HealthPL.fillAmount += 0.015f;
            }
            if (img_ManaPL.fillAmount < 1)
            {
                img_ManaPL.fillAmount += 0.015f;
            }
            yield return new WaitForSeconds(0.01f);
        }
        isAddHealthMana = true;
        yield return new WaitForSeconds(t);
    }

    /// <summary>
    /// Moves the mana bar toward the mana ratio in steps of 0.015, up or down depending on where it
    /// starts. It stops at the first step that reaches or passes the target, so it can end up to
    /// one step beyond it.
    /// </summary>
    IEnumerator IECheckManaPlayer()
    {
        if (img_ManaPL.fillAmount < _gameView.Mana / _gameView.MaxManaPL)
        {
            while (img_ManaPL.fillAmount < _gameView.Mana / _gameView.MaxManaPL)
            {
                img_ManaPL.fillAmount += 0.015f;
                yield return new WaitForSeconds(0.01f);
            }
        }
        else
        {
            while (img_ManaPL.fillAmount > _gameView.Mana / _gameView.MaxManaPL)
            {
                img_ManaPL.fillAmount -= 0.015f;
                yield return new WaitForSeconds(0.01f);
            }
        }
    }

    /// <summary>
    /// Works like IECheckManaPlayer, but for the player health bar. The downward step is skipped
    /// once the fill is 0.
    /// </summary>
    IEnumerator CheckHealthPL()
    {
        if (img_HealthPL.fillAmount > _gameView.Health / _gameView.MaxHealth)
        {
            while (img_HealthPL.fillAmount > _gameView.Health * 0.01f / (_gameView.MaxHealth * 0.01f))
            {
                if (img_HealthPL.fillAmount > 0)
                {
                    img_HealthPL.fillAmount -= 0.015f;
                }

                yield return new WaitForSeconds(0.01f);
            }
        }

        else
        {
            while (img_HealthPL.fillAmount < _gameView.Health / _gameView.MaxHealth)
            {
                if (img_HealthPL.fillAmount >= 0)
                {
                    img_HealthPL.fillAmount += 0.015f;
                }
                yield return new WaitForSeconds(0.01f);
            }
        }
    }

    /// <summary>
    /// Uses the same stepping for the enemy bar, driven by HealthEnemy over MaxHealthEnemy.
    /// </summary>
    IEnumerator CheckHealthEnemy()
    {
        if (img_HealthEn.fillAmount > _gameView.HealthEnemy / _gameView.MaxHealthEnemy)
        {
            while (img_HealthEn.fillAmount > _gameView.HealthEnemy / _gameView.MaxHealthEnemy)
            {
                if (img_HealthEn.fillAmount > 0)
                {
                    img_HealthEn.fillAmount -= 0.015f;
                }
                yield return new WaitForSeconds(0.01f);
            }
        }
        else
        {
            while (img_HealthEn.fillAmount < _gameView.HealthEnemy / _gameView.MaxHealthEnemy)
            {
                if (img_HealthEn.fillAmount >= 0)
                {
                    img_HealthEn.fillAmount += 0.015f;
                }
                yield return new WaitForSeconds(0.01f);
            }
        }
    }

    /// <summary>
    /// Shows the no-mana message, then opens at most one tutorial per call. The melee tutorial
    /// opens once, when its PlayerPrefs flag is unset and the enemy is alive. The transform
    /// tutorial opens once after that, only before the first match win and while the game has not
    /// ended. Both set isChangeMap, which FormTutorial.Skip clears for the melee clip.
    /// </summary>
    public void ShowNotEnoughMana()
    {
        if (!ObjNotMana.activeInHierarchy)
        {
            ObjNotMana.SetActive(true);
        }
        if (PlayerPrefs.GetInt("tutorial_atkmelee",0) != 1 && _gameView.HealthEnemy >0)
        {
            _gameView.gameManager.formTutorials.indexVideo = 0;
            _gameView.isChangeMap = true;
            _gameView.gameManager.formTutorials.Open();
            PlayerPrefs.SetInt("tutorial_atkmelee", 1);
        }
        else if (PlayerPrefs.GetInt("tutorial_atkmelee", 0) == 1 && _gameView.HealthEnemy > 0 && PlayerPrefs.GetInt("tutorial_trans",0) == 0 && !_gameView.gameManager.isEndGame && MissionVIP.instance.MatchWin < 1)
        {
            _gameView.isChangeMap = true;
            _gameView.gameManager.formTuts.idTut = 0;
            _gameView.gameManager.formTuts.Open();
            PlayerPrefs.SetInt("tutorial_trans", 1);
        }
    }
}
