/*
 * Holds references to the menu forms and switches between them, usually opening one form and
 * closing the ones it replaces; most handlers play the click sound first. The sound and music
 * flags are properties whose setters swap the button sprite and save through DataManager. Start
 * loads both flags, wires the toggle buttons and calls OpenGame one second later. OpenGame picks
 * the first form from LoadSceneManager.current.indexLoad. Several close handlers return early
 * while a form's cgForm.alpha is not 1.
 */
using UnityEngine;
using DG.Tweening;
using Core.Model;
using UnityEngine.Events;
using UnityEngine.UI;

public class UIManager : MonoBehaviour
{
    public TextBase textBase;
    /// <summary>
    /// Awake assigns this unconditionally, so the last UIManager to wake is the one other classes
    /// reach.
    /// </summary>
    public static UIManager instance;
    public FormShopHeroes formShop;
    public FormHome formHome;
    public FormCoins formcoins;
    public FormFreeCoins formFreeCoins;
    public FormAchievement formAchievement;
    public FormLuckyWheel formluckyWheel;
    public FormStoryPlay formStoryPlay;
    public FormLeaderBoard formLeaderBoard;
    public FormLoading formLoading;
    public FormVIP formVip;
    public FormLoadingGame formLoadingGame;
    public FormCheat formCheat;
    public FormTut formTut;
    public PopupRemoveDown popupRemoveDown;
    public FormDailyReward formDailyReward;
    public Animator animPnSetting;

    public GameObject obj_PageNews;
    public GameObject img_light;
    public GameObject obj_panelIAP;
    public Button btnSound;
    public Button btnMusic;
    [HideInInspector]
    public int idMusic = 1;
    public AudioSource audioClick;
    public AudioSource audioMusic;


    /// <summary>
    /// The setter shows spriSound[1] when sound is on and spriSound[0] when off, saves the flag,
    /// then sets SoundManager.isSound from the saved value.
    /// </summary>
    public bool isSound
    {
        get
        {
            return _isSound;
        }
        set
        {
            _isSound = value;
            btnSound.GetComponent<Image>().overrideSprite = isSound ? spriSound[1] : spriSound[0];
            DataManager.SaveSound(isSound);
            SoundManager.isSound = DataManager.IsSound();
        }
    }
    public bool _isSound;
    public Sprite[] spriMusic;
    public Sprite[] spriSound;

    /// <summary>
    /// Turning music off fades audioMusic to volume 0 over 1 second and then pauses it, but only if
    /// it is playing. Turning it on fades to 0.5 over half a second and then plays. Start assigns
    /// this property, so the fade also runs at launch.
    /// </summary>
    public bool isMusic
    {
        get
        {
            return _isMusic;
        }
        set
        {
            _isMusic = value;
            btnMusic.GetComponent<Image>().overrideSprite = isMusic ? spriMusic[1] : spriMusic[0];
            DataManager.SaveMusic(isMusic);
            if (!isMusic)
            {
                if (audioMusic.isPlaying)
                {
                    audioMusic.DOFade(0, 1).SetEase(Ease.Linear).OnComplete(() =>
                    {
                        audioMusic.Pause();
                    });
                }
            }
            else
            {
                audioMusic.DOFade(0.5f, 0.5f).SetEase(Ease.Linear).OnComplete(() =>
                {
                    audioMusic.Play();
                });
            }
        }
    }
    public bool _isMusic;
    public AudioClip[] audioClips;

    //theo doi ngay
    public TimeDaily timeDailyGift;
    public int indexCheat;
    [HideInInspector]
    public int indexChangeSound;
    public bool isHackBuyIAP;
    public I2.MiniGames.MiniGame_Controller miniController;
    private void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Both flags go through their setters, so the sprites and audio match the saved settings
    /// before the click listeners are added. OpenGame is invoked by name one second later.
    /// </summary>
    void Start()
    {
        isSound = DataManager.IsSound();
        isMusic = DataManager.GetMusic();
        EventListener.AddEvent(btnSound.onClick, OnClickSound);
        EventListener.AddEvent(btnMusic.onClick, OnClickMusic);
        formVip.LoadData(true);
        Invoke("OpenGame", 1f);
    }

    /// <summary>
    /// With no LoadSceneManager the index is 0 and home opens; 1 opens the hero shop and 2 opens
    /// story mode. Any other value only closes the loading form.
    /// </summary>
    void OpenGame()
    {
        formLoadingGame.Close();
        int indexCurrent = 0;
        if (LoadSceneManager.current != null)
        {
            indexCurrent = LoadSceneManager.current.indexLoad;
        }
        switch (indexCurrent)
        {
            case 0:
                formHome.Open();
                break;
            case 1:
                OpenFormShopHeroes();
                break;
            case 2:
                OpenStoryMode();
                break;
        }
    }

    /// <summary>
    /// Opens the hero shop on tab 1 with the configured hero, then closes home, story and coin
    /// forms if they are open.
    /// </summary>
    public void OpenFormShopHeroes()
    {
        PlaySoundClick();
        formShop.indexHero = ConfigManager.instance.IndexHero;
        formShop.currentTabIndex = 1;
        formShop.Open();
        if (formHome.isOpened)
        {
            formHome.Close();
        }
        if (formStoryPlay.isOpened)
        {
            formStoryPlay.Close();
        }
        if (formcoins.isOpened)
        {
            formcoins.Close();
        }
    }

    /// <summary>
    /// Does nothing until the coin form is fully shown, meaning alpha 1.
    /// </summary>
    public void OpenShopInFormCoins()
    {
        if (formcoins.cgForm.alpha == 1)
        {
            OpenFormShopHeroes();
        }
    }

    /// <summary>
    /// Copies the selected tab back into currentTabIndex before closing.
    /// </summary>
    public void CloseFormShopHeroeS()
    {
        formShop.currentTabIndex = formShop._selectedTabIndex;
        formShop.Close();
    }

    public void OpenSettingGame()
    {
        PlaySoundClick();
        formHome.img_FakeBack.gameObject.SetActive(true);
        formHome.pn_runSetting.SetActive(true);
    }

    public void OpenLuckyWheel()
    {
        PlaySoundClick();
        formluckyWheel.Open();
        if (formFreeCoins.isOpened)
        {
            formFreeCoins.Close();
        }
    }

    public void OnClickSound()
    {
        PlaySoundClick();
        isSound = !isSound;
    }

    public void OnClickMusic()
    {
        PlaySoundClick();
        isMusic = !isMusic;
    }

    public void OpenLoadingScene()
    {
        formLoading.Open();
        PlaySoundClick();
        formStoryPlay.popupLevel.Close();
        formStoryPlay.Close();
    }

    public void OpenShopCoins()
    {
        PlaySoundClick();
        formcoins.Open();
        ConfigManager.instance.SetMapMenu(0);
        formHome.Close();
        if (formShop.isOpened)
        {
            formShop.Close();
        }
    }
    /// <summary>
    /// Returns while the free-coins or hero shop form is open but its alpha is not yet 1. Otherwise
    /// it resets the background to map 0, closes both forms and opens home.
    /// </summary>
    public void BackMain()
    {
        if (formFreeCoins.isOpened && formFreeCoins.cgForm.alpha != 1)
        {
            return;
        }
        if (formShop.isOpened && formShop.cgForm.alpha != 1)
        {
            return;
        }
        PlaySoundClick();
        ConfigManager.instance.SetMapMenu(0);
        if (formFreeCoins.isOpened)
        {
            formFreeCoins.Close();
        }
        if (formShop.isOpened)
        {
            formShop.Close();
        }
        img_light.SetActive(false);
        formHome.Open();
    }
    public void OnClickAchievement()
    {
        PlaySoundClick();
        formAchievement.Open();
    }
    public void ClosePopupArchivement()
    {
        if (formAchievement.cgForm.alpha != 1)
        {
            return;
        }
        PlaySoundClick();
        formAchievement.Close();
        formHome.Open();
    }
    public void OpenVipPanel() {
        PlaySoundClick();
        formVip.Open();
        formHome.Close();
    }
    public void CloseVipPanel() {
        if (formVip.cgForm.alpha != 1)
        {
            return;
        }
        PlaySoundClick();
        formVip.Close();
        formHome.Open();
    }
    public void OpenDailyReward()
    {
        PlaySoundClick();
        formDailyReward.Open();
    }

    public void CloseDailyReward() {
        if (formDailyReward.cgForm.alpha != 1)
        {
            return;
        }
        PlaySoundClick();
        formDailyReward.Close();
        formHome.Open();
    }
    /// <summary>
    /// The chapter is the hero index minus one, so hero 2 reads chapter 1's levels; ChapterCurrent
    /// is set first because the level keys include it. Hero 2 with UnlockTransform not equal to 1
    /// is switched to hero 1 and chapter 0, and its data and levels are reloaded.
    /// </summary>
    public void OpenStoryMode()
    {
        PlaySoundClick();
        ConfigManager manager = ConfigManager.instance;
        manager.ChapterCurrent = manager.IndexHero - 1;
        manager.LevelCurrent = PlayerPrefs.GetInt(UIConstant.GlobalData.levelCurrent + manager.ChapterCurrent, 0);
        manager.LevelPre = PlayerPrefs.GetInt(UIConstant.GlobalData.levelPre + manager.ChapterCurrent, 0);
        if (manager.IndexHero == 2 && manager.UnlockTransform != 1 ) {
            manager.IndexHero = 1;
            manager.ChapterCurrent = manager.IndexHero - 1;
            manager.GetDataChar();
            manager.LevelCurrent = PlayerPrefs.GetInt(UIConstant.GlobalData.levelCurrent + manager.ChapterCurrent, 0);
            manager.LevelPre = PlayerPrefs.GetInt(UIConstant.GlobalData.levelPre + manager.ChapterCurrent, 0);
        }
        formStoryPlay.Open();
        if (formHome.isOpened)
        {
            formHome.Close();
        }

    }

    public void OpenLeaderBoard()
    {
        PlaySoundClick();
        formLeaderBoard.Open();
        formHome.Close();
    }

    public void PlaySoundClick()
    {
        SoundManager.PlaySound(audioClick);
    }
    public void OpenFreeCoins()
    {
        PlaySoundClick();
        formFreeCoins.Open();
        img_light.SetActive(true);
        if (formHome.isOpened)
        {
            formHome.Close();
        }
    }

    /// <summary>
    /// Opens the coin form's info popup; ConfigManager calls this after purchases and rewards.
    /// </summary>
    public void ShowDialogCoin() {
        formcoins.popInfor.Open();
    }
}
