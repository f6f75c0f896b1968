/*
 * Runs the hero shop screen, where the player picks a hero and buys its transformation levels with
 * gold. Open reads the chosen hero, the tutorial flag and unlock state from configManager and
 * PlayerPrefs. SetInforTransform then fills levelTransform, costTranform and power for a level,
 * and their setters write straight into the text fields. BuyTransform picks the offset passed to
 * HandlerBuy, which spends gold only on the one next level, advances configManager.LvChar, reveals
 * achievements and ends the buy tutorial. SelectHero switches the shown hero, and Close falls back
 * to hero 1 when hero 2 is selected but UnlockTransform is not 1.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using Core.Model;
using DG.Tweening;
using UnityEngine.UI.Extensions;
using Spine.Unity;

public class FormShopHeroes : FormBase {

	[SerializeField]
	Image [] lstKhungAvatar;
	[SerializeField]
	Sprite[] lstSprsKhung;
	[SerializeField]
	PopupInfor popUpInfor;
	[SerializeField]
	PopupBuyHeroes popupSucessBuyheroes;
	[SerializeField]
	FormGuide popupGUide;

	[SerializeField]
	Text txt_Gold;
	[SerializeField]
	Text txt_Name;
	[SerializeField]
	Text txt_Power;
	[SerializeField]
	Text txt_SSJ;
	[SerializeField]
	Text txt_costTransform;
	[SerializeField]
	Text txt_sale;



	[SerializeField]
	Button btnSale;
	[SerializeField]
	Button btnUnlock;
	[SerializeField]
	Button btnHome;

	[SerializeField]
	Text txt_Unlock;
	[SerializeField]
	Sprite[] lstSprBtnBuy;
	[SerializeField]
	Image imgBtnBuy;
	[SerializeField]
	Image img_Coming;

	[SerializeField]
	public Sprite[] lstSpr_Goku;

	[SerializeField]
	public Sprite[] lstSpr_Vegeta;

	public Sprite[] lstSprComing;

	public string _txtStt;

	public RectTransform posGridHero;
	/// <summary>
	/// Setting this also writes the buy button label, so the label and _txtStt stay in step.
	/// </summary>
	public string str_STTBtn
	{
		set {
			this._txtStt = value;
			this.txt_Unlock.text = _txtStt;
		}
		get {
			return _txtStt;
		}
	}
	[HideInInspector]
	public  int _defaultlevel;
	[HideInInspector]
	public int _defaultcostTransform;
	[HideInInspector]
	public int _defaultPower;
	[HideInInspector]
	public int _indexHero;
	public int _levelTransform;
	[HideInInspector]
	public int _costTransform ;
	[HideInInspector]
	public int _power ;

	/// <summary>
	/// Setting power refreshes txt_Power with the number in the format ConvertToMoneyString gives.
	/// </summary>
	public int power {
		get {
			return _power;
		}
		set {
			this._power = value;
			this.txt_Power.text = "" + Core.Util.Utils.ConvertToMoneyString(_power.ToString());
		}
	}

	/// <summary>
	/// A cost of 0 is shown as "FREE" rather than as a formatted number.
	/// </summary>
	public int costTranform {
		get {
			return _costTransform;
		}
		set {
			this._costTransform = value;

			if (_costTransform == 0)
				this.txt_costTransform.text = "FREE";
			else
				this.txt_costTransform.text = "" + Core.Util.Utils.ConvertToMoneyString(_costTransform.ToString());

		}
	}

	/// <summary>
	/// SetInforTransform stores 22 for its level 21, so the label for 22 subtracts one and reads
	/// "SOZ 21"; every other value is shown as it is.
	/// </summary>
	public int levelTransform
	{
		get {
			return _levelTransform;
		}

		set { 
			this._levelTransform = value;
			this.txt_SSJ.text = _levelTransform == 22 ? "SOZ "+(_levelTransform-1) : "SOZ "+_levelTransform ;


		}
	}
 	/// <summary>
 	/// Ids 1 to 5 each set a fixed name; any other id stores the value but leaves the previous name
 	/// on screen.
 	/// </summary>
 	public int indexHero
	{
		get {
			return _indexHero;
		}

		set { 
			this._indexHero = value;
			switch (_indexHero) {
			case 1:
				this.txt_Name.text = "Lukaku.Z";
				break;
			case 2:
				this.txt_Name.text = "Nagata.Z";
				break;
			case 3:
				this.txt_Name.text = "NickTenk.Z";
				break;
			case 4:
				this.txt_Name.text = "Misuto.Z";
				break;
			case 5:
				this.txt_Name.text = "Nagawa.Z";
				break;

			}
		}
	}

	[SerializeField]
	Sprite[]  lstSprHeroComing;
	[SerializeField]
	FormNotifiAchie formNotifiAchie;
	public int TransformSelected;
	[SerializeField]
	DOTweenAnimation tweenChar;
	[SerializeField]
	public GameObject[] lstHeroes;
	public SkeletonGraphic[] lstSkeletonHeroes;
	ConfigManager configManager;
	/// <summary>
	/// Caches the ConfigManager singleton, which Update, Open and Close all read without a null
	/// check.
	/// </summary>
	void Awake()
	{
		if (configManager == null) {
			configManager = ConfigManager.instance;
		}
	}




	/// <summary>
	/// Holds the hero shown before the latest SelectHero or Open; it starts at hero 1.
	/// </summary>
	int idHeroDidLoad = 1;
	/// <summary>
	/// Escape does nothing while the tutorial form is open. Otherwise it first closes whichever
	/// popups are open; only when none are, the form is fully visible and the home button is
	/// enabled does it go back to the home form.
	/// </summary>
	protected override void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape) && !UIManager.instance.formTut.isOpened) {
			UIManager.instance.PlaySoundClick ();
			if (popUpInfor.isOpened || popupSucessBuyheroes.isOpened) {
				if (popUpInfor.isOpened)
					popUpInfor.Close ();
				if (popupSucessBuyheroes.isOpened)
					popupSucessBuyheroes.Close ();
			} else {
				if (cgForm.alpha != 1)
					return;
				if (!btnHome.enabled)
					return;
				Close ();
				UIManager.instance.formHome.Open ();
				configManager.SetMapMenu (0);
			}
		}
	}

	/// <summary>
	/// Opening resets the view to transformation level 1 and a starting power of 10000, then shows
	/// the hero that configManager.IndexHero names, using the first entry of that hero's cost list.
	/// </summary>
	public override void Open()
	{
		base.Open ();
		// The home button stays disabled for one second, so the Escape check in Update cannot
		// close the form during that time either.
		StartCoroutine (DisableButtonForSeconds (btnHome.gameObject, 1.0f));
		levelTransform = 1;
		shopAnim.MoveIn ();
		if (SetAspectRatio.current.indexScreen == 6) {
			posGridHero.anchoredPosition = new Vector2 (190, posGridHero.anchoredPosition.y);
		}
		if (CC_Interface.Current.saleEnable == 1) {
			btnSale.gameObject.SetActive (true);
			txt_sale.text = "" + CC_Interface.Current.propo_sale + "%";
		}

		indexHero = configManager.IndexHero;
		power = 10000;
		_defaultPower = 10000;
		this.obj_Charpanel.SetActive (true);
		switch (indexHero) {
		case 1:
			this.obj_Charpanel.transform.GetChild (0).transform.localEulerAngles = new Vector3 (0, 0, 0);
			GameObject goContent1 = this.obj_Charpanel.transform.GetChild (0).GetChild (1).gameObject;
			lookattest look1 = goContent1.GetComponent<lookattest> ();
			look1.skeletonAnim.gameObject.SetActive (true);
			look1.skeletonAnim_2.gameObject.SetActive (false);
			look1.avt.gameObject.SetActive (false);

			costTranform = lstCostGoku [0];

			break;
		case 2:
			// Hero 2 turns the panel's first child to its own angle and shows its skeleton, hiding
			// the avatar.
			this.obj_Charpanel.transform.GetChild (0).transform.localEulerAngles = new Vector3 (0, 72, 0);
			GameObject goContent2 = this.obj_Charpanel.transform.GetChild (0).GetChild (2).gameObject;
			lookattest looker2 = goContent2.GetComponent<lookattest> ();
			looker2.skeletonAnim.gameObject.SetActive (true);
			looker2.avt.gameObject.SetActive (false);

			costTranform = lstCostVegeta [0];
			break;
		}

		// Hero 2 with an unlocked transform but level 0 is raised to level 1 before the data below
		// is read.
		if (DataManager.GetLevelCharacter (2) == 0 && DataManager.GetUnlockTransform (2) == 1) {
			DataManager.SetLevelCharacter (2, 1);

		}

		// This runs before the tutorial check below, so with LvChar 0 the flag is already 2 there
		// and the tutorial branch is skipped.
		if (PlayerPrefs.GetInt("tutorial_buyheroes", 0) == 1 && configManager.IndexHero == 1 && configManager.LvChar ==0)
		{
				PlayerPrefs.SetInt ("tutorial_buyheroes", 2);
		}
		// This tutorial branch runs only while the tutorial flag is 1, hero 1 is below level 2,
		// and there are at least 2000 coins. It preselects level LvChar + 2, the one HandlerBuy
		// accepts, and opens tutorial step 2.
		if (PlayerPrefs.GetInt("tutorial_buyheroes", 0) == 1 && configManager.IndexHero == 1 &&  configManager.LvChar < 2 && configManager.Gold >= 2000)
		{
			// The scroll index is one less than the level it preselects, so it selects level
			// LvChar + 2.
			scroll.GoToIndex (configManager.LvChar + 1);
				levelTransform = configManager.LvChar + 2;
				SetInforTransform(configManager.LvChar + 2);
				UIManager.instance.formTut.idTut = 2;
				UIManager.instance.formTut.Open ();
		}
		else
		{
			// OpenAgain is 0 only on the first open that reaches this branch; later ones reset the
			// scroll with ResetOn.
			if (OpenAgain == 1) {
				scroll.ResetOn ();
			}
			if (OpenAgain == 0) {
				OpenAgain = 1;
			}
		}

		idHeroDidLoad = configManager.IndexHero;
		configManager.SetMapMenu (1);

		// The button shows "ACTIVED" with sprite 1 when UnlockTransform is 1, else "UNLOCK" with
		// sprite 0.
		str_STTBtn = configManager.UnlockTransform == 1 ? "ACTIVED": "UNLOCK";
		imgBtnBuy.overrideSprite = configManager.UnlockTransform == 1 ?lstSprBtnBuy [1] : lstSprBtnBuy [0];
		GetCoins ( txt_Gold);
		print ("leveltras_ 2" + levelTransform);
	}

	public void OpenShop()
	{
		UIManager.instance.PlaySoundClick();
		UIManager.instance.OpenShopCoins();
		this.Close();
	}

	/// <summary>
	/// Heroes above 2 only get a coming-soon popup. Hero 2 without an unlocked transform gets an
	/// info popup instead of a purchase. Otherwise the offset is 2 when UnlockTransform is 1 and 1
	/// when it is not.
	/// </summary>
	public void BuyTransform()
	{
		if (indexHero <= 2) {

			if (configManager.UnlockTransform != 1 && configManager.IndexHero == 2) {
				
				popUpInfor.Open ();
				popUpInfor.strInfor = UIConstant.GlobalData.NotifiKillVegetaFirst;
			
			} else {
				HandlerBuy (configManager.UnlockTransform == 1 ? 2 : 1);
			
			}

		} else {
			
			popUpInfor.Open ();
			popUpInfor.strInfor = "COMING SOON !!!";
		
		}
	}
	/// <summary>
	/// Turns the button off through GEAnimSystem and turns it back on after DisableTime seconds,
	/// unless the coroutine is stopped first.
	/// </summary>
	IEnumerator DisableButtonForSeconds(GameObject GO, float DisableTime)
	{

		GEAnimSystem.Instance.EnableButton (GO.transform, false);
		yield return new WaitForSeconds (DisableTime);
		GEAnimSystem.Instance.EnableButton (GO.transform, true);

	}
	/// <summary>
	/// A purchase happens only when the selected level equals LvChar + fakeCount and gold covers
	/// costTranform. Too little gold opens the guide popup. A level further ahead, up to 20, names
	/// the level to unlock first, and level 22 reports coming soon. Lower, already owned levels do
	/// nothing.
	/// </summary>
	public void HandlerBuy(int fakeCount)
	{
		AchievementFactory achievementFactory = new AchievementFactory ();
		AchievementData achiConfig =	AchievementData.instance;
		// Example: with fakeCount 2 and LvChar 3, only level 5 can be bought; with fakeCount 1 and
		// LvChar 0, only level 1 can.
		if (levelTransform == configManager.LvChar + fakeCount) {
			if (configManager.Gold >= costTranform) {

				configManager.Gold -= costTranform;
				UIManager.instance.PlaySoundClick ();
				GetCoins (txt_Gold);
				// Any successful purchase ends the buy tutorial: the flag becomes 2, input is
				// unblocked and the tutorial form closes.
				if (PlayerPrefs.GetInt ("tutorial_buyheroes", 0) != 2) {
					PlayerPrefs.SetInt ("tutorial_buyheroes", 2);
					if (!cgForm.blocksRaycasts) {
						cgForm.blocksRaycasts = true;

					}
					UIManager.instance.formTut.Close ();
				}
				// Hero 1 reveals achievement 1 on its first purchase and achievements 2 to 5 at
				// levels 5, 10, 15 and 20; hero 2 uses 6 and 7 to 10 the same way. Each one is
				// revealed only while its IsRevaled is 0.
				if (configManager.IndexHero == 1) {
					CC_Interface.Current.UnlockTransform (levelTransform, configManager.IndexHero);
					if (achiConfig.lst [1].IsRevaled == 0) {
						formNotifiAchie.Open ();
						achievementFactory.SaveReveal (1, achiConfig.lst);
						formNotifiAchie.txt_des.text = "" + achiConfig.lst [1].StrInfor;
					}
					switch (levelTransform) {
					case 5:
						if (achiConfig.lst [2].IsRevaled == 0) {
							formNotifiAchie.Open ();
							formNotifiAchie.achievementFactory.SaveReveal (2, achiConfig.lst);
							formNotifiAchie.txt_des.text = "" + achiConfig.lst [2].StrInfor;
						}
						break;
					case 10:
						if (achiConfig.lst [3].IsRevaled == 0) {
							formNotifiAchie.Open ();
							formNotifiAchie.achievementFactory.SaveReveal (3, achiConfig.lst);
							formNotifiAchie.txt_des.text = "" + achiConfig.lst [3].StrInfor;
						}
						break;
					case 15:
						if (achiConfig.lst [4].IsRevaled == 0) {
							formNotifiAchie.Open ();
							formNotifiAchie.achievementFactory.SaveReveal (4, achiConfig.lst);
							formNotifiAchie.txt_des.text = "" + achiConfig.lst [4].StrInfor;
						}
						break;
					case 20:
						if (achiConfig.lst [5].IsRevaled == 0) {
							formNotifiAchie.Open ();
							formNotifiAchie.achievementFactory.SaveReveal (5, achiConfig.lst);
							formNotifiAchie.txt_des.text = "" + achiConfig.lst [5].StrInfor;
						}
						break;
					}
				} else if (configManager.IndexHero == 2) {
					CC_Interface.Current.UnlockTransform (levelTransform, configManager.IndexHero);

					if (achiConfig.lst [6].IsRevaled == 0) {
						formNotifiAchie.Open ();
						achievementFactory.SaveReveal (6, achiConfig.lst);
						formNotifiAchie.txt_des.text = "" + achiConfig.lst [6].StrInfor;
					}
					switch (levelTransform) {
					case 5:
						if (achiConfig.lst [7].IsRevaled == 0) {
							formNotifiAchie.Open ();
							formNotifiAchie.achievementFactory.SaveReveal (7, achiConfig.lst);
							formNotifiAchie.txt_des.text = "" + achiConfig.lst [7].StrInfor;
						}
						break;
					case 10:
						if (achiConfig.lst [8].IsRevaled == 0) {
							formNotifiAchie.Open ();
							formNotifiAchie.achievementFactory.SaveReveal (8, achiConfig.lst);
							formNotifiAchie.txt_des.text = "" + achiConfig.lst [8].StrInfor;
						}
						break;
					case 15:
						if (achiConfig.lst [9].IsRevaled == 0) {
							formNotifiAchie.Open ();
							formNotifiAchie.achievementFactory.SaveReveal (9, achiConfig.lst);
							formNotifiAchie.txt_des.text = "" + achiConfig.lst [9].StrInfor;
						}
						break;
					case 20:
						if (achiConfig.lst [10].IsRevaled == 0) {
							formNotifiAchie.Open ();
							formNotifiAchie.achievementFactory.SaveReveal (10, achiConfig.lst);
							formNotifiAchie.txt_des.text = "" + achiConfig.lst [10].StrInfor;
						}
						break;
					}
				}
				// Stores the level minus (fakeCount - 1): buying level 5 with fakeCount 2 saves
				// LvChar 4, so the next buyable level, LvChar + 2, is 6.
				configManager.LvChar = levelTransform - (fakeCount - 1);
				if (configManager.IndexHero == 1) {
					MissionVIP.instance.OpenSSJGoku = configManager.LvChar;
				}
				this.str_STTBtn = "ACTIVED";
				imgBtnBuy.overrideSprite = lstSprBtnBuy [1];
				imgBtnBuy.overrideSprite = lstSprBtnBuy [1];

				popupSucessBuyheroes.Open();
				// The scroll moves to the next cell and then back, over 0.1 seconds each, ending
				// on Cellindex.
				scrollpos.ScrollTo (Cellindex + 1, 0.1f);
				scrollpos.ScrollTo (Cellindex,0.1f);

			} else {
				popupGUide.Open ();
				popupGUide.txt_des.text = UIConstant.GlobalData.notEnoughCoin;
			}
		} else if (levelTransform > configManager.LvChar + fakeCount && levelTransform <= 20) {
			popUpInfor.Open (); 
			popUpInfor.strInfor = "You Need Unlock SSJ "+ (configManager.LvChar + fakeCount).ToString() +" First !";
		} else if(levelTransform == 22)
		{
			popUpInfor.Open (); 
			popUpInfor.strInfor = UIConstant.GlobalData.comingSoon;
		}
	}
	public void BackHome()
	{
		this.StartCoroutine (BackMain());

	}

	IEnumerator BackMain()
	{
		yield return new WaitForSeconds (0.1f);
		UIManager.instance.BackMain ();
	}
	/// <summary>
	/// Ids 1 and 2 make that hero current in configManager, reload its data and show transformation
	/// level 1. Ids 3 to 5 only change the name and show placeholder text with an "COMING..."
	/// button, leaving configManager.IndexHero unchanged.
	/// </summary>
	public void SelectHero(int id)
	{
		idHeroDidLoad = indexHero;
		indexHero = id;
		GameObject objContentGoku = this.obj_Charpanel.transform.GetChild (0).GetChild (1).gameObject;
		GameObject objContentVege = this.obj_Charpanel.transform.GetChild (0).GetChild (2).gameObject;
		lookattest look1 = objContentGoku.GetComponent<lookattest> ();
		lookattest look2 = objContentVege.GetComponent<lookattest> ();
		UIManager.instance.PlaySoundClick();
		if (id == 1) {

			look1.skeletonAnim.gameObject.SetActive (true);
			look1.skeletonAnim_2.gameObject.SetActive (false);
			look1.avt.gameObject.SetActive (false);
			this.configManager.IndexHero = id;
			this.configManager.GetDataChar();
			scroll.ResetPosition ();
			SetInforTransform (1);

		}
		else if (id == 2) {
			look2.skeletonAnim.gameObject.SetActive (true);
			look2.avt.gameObject.SetActive (false);
			this.configManager.IndexHero = id;
			this.configManager.GetDataChar();
			scroll.ResetPosition ();
			SetInforTransform (1);


		}
		else if (id == 3) {
			txt_costTransform.text = "?????????" ;
			txt_Power.text = "????????" ;
			str_STTBtn = "COMING...";
			imgBtnBuy.overrideSprite = lstSprBtnBuy [0];
			scroll.ResetPosition ();

		} else if (id == 4) {
			txt_costTransform.text = "?????????" ;
			txt_Power.text = "????????" ;
			str_STTBtn = "COMING...";
			imgBtnBuy.overrideSprite = lstSprBtnBuy [0];
			scroll.ResetPosition ();



		}else if (id == 5) {
			txt_costTransform.text = "?????????" ;
			txt_Power.text = "????????" ;
			str_STTBtn = "COMING...";
			imgBtnBuy.overrideSprite = lstSprBtnBuy [0];
			scroll.ResetPosition ();


		
		}
	}
	/// <summary>
	/// While true, NextCharacter and PrevCharacter ignore input; IsMove sets it and CompleteMove
	/// clears it.
	/// </summary>
	public bool isMoveChar;
	public void IsMove()
	{
		this.isMoveChar = true;

	}
	public void CompleteMove()
	{
		isMoveChar = false;
	}
	public void NextCharacter()
	{		
		if (isMoveChar)
			return;
		tweenChar.DOPlayById("Next");
	}
	public void PrevCharacter()
	{
		if (isMoveChar)
			return;
		tweenChar.DOPlayById("Prev");
	}

	public GEAnimShopHeroes shopAnim;
	public int[] lstCostGoku;
	public int [] lstCostVegeta;
	public int OpenAgain;
	public int currentTabIndex;
	public int _selectedTabIndex;
	public int Cellindex;
	public SScrollView scroll ;
	public ScrollPositionController scrollpos;
	public	GameObject obj_Charpanel;
	#region Moi sua do design them animation
	/// <summary>
	/// Level 21 has no cost entry: it shows placeholders in the dim colour and stores
	/// levelTransform 22, which HandlerBuy treats as coming soon. Other levels read cost index
	/// lvtrans - 1 from the current hero's list, so lvtrans must be between 1 and that list's
	/// length.
	/// </summary>
	public void SetInforTransform(int lvtrans)
	{
		

		if (lvtrans != 21) {
			if (configManager.IndexHero == 1) {
				costTranform = lstCostGoku [lvtrans - 1];
			} else if (configManager.IndexHero == 2) {
				costTranform = lstCostVegeta [lvtrans - 1];
			}
			// A free level gets a flat 20000 power; otherwise power is 450 times the cost, so a
			// cost of 200 gives 90000.
			if (costTranform == 0) {
				power = 20000;
			}

			else
				power = 450 * costTranform;
			SetColorText (1);
		} else {
			txt_costTransform.text = "?????????" ;
			txt_Power.text = "????????" ;
			SetColorText (0);
		}

		levelTransform = lvtrans;
		if (lvtrans == 21)
			this.levelTransform = 22;

		// When UnlockTransform is 1, levels below LvChar + 2 count as owned: with LvChar 3, levels
		// 1 to 4 read "ACTIVED" and 5 reads "UNLOCK", matching what HandlerBuy accepts with
		// fakeCount 2. When it is not 1, every level reads "UNLOCK".
		if (configManager.UnlockTransform == 1) {

			if (lvtrans != 21) {
				
				this.str_STTBtn = lvtrans < configManager.LvChar + 2 ? "ACTIVED": "UNLOCK";
				imgBtnBuy.overrideSprite = lvtrans < configManager.LvChar + 2 ?lstSprBtnBuy [1] : lstSprBtnBuy [0];
			} else {
				
				this.str_STTBtn = "COMING...";
				imgBtnBuy.overrideSprite = lstSprBtnBuy [0];
			}
		} else {
			
			str_STTBtn = "UNLOCK";
			imgBtnBuy.overrideSprite = lstSprBtnBuy [0];


		}
	}
	#endregion
	public void GoPlay()
	{
		UIManager.instance.OpenStoryMode();
		this.Close();
	}

	/// <summary>
	/// Leaving with hero 2 selected and UnlockTransform not 1 reverts to hero 1 and reloads its
	/// data, so a locked hero never stays selected. The panel is turned back to the current hero's
	/// angle and hidden.
	/// </summary>
	public override void Close()
	{
		if (configManager.IndexHero == 2 && configManager.UnlockTransform != 1) {
			configManager.IndexHero = 1;
			indexHero = 1;
			configManager.GetDataChar ();
		}
		SetColorText (1);
		shopAnim.MoveOut ();
		if (configManager.IndexHero == 1) {
			this.obj_Charpanel.transform.GetChild (0).transform.localEulerAngles = Vector3.zero;
		} else if (configManager.IndexHero == 2) {
			this.obj_Charpanel.transform.GetChild (0).transform.localEulerAngles = new Vector3 (0, 72, 0);
		}
		this.obj_Charpanel.SetActive (false);
		base.Close ();
	}

	/// <summary>
	/// 0 gives a dim fixed colour; any other value gives opaque white. Both are applied to the
	/// power, cost and level texts.
	/// </summary>
	public void SetColorText(int Open)
	{
		Color32 colorText = Open == 0 ? new Color32 (86, 77, 77, 255) : new Color32 (255, 255, 255, 255);
		txt_Power.color = colorText;
		txt_costTransform.color = colorText;
		txt_SSJ.color = colorText;
	}

	/// <summary>
	/// Runs Close on quit, so the fall-back to hero 1 also happens then.
	/// </summary>
	void OnApplicationQuit()
	{
		Close ();
	}
}
