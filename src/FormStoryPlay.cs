/*
 * Shows the story map for the current hero and animates its marker from the previously played
 * level to the current one, then opens the level popup. Open loads the level JSON, reads the
 * current and previous levels for the chapter and the hero's highest level from PlayerPrefs, and
 * either opens popupRemoveDown or calls ShowMapPlay. ShowMapPlay picks that hero's scroll,
 * buttons, marker and effect objects and starts IEDeLayShowPopup. IEDeLayShowPopup moves the
 * marker and finally calls LoadDataBossLevel, which fills popupLevel from the JSON read in Open.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using Core.Model;
using System.Collections.Generic;
using DG.Tweening;
using LitJson;
using UnityEngine.SceneManagement;
using DragonWarrior2.LevelManager;

public class FormStoryPlay : FormBase
{
	[SerializeField]
	public Sprite[] lstSpr;
    public Sprite[] lstSprVegeta;

	public int _levelCurrent;
	public int _chapterCurrent;
	public PopupLevel popupLevel;
	public PopupRemoveDown popupRemoveDown;

	ButtonLevel[] lstbtn;
	public ButtonLevel[] lstBtnLevel;
    public ButtonLevel[] lstBtnLevelVegeta;
    public GameObject[] lstCats;
    public GameObject[] lstEffected;
	GameObject cat;
	GameObject effSelected;
	public GameObject topObj;
    public UnityEngine.UI.Extensions.HorizontalScrollSnap scroll_Goku;
    public UnityEngine.UI.Extensions.HorizontalScrollSnap scroll_vegeta;
    UnityEngine.UI.Extensions.HorizontalScrollSnap scrollSnap;
    [SerializeField]
	int indexPage;
    int countEnemyInLevel = 0;
	ConfigManager configManager;
	/// <summary>
	/// Setting the chapter also saves it to PlayerPrefs under the chapterCurrent key.
	/// </summary>
	public int chapterCurrent
	{
		get {
			return _chapterCurrent;
			} 
		set {
			this._chapterCurrent = value;
			PlayerPrefs.SetInt (UIConstant.GlobalData.chapterCurrent, _chapterCurrent);

		}
	}
	public int _levelmax;
	/// <summary>
	/// Saved per hero, under "levelmax" followed by IndexHero, so configManager must be set before
	/// this is assigned.
	/// </summary>
	public int LevelMax {
		get {
			return _levelmax;
		}
		set {
			this._levelmax = value;
			PlayerPrefs.SetInt ("levelmax" + configManager.IndexHero, _levelmax);
		}
	}
	public int levelCurrent {
		get {
			return _levelCurrent;
		}
		set {

			this._levelCurrent = value;
		}
	}



	void Awake()
	{
		base.Awake();




	}

	/// <summary>
	/// Open also fills configManager if it is still null, in case Open runs before Start.
	/// </summary>
	protected override void Start()
	{
		if (configManager == null) {
			configManager = ConfigManager.instance;
		}

		base.Start ();
	}
	/// <summary>
	/// Escape and the back buttons act only once the form is fully visible and popupLevel is open.
	/// Since popupLevel opens at the end of IEDeLayShowPopup, they do nothing during the roughly
	/// 3.5-second marker animation.
	/// </summary>
	protected override void Update()
	{
		if (Input.GetKeyDown (KeyCode.Escape)) {
			UIManager.instance.PlaySoundClick(); 
			if (cgForm.alpha == 1) {
				if (popupLevel.isOpened) {
					UIManager.instance.formHome.Open ();
					this.Close ();
				}
			}

		}
	}
	//ButtonBack
	public void BackHome()
	{
		UIManager.instance.PlaySoundClick(); 
		if (cgForm.alpha == 1) {
			if (popupLevel.isOpened) {
				UIManager.instance.formHome.Open ();
				this.Close ();
			}
		}

	}
	public void BackHeroes()
	{
		UIManager.instance.PlaySoundClick(); 
		if (cgForm.alpha == 1) {
			if (popupLevel.isOpened) {
				UIManager.instance.OpenFormShopHeroes();
				this.Close ();
			}
		}
	}
	public void BackShop()
	{
		if (cgForm.alpha == 1) {
			if (popupLevel.isOpened) {
				popupLevel.Close();
				this.Close();
				UIManager.instance.formcoins.indexOpenTab = 0;
				UIManager.instance.OpenShopCoins();
			}
		}
	}
	/// <summary>
	/// LoadDataLevel must run before IEDeLayShowPopup reaches LoadDataBossLevel, which reads
	/// jsonvalue.
	/// </summary>
	public override void Open()
	{
		base.Open ();
		LoadDataLevel ();
		topObj.SetActive (true);
		if (configManager == null)
		{
			configManager = ConfigManager.instance;
		}
		configManager.LevelCurrent = PlayerPrefs.GetInt(UIConstant.GlobalData.levelCurrent +configManager.ChapterCurrent, 0);
		configManager.LevelPre = PlayerPrefs.GetInt(UIConstant.GlobalData.levelPre + configManager.ChapterCurrent, 0);
		LevelMax = PlayerPrefs.GetInt ("levelmax" + configManager.IndexHero, 0);
		// Passing the stored maximum raises it and reports the level-up.
		if (configManager.LevelCurrent > LevelMax) {
			LevelMax = configManager.LevelCurrent;
			CC_Interface.Current.level_up (LevelMax, configManager.IndexHero);
		}




		// The remove popup replaces the map only when LoadSceneManager exists, matches this hero,
		// has isCheckShowRemove set to 1 and the level changed.
		if (LoadSceneManager.current != null && configManager.IndexHero == LoadSceneManager.current.idHeroCanShow && LoadSceneManager.current.isCheckShowRemove == 1 && configManager.LevelCurrent != configManager.LevelPre) {
			
			popupRemoveDown.Open ();
		
		} else
		{
			ShowMapPlay ();
		
		}
	}
	public void ShowMapPlay()
	{
		switch (configManager.IndexHero)
		{
		case 1:
			scroll_Goku.gameObject.SetActive (true);
            scroll_vegeta.gameObject.SetActive(false);
            scrollSnap = scroll_Goku;
            cat = lstCats[0];
            lstbtn = lstBtnLevel;
            effSelected = lstEffected[0];
            // Buttons 0 to LevelMax get sprite lstSpr[1]; the loop stops at the first index beyond
            // LevelMax.
            for (int i = 0; i < lstBtnLevel.Length; i++)
            {
                if (i <= LevelMax)
                {
                    lstBtnLevel[i].imgBtn.overrideSprite = lstSpr[1];
                }
                else {
                    break;
                }
            }
			break;
        case 2:
                scroll_Goku.gameObject.SetActive(false);
                scroll_vegeta.gameObject.SetActive(true);
                scrollSnap = scroll_vegeta;
                lstbtn = lstBtnLevelVegeta;
                cat = lstCats[1];
                effSelected = lstEffected[1];
                for (int i = 0; i < lstBtnLevelVegeta.Length; i++)
                {
                    if (i <= LevelMax)
                    {
                        lstBtnLevelVegeta[i].imgBtn.overrideSprite = lstSpr[1];
                    }
                    else
                    {
                        break;
                    }
                }
                break;
		}
        // Levels map to scroll pages: up to 10 is page 0, then pages of eleven levels (11 to 21 is
        // page 1, 22 to 32 page 2, and so on), and above 54 is page 5; level 25 opens page 2.
        if (configManager.LevelCurrent <= 10)
            scrollSnap.StartingScreen = 0;
        else
        if (configManager.LevelCurrent > 10 && configManager.LevelCurrent <= 21)
            scrollSnap.StartingScreen = 1;
        else
        if (configManager.LevelCurrent > 21 && configManager.LevelCurrent <= 32)
            scrollSnap.StartingScreen = 2;
        else
        if (configManager.LevelCurrent > 32 && configManager.LevelCurrent <= 43)
            scrollSnap.StartingScreen = 3;
        else
        if (configManager.LevelCurrent > 43 && configManager.LevelCurrent <= 54)
            scrollSnap.StartingScreen = 4;
        else
        if (configManager.LevelCurrent > 54)
            scrollSnap.StartingScreen = 5;

        indexPage = 0;

		StartCoroutine (IEDeLayShowPopup ());

	}
	/// <summary>
	/// Puts the marker and the selection effect back at fixed positions, so the next open starts
	/// from the same place.
	/// </summary>
	public override void Close()
	{
		popupLevel.Close ();



		if (cat != null)
		{
			cat.GetComponent<RectTransform>().anchoredPosition = new Vector2(-861.0f, -19.0f);
		}
		if (effSelected != null)
		{
			effSelected.GetComponent<RectTransform>().anchoredPosition = new Vector2(-880.0f, 8.0f);
		}
		base.Close ();
	}
	/// <summary>
	/// LevelCurrent and LevelPre index lstbtn directly, so both must be below the hero's button
	/// count.
	/// </summary>
	IEnumerator IEDeLayShowPopup ()
	{
		yield return new WaitForSeconds (1);

		effSelected.SetActive (true);
		effSelected.GetComponent<RectTransform> ().anchoredPosition = lstbtn [configManager.LevelCurrent].GetComponent<RectTransform> ().anchoredPosition;
		Vector2 posPre = lstbtn [configManager.LevelPre].GetComponent<RectTransform> ().anchoredPosition ;
		RectTransform recCat = cat.GetComponent<RectTransform>();
		recCat.anchoredPosition = new Vector2 (posPre.x, posPre.y + 40);

		cat.gameObject.SetActive (true);
		Vector2 posLevel = lstbtn [configManager.LevelCurrent].GetComponent<RectTransform> ().anchoredPosition;
		// The marker's x scale is negative when moving forward or staying and positive when moving
		// back; a real move is one jump of power 5 over one second, 40 units above the button.
		recCat.localScale = configManager.LevelCurrent >= configManager.LevelPre? new Vector3(-0.4f, 0.4f, 0.4f) :new Vector3(0.4f, 0.4f, 0.4f);
		if (configManager.LevelCurrent == configManager.LevelPre) {
			
		} else {
			recCat.DOJumpAnchorPos (new Vector2 (posLevel.x, posLevel.y + 40),5.0f, 1, 1);
		}
		if (configManager.LevelCurrent >= configManager.LevelPre)
			Singleton<SoundOnMenu>.Instance.PlaySound (Singleton<SoundOnMenu>.Instance.lstSoundUI [2]);
		else
			Singleton<SoundOnMenu>.Instance.PlaySound (Singleton<SoundOnMenu>.Instance.lstSoundUI [1]);
		
		// After a further 2.5 seconds the top overlay is hidden and the level popup opens.
		yield return new WaitForSeconds (2.5f);
		topObj.SetActive (false);
		LoadDataBossLevel (configManager.LevelCurrent);
	}
	string jsonString = string.Empty;
	public JsonData jsonvalue ;

	LevelFactory levelFactory = new LevelFactory ();
	/// <summary>
	/// Parses the "leveldata" text asset from Resources into jsonvalue, which LoadDataBossLevel
	/// later reads.
	/// </summary>
	public void LoadDataLevel()
	{
		TextAsset textAsset = Resources.Load ("leveldata") as TextAsset;
		jsonString = textAsset.ToString ();
		jsonvalue =JsonMapper.ToObject (jsonString);

	}

	Level lvDataBoss = new Level();
	/// <summary>
	/// Reads the boss and enemy data for the level and chapter, and shows the level number to the
	/// player as one-based (lvSelect 0 is shown as 1).
	/// </summary>
	public void LoadDataBossLevel(int lvSelect)
	{
		lvDataBoss = levelFactory.LoadDataBoss (jsonvalue, lvSelect, configManager.ChapterCurrent);
		this.popupLevel.Open ();
		popupLevel.levelCurrent = lvSelect + 1;
		popupLevel.RenderItem (lvDataBoss.countEnemyInLevel, lvDataBoss.lstidEnemy);
		
	}
}
