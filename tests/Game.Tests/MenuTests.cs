/*
 * Drives the menu scenes through a Session, which runs the game from a fresh start. Each test
 * sends commands: `wait` advances time, `call` invokes a component method, `show` prints screen
 * text, and `key` and `touch` send input. The tests then assert on printed lines, UI text read
 * with Shown, and the values on ConfigManager, MissionVIP and PlayerPrefs. Tests that need saved
 * progress (a lost level, a tutorial step, a stored hero) write PlayerPrefs after the Session is
 * built and before its first `wait`, so the startup frames read them. Tests run one at a time
 * because all of them share static singletons.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
    /// <summary>
    /// Two seconds of frames is enough for the startup flow to reach FormHome, so tests that begin
    /// on the home screen start here.
    /// </summary>
    static Session Home()
    {
        var game = new Session();
        game.Run("wait 2");
        return game;
    }

    [Fact]
    public void FirstLaunchShowsHomeWithStartingGoldAndGems()
    {
        var game = new Session();
        // `show` lists the open forms, so the home form is checked from the printed text rather
        // than from a flag.
        Assert.Contains("open: FormHome", game.Run("wait 2", "show"));
        game.Run("call UIManager.OpenShopCoins", "wait 1");
        // A new save starts with 500 gold and 3 gems; later tests count from these values (500 +
        // 5000 − 2000 = 3500, for example).
        Assert.Equal("500", game.Shown("FormCoins/txt_gold"));
        Assert.Equal("3", game.Shown("FormCoins/txt_Gems"));
        // Engine.Errors collects every logged error, not only exceptions, so this is stricter than
        // the exception check Session.Run makes.
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void SoundAndMusicSettingsAreKeptAfterARestart()
    {
        // GetTempFileName creates the file, and deleting it leaves a path with no file, so the
        // first Session starts with empty prefs and writes them there.
        var prefs = Path.GetTempFileName();
        File.Delete(prefs);
        var game = new Session(prefs);
        game.Run("wait 2", "call UIManager.OnClickSound", "call UIManager.OnClickMusic");
        Assert.False(game.Find<UIManager>().isSound);
        // The second Session reads the same file, so the two switched-off settings must have been
        // saved to disk, not just kept in memory.
        var again = new Session(prefs);
        again.Run("wait 2");
        Assert.False(again.Find<UIManager>().isSound);
        Assert.False(again.Find<UIManager>().isMusic);
        File.Delete(prefs);
    }

    [Fact]
    public void HeroShopBuysTheNextTransformForItsCost()
    {
        var game = Home();
        // 500 starting gold plus 5000 gives 5500; index 3 selects a transform whose price is then
        // read from the label.
        game.Run("call ConfigManager.AddCoin 5000", "call UIManager.OpenFormShopHeroes", "wait 1.5",
            "call FormShopHeroes.SetInforTransform 3");
        // The price is printed with a dot as the thousands separator, so 2000 reads "2.000".
        Assert.Equal("2.000", game.Shown("FormShopHeroes/txt_costTransform"));
        var shown = game.Run("call FormShopHeroes.BuyTransform", "show");
        // 5500 − 2000 = 3500, and the hero's transform level goes up by one to 2.
        Assert.Equal(3500, ConfigManager.instance.Gold);
        Assert.Equal(2, ConfigManager.instance.LvChar);
        Assert.Contains("popup: PopupBuyHeroes", shown);
        Assert.Contains("open: FormNotifiAchie", shown);
        // Buying updates the unlock label at once, with no need to wait for a frame.
        Assert.Equal("ACTIVED", game.Shown("FormShopHeroes/txt_Unlock"));
        // After five seconds the achievement notice has closed by itself.
        Assert.DoesNotContain("open: FormNotifiAchie", game.Run("wait 5", "show"));
    }

    [Fact]
    public void HeroShopRefusesWhatCannotBeBought()
    {
        var game = Home();
        game.Run("call UIManager.OpenFormShopHeroes", "wait 1.5", "call FormShopHeroes.SetInforTransform 3", "call FormShopHeroes.BuyTransform");
        // With only the 500 starting gold, the 2000 price fails; the refusal goes to the guide
        // popup and no gold is spent.
        Assert.StartsWith("You don't enough coin", game.Shown("popupGUide/txt_des"));
        Assert.Equal(500, ConfigManager.instance.Gold);
        // Index 6 needs an earlier form bought first, and the message for that goes to the info
        // popup instead of the guide popup.
        game.Run("call FormShopHeroes.SetInforTransform 6", "call FormShopHeroes.BuyTransform");
        Assert.Equal("You Need Unlock SSJ 3 First !", game.Shown("popInfor/txtInfor"));
        game.Run("call FormShopHeroes.SetInforTransform 21", "call FormShopHeroes.BuyTransform");
        Assert.Equal("COMING SOON !", game.Shown("popInfor/txtInfor"));
        // Selecting another hero changes what BuyTransform does: hero 2 is refused until it has
        // been beaten, and hero 4 shows a coming-soon text on both the label and the popup.
        game.Run("call FormShopHeroes.SelectHero 2", "call FormShopHeroes.BuyTransform");
        Assert.StartsWith("Fail! You need beat him", game.Shown("popInfor/txtInfor"));
        game.Run("call FormShopHeroes.SelectHero 4", "call FormShopHeroes.BuyTransform");
        Assert.Equal("COMING...", game.Shown("FormShopHeroes/txt_Unlock"));
        Assert.Equal("COMING SOON !!!", game.Shown("popInfor/txtInfor"));
        // Going back home keeps IndexHero at 1 even after other heroes were selected in the shop.
        Assert.Contains("open: FormHome", game.Run("call FormShopHeroes.BackHome", "wait 1", "show"));
        Assert.Equal(1, ConfigManager.instance.IndexHero);
    }

    [Fact]
    public void ShopTutorialAfterTheFirstWinLeadsToAPurchase()
    {
        var game = new Session();
        // Setting the tutorial step before the first `wait` makes the hero shop open the tutorial
        // form on its first visit.
        PlayerPrefs.SetInt("tutorial_buyheroes", 1);
        game.Run("wait 2", "call ConfigManager.AddCoin 1500", "call UIManager.OpenFormShopHeroes", "wait 1.5");
        Assert.True(UIManager.instance.formTut.isOpened);
        // The tutorial's next-transform step moves the shop to the form the tutorial wants bought.
        game.Run("call FormTut.OnNextTransform");
        Assert.Equal("SOZ 3", game.Shown("FormShopHeroes/txt_SSJ"));
        game.Run("call FormShopHeroes.BuyTransform", "wait 1");
        // 500 + 1500 = 2000 gold, and buying that form uses it all. This ends the tutorial: the
        // step goes from 1 to 2 and the tutorial form closes.
        Assert.Equal(0, ConfigManager.instance.Gold);
        Assert.Equal(2, PlayerPrefs.GetInt("tutorial_buyheroes"));
        Assert.False(UIManager.instance.formTut.isOpened);
    }

    [Fact]
    public void ShopTutorialEndsForAHeroWithNoFormYet()
    {
        var game = new Session();
        // A stored hero id with isFirstLoad set starts the game on a hero whose transform level is
        // 0.
        PlayerPrefs.SetInt("isFirstLoad", 1);
        PlayerPrefs.SetInt("idChar", 1);
        PlayerPrefs.SetInt("tutorial_buyheroes", 1);
        game.Run("wait 2", "call ConfigManager.AddCoin 1500", "call UIManager.OpenFormShopHeroes", "wait 1.5");
        // With no form on this hero, the tutorial is marked done (step 2) as the shop opens,
        // without being shown.
        Assert.Equal(0, ConfigManager.instance.LvChar);
        Assert.Equal(2, PlayerPrefs.GetInt("tutorial_buyheroes"));
        Assert.False(UIManager.instance.formTut.isOpened);
    }

    [Fact]
    public void StoryMapShowsTheLevelAndLoadsTheFight()
    {
        var game = Home();
        // GoPlay from the hero shop opens the story map; the five-second wait covers the screen
        // change.
        var shown = game.Run("call UIManager.OpenFormShopHeroes", "wait 1.5", "call FormShopHeroes.SelectHero 2",
            "call FormShopHeroes.GoPlay", "wait 5", "show");
        // Selecting hero 2 before GoPlay still leaves IndexHero at 1 in ConfigManager.
        Assert.Equal(1, ConfigManager.instance.IndexHero);
        Assert.Contains("open: FormStoryPlay", shown);
        // A fresh save shows level 1; the label prints the stored level plus one (see the
        // last-level test, where 59 reads "LEVEL 60").
        Assert.Equal("LEVEL 1", game.Shown("popupLevel/txtLevel"));
        var story = UIManager.instance.formStoryPlay;
        // Only the first level button has the sprite from lstSpr[1]; the second one, not yet
        // reached, has a different sprite.
        Assert.Same(story.lstSpr[1], story.lstBtnLevel[0].imgBtn.overrideSprite);
        Assert.NotSame(story.lstSpr[1], story.lstBtnLevel[1].imgBtn.overrideSprite);
        // The highlight effect is moved onto the current level's button, so their anchored
        // positions match exactly.
        Assert.Equal(story.lstBtnLevel[0].GetComponent<RectTransform>().anchoredPosition, story.lstEffected[0].GetComponent<RectTransform>().anchoredPosition);
        game.Run("call PopupLevel.WatchVideoearnCoin", "wait 3");
        // The level popup's video pays 200 gold (500 → 700) and counts one watch toward the VIP
        // mission.
        Assert.Equal(700, ConfigManager.instance.Gold);
        Assert.Equal(1, MissionVIP.instance.TimeWatchVideo);
        Assert.Contains("open: FormHome", game.Run("call FormStoryPlay.BackHome", "wait 1", "show"));
        // From the story map, the loading scene is reached only through OpenStoryMode followed by
        // OpenLoadingScene.
        Assert.Contains("open: FormLoading", game.Run("call UIManager.OpenStoryMode", "wait 5", "call UIManager.OpenLoadingScene", "show"));
    }

    [Fact]
    public void StoryMapShowsEveryEnemyOfTheLastLevel()
    {
        var game = new Session();
        // Both the current and the previous level are set to 59, so the map opens on the last
        // level and no level drop is shown.
        PlayerPrefs.SetInt("levelCurrent0", 59);
        PlayerPrefs.SetInt("levelPre0", 59);
        game.Run("wait 2", "call UIManager.OpenStoryMode", "wait 5");
        // 59 stored becomes "LEVEL 60" on the popup.
        Assert.Equal("LEVEL 60", game.Shown("popupLevel/txtLevel"));
        // The fourth enemy list is the one filled for this level, and its fourth image is checked
        // by sprite name.
        Assert.Equal("enemy25", UIManager.instance.formStoryPlay.popupLevel.lstImgEnemy4[3].overrideSprite.name);
    }
}

public class MenuRewardTests
{
    /// <summary>The menu after a lost fight: the fight's LoadSceneManager kept, the level dropped from 3 to 2.</summary>
    static Session AfterALoss()
    {
        var game = new Session();
        // A LoadSceneManager created before the menu starts stands in for the one kept from the
        // fight; its flag set to 1 makes the menu offer the remove-down popup.
        var kept = new GameObject("LoadSceneManager").AddComponent<LoadSceneManager>();
        kept.isCheckShowRemove = 1;
        // The previous level is higher than the current one, which is how a drop after a loss is
        // recorded; countmatchlose 1 marks it as the first loss.
        PlayerPrefs.SetInt("levelPre0", 3);
        PlayerPrefs.SetInt("levelCurrent0", 2);
        PlayerPrefs.SetInt("countmatchlose", 1);
        game.Run("wait 2", "call UIManager.OpenStoryMode", "wait 1");
        return game;
    }

    [Fact]
    public void KeepingTheLevelAfterALossCostsGoldOrGems()
    {
        var game = AfterALoss();
        Assert.True(UIManager.instance.popupRemoveDown.isOpened);
        // With 500 gold, paying by coin sends the player to the coin shop and the level stays at
        // 2.
        game.Run("call PopupRemoveDown.UseCoin", "wait 1");
        Assert.True(UIManager.instance.formcoins.isOpened);
        Assert.Equal(2, ConfigManager.instance.LevelCurrent);

        game = AfterALoss();
        // 500 + 1600 = 2100 gold, enough for the 2000 price, leaving 100.
        game.Run("call ConfigManager.AddCoin 1600", "call PopupRemoveDown.UseCoin");
        // The button is disabled as soon as it is clicked, before the wait, so a second tap cannot
        // pay twice.
        Assert.False(UIManager.instance.popupRemoveDown.btnUseCoin.interactable);
        game.Run("wait 1");
        Assert.Equal(100, ConfigManager.instance.Gold);
        // The current level goes back to 3, and the previous level becomes 2.
        Assert.Equal(3, ConfigManager.instance.LevelCurrent);
        Assert.Equal(2, ConfigManager.instance.LevelPre);
        Assert.False(UIManager.instance.popupRemoveDown.isOpened);
        var story = UIManager.instance.formStoryPlay;
        var marker = story.lstCats[0].GetComponent<RectTransform>();
        // The marker walks to its new button over time: 2.5 seconds after the popup closes it is
        // not there yet.
        game.Run("wait 1.5");
        Assert.NotEqual(story.lstBtnLevel[3].GetComponent<RectTransform>().anchoredPosition + new Vector2(0, 40), marker.anchoredPosition);
        game.Run("wait 1");
        // It ends 40 units above lstBtnLevel[3] once 3.5 seconds have passed.
        Assert.Equal(story.lstBtnLevel[3].GetComponent<RectTransform>().anchoredPosition + new Vector2(0, 40), marker.anchoredPosition);

        game = AfterALoss();
        // The gem choice costs 2 gems from the starting 3, leaving 1, and it restores the same
        // level.
        game.Run("call PopupRemoveDown.UseGem", "wait 1");
        Assert.Equal(1, ConfigManager.instance.Gem);
        Assert.Equal(3, ConfigManager.instance.LevelCurrent);
    }

    [Fact]
    public void ALaterLossWithAFreePassOffersThePassOrCancel()
    {
        var game = AfterALoss();
        var popup = UIManager.instance.popupRemoveDown;
        // On the first loss the coin button is offered.
        Assert.True(popup.btnUseCoin.gameObject.activeSelf);
        game.Run("call PopupRemoveDown.OnClickClose", "wait 1");
        // A second loss with a free pass swaps the coin button for the pass and cancel buttons.
        ConfigManager.instance.CountMatchLose = 2;
        ConfigManager.instance.FreeRemovedown = 1;
        game.Run("call UIManager.OpenStoryMode", "wait 1");
        Assert.True(popup.isOpened);
        Assert.True(popup.btnFreeVip.gameObject.activeSelf);
        Assert.False(popup.btnUseCoin.gameObject.activeSelf);
        Assert.True(popup.btnCancel.gameObject.activeSelf);
        game.Run("call PopupRemoveDown.OnClickClose", "wait 1");
        // With no pass left, the pass button is hidden and the gem button is shown.
        ConfigManager.instance.FreeRemovedown = 0;
        game.Run("call UIManager.OpenStoryMode", "wait 1");
        Assert.False(popup.btnFreeVip.gameObject.activeSelf);
        Assert.True(popup.btnUseGem.gameObject.activeSelf);
        game.Run("call PopupRemoveDown.OnClickClose", "wait 1");
        ConfigManager.instance.FreeRemovedown = 1;
        // Using the pass restores level 3 and uses it up, setting the count back to 0.
        game.Run("call UIManager.OpenStoryMode", "wait 1", "call PopupRemoveDown.FreeVipUse", "wait 1");
        Assert.Equal(3, ConfigManager.instance.LevelCurrent);
        Assert.Equal(0, ConfigManager.instance.FreeRemovedown);
    }

    [Fact]
    public void WatchingAVideoKeepsTheLevel()
    {
        var game = AfterALoss();
        // A finished video restores the level and counts toward the VIP watch mission, just as the
        // level popup's video does.
        game.Run("call PopupRemoveDown.WatchVideoToRemove", "wait 3");
        Assert.Equal(3, ConfigManager.instance.LevelCurrent);
        Assert.Equal(1, MissionVIP.instance.TimeWatchVideo);
    }

    [Fact]
    public void CoinShopPurchasesAreUnpaidUnlessTheStorePays()
    {
        var game = new Session();
        game.Run("wait 2", "call UIManager.OpenShopCoins", "wait 1", "call FormCoins.SelectTab 1");
        // Without PayNext the store fails the purchase: an error line is logged, the waiting panel
        // is not shown and no gold is paid.
        var log = game.Run("call FormCoins.BuyCoin 0");
        Assert.Contains("purchase Error Item0", log);
        Assert.False(UIManager.instance.obj_panelIAP.activeSelf);
        Assert.Equal(500, ConfigManager.instance.Gold);
        // Calling the success callback directly when no purchase is pending is refused and prints
        // one line.
        Assert.StartsWith("Refused: ", game.Run("call CC_Interface.PurchaseSuccsseCallBack").Single());
        Assert.Equal(500, ConfigManager.instance.Gold);

        // PayNext lets only the next purchase go through, so it is set again before each buy
        // below.
        UM_InAppPurchaseManager.PayNext();
        game.Run("call FormCoins.BuyCoin 0");
        // Coin item 0 pays 1000 gold: 500 → 1500.
        Assert.Equal(1500, ConfigManager.instance.Gold);
        Assert.Equal("Your Purchase was successful", game.Shown("popInfor/txtInfor"));
        UM_InAppPurchaseManager.PayNext();
        game.Run("call FormCoins.BuyGems 14");
        // Gems go from 3 to 8, so gem item 14 adds 5.
        Assert.Equal(8, ConfigManager.instance.Gem);
        UM_InAppPurchaseManager.PayNext();
        game.Run("call FormCoins.BuyBeans 9");
        Assert.Equal(10, UIManager.instance.formcoins.CountBeans);
        // Bean item 9 adds 10 beans and also 1000 gold: 1500 → 2500.
        Assert.Equal(2500, ConfigManager.instance.Gold);
        UM_InAppPurchaseManager.PayNext();
        game.Run("call FormCoins.BuyRemoveAds 23");
        Assert.NotEqual("", PlayerPrefs.GetString("keytimeRemove"));
        UM_InAppPurchaseManager.PayNext();
        game.Run("call FormCoins.BuyDoubleCoin 26");
        Assert.Equal(1, PlayerPrefs.GetInt("iap_double"));
        // The five paid purchases add 1 + 1 + 2 + 2 + 2 = 8 to the dollars spent.
        Assert.Equal(1 + 1 + 2 + 2 + 2, MissionVIP.instance.SpentDollar);
        // Nothing has been paid to restore, so restoring reports a failure popup.
        Assert.Contains("Popup: Failed - Nothing to Restore", game.Run("call FormCoins.RestorePurchase"));
    }

    [Fact]
    public void ShopVideosPayCoinsBeansAndGemsWithACooldownOnCoins()
    {
        var game = new Session();
        game.Run("wait 2", "call UIManager.OpenShopCoins", "wait 1", "call FormCoins.WatchVideoToEarnCoins", "wait 3");
        Assert.Equal(700, ConfigManager.instance.Gold);
        // A second coin video during the cooldown pays nothing, so the gold stays at 700.
        game.Run("call FormCoins.WatchVideoToEarnCoins", "wait 3");
        Assert.Equal(700, ConfigManager.instance.Gold);
        // The popup must be dismissed before the bean video can start.
        game.Run("call PopupInfor.OnClickOk", "call FormCoins.WatchVideoToEarnBeans", "wait 3");
        Assert.Equal(1, UIManager.instance.formcoins.CountBeans);
        var left = TimeSpan.Parse(game.Shown("FormCoins/txt_TimeCoin"));
        game.Run("wait 10");
        // The coin cooldown counts down in real time: ten seconds of waiting take 9 to 11 seconds
        // off the label, allowing for frame steps.
        Assert.InRange(left.TotalSeconds - TimeSpan.Parse(game.Shown("FormCoins/txt_TimeCoin")).TotalSeconds, 9, 11);
        // The bean reward popup stays open with its text while the cooldown runs.
        Assert.Equal("Congratulations!\n You have received +1 bean", UIManager.instance.formcoins.popInfor.strInfor);
        Assert.True(UIManager.instance.formcoins.popInfor.isOpened);
        game.Run("call FormCoins.WatchVideoToEarnGem", "wait 3");
        // The gem video adds 1 to the starting 3.
        Assert.Equal(4, ConfigManager.instance.Gem);
    }

    [Fact]
    public void FreeCoinsPaysTheLikeOnceAndLogsTheRating()
    {
        var game = new Session();
        // Two likes in a row pay only once: 500 + 200 = 700, after which the label reads
        // "Claimed".
        game.Run("wait 2", "call UIManager.OpenFreeCoins", "wait 1", "call FormFreeCoins.LikePage", "wait 1", "call FormFreeCoins.LikePage");
        Assert.Equal(700, ConfigManager.instance.Gold);
        Assert.Equal("Claimed", game.Shown("formFreeCoins/txt_LikePage"));
        // Rating prints an OpenURL line instead of opening a browser.
        Assert.Contains(game.Run("call FormFreeCoins.Rate"), l => l.StartsWith("OpenURL: "));
        game.Run("call FormFreeCoins.WatchVideo", "wait 3");
        Assert.Equal(900, ConfigManager.instance.Gold);
        var left = TimeSpan.Parse(game.Shown("formFreeCoins/txt_TimeCoin"));
        // Escape closes the form and it is reopened; the cooldown keeps running through this
        // instead of being reset.
        game.Run("key Escape", "wait 0.1", "call UIManager.OpenFreeCoins", "wait 10");
        Assert.InRange(left.TotalSeconds - TimeSpan.Parse(game.Shown("formFreeCoins/txt_TimeCoin")).TotalSeconds, 9, 11);
        game.Run("call FormFreeCoins.WatchVideoToEarnGem", "wait 3");
        Assert.Equal(4, ConfigManager.instance.Gem);
        // The form's gem label is refreshed right after the reward.
        Assert.Equal("4", game.Shown("formFreeCoins/txt_Gems"));
    }

    [Fact]
    public void LuckyWheelSpinsAfterAVideoAndPaysItsSlot()
    {
        var game = new Session();
        // This seed replaces the one Session sets, so the wheel stops on the same slot in every
        // run.
        UnityEngine.Random.Source = new System.Random(1);
        game.Run("wait 2", "call UIManager.OpenLuckyWheel", "wait 1", "call FormLuckyWheel.WatchToSpin", "wait 3");
        // The spin begins only after the three-second video, and it lasts about three more
        // seconds.
        Assert.True(UIManager.instance.formluckyWheel.isPlaying);
        game.Run("wait 3");
        Assert.False(UIManager.instance.formluckyWheel.isPlaying);
        // One video spin and one free spin are counted.
        Assert.Equal(1, ConfigManager.instance.SpinWheelVideo);
        Assert.Equal(1, ConfigManager.instance.SpinWheelFree);
        Assert.Equal(1, DailyrewardData.instance.lst[7].IsReveal);
        // The slot this seed lands on unlocks a transform, raising LvChar to 2 and revealing daily
        // entry 7 together with the matching VIP mission.
        Assert.Equal(2, ConfigManager.instance.LvChar);
        Assert.Equal(1, MissionVIP.instance.OpenSSJGoku);
        Assert.Contains("open: FormHome", game.Run("call FormLuckyWheel.CloseWheel", "wait 1", "show"));
    }
}

public class MenuProgressTests
{
    [Fact]
    public void DailyTaskPaysOnceWhenItsCounterIsReached()
    {
        var game = new Session();
        // One win meets task 0's goal, so it shows GET, while task 1 still shows 0 of 5.
        PlayerPrefs.SetInt("countmatchwin", 1);
        game.Run("wait 2", "call UIManager.OpenDailyReward", "wait 1");
        Assert.Equal("GET", game.Shown("daily0/daily0_3/daily0_3_0"));
        Assert.Equal("0/5", game.Shown("daily1/daily1_3/daily1_3_0"));
        // Child 3 of the first task row holds the claim buttons; the button in its child 1 is
        // enabled only when the goal is met.
        var claim = UIManager.instance.formDailyReward.lstItems.transform.GetChild(0).GetChild(3);
        Assert.True(claim.GetChild(1).GetComponent<UnityEngine.UI.Button>().interactable);
        game.Run("call FormDailyReward.RewardDaily 0");
        // Claiming pays 100 gold (500 → 600), marks the task claimed and hides its claim area.
        Assert.Equal(600, ConfigManager.instance.Gold);
        Assert.Equal(1, DailyrewardData.instance.lst[0].IsClaim);
        Assert.False(claim.gameObject.activeSelf);
        // ResetDaily shows the claim area again and hides child 5 of the row, the claimed mark.
        UIManager.instance.formDailyReward.ResetDaily();
        Assert.Contains("open: FormHome", game.Run("wait 1", "call UIManager.CloseDailyReward", "wait 1", "show"));
        Assert.True(claim.gameObject.activeSelf);
        Assert.False(claim.parent.GetChild(5).gameObject.activeSelf);
    }

    [Fact]
    public void ANewDayResetsTheTasksAndPaysTheVipGift()
    {
        // The prefs file is shared by both sessions so the second one starts from the first one's
        // saved day.
        var prefs = Path.GetTempFileName();
        File.Delete(prefs);
        var game = new Session(prefs);
        game.Run("wait 2");
        ConfigManager.instance.Vip = 1;
        ConfigManager.instance.CountMatch = 5;
        // Task 1 is saved as claimed so the reset can be seen to clear it.
        new DailyrewardFactory().SaveClaim(1, DailyrewardData.instance.lst);
        var next = new Session(prefs);
        // The clock is moved one day ahead after the second Session is built but before it runs,
        // so its startup frames see a new day.
        UnbiasedTime.Offset = TimeSpan.FromDays(1);
        next.Run("wait 2");
        Assert.Equal(0, DailyrewardData.instance.lst[1].IsClaim);
        Assert.Equal(0, ConfigManager.instance.CountMatch);
        // The VIP 1 daily gift pays 100 gold (500 → 600) and 1 bean, and the gift popup shows
        // "+100".
        Assert.Equal(600, ConfigManager.instance.Gold);
        Assert.Equal(1, PlayerPrefs.GetInt("beans"));
        Assert.True(UIManager.instance.timeDailyGift.popupGift.isOpened);
        Assert.Equal("+100", UIManager.instance.timeDailyGift.popupGift.lstTextGift[0].text);
        File.Delete(prefs);
    }

    [Fact]
    public void VipRewardIsPaidOnceItsMissionsAreDone()
    {
        var game = new Session();
        // Beans start at 2 so the VIP bean reward can be seen as 2 → 3.
        PlayerPrefs.SetInt("beans", 2);
        game.Run("wait 2");
        // Both missions are set to their goals, which enables the first claim button.
        MissionVIP.instance.TimeWatchVideo = 2;
        MissionVIP.instance.CoinEarn = 500;
        game.Run("call UIManager.OpenVipPanel", "wait 1");
        Assert.Equal("Watch video 2 times. (2/2)", game.Shown("vip0/vip0_6"));
        Assert.True(UIManager.instance.formVip.lstBtn_Claims[0].interactable);
        // The claim raises VIP to 1, gives gems 3 → 4 and gold 500 → 1000, and then disables its
        // button.
        game.Run("call FormVIP.OnclickReward");
        Assert.Equal(1, ConfigManager.instance.Vip);
        Assert.Equal(4, ConfigManager.instance.Gem);
        Assert.Equal(1000, ConfigManager.instance.Gold);
        Assert.Equal(3, UIManager.instance.formcoins.CountBeans);
        Assert.True(UIManager.instance.formVip.popupGift.isOpened);
        Assert.False(UIManager.instance.formVip.lstBtn_Claims[0].interactable);
        Assert.Equal(1, UIManager.instance.formVip.lst_VipClass[0].lstMissions[1].IdMission);
        game.Run("call FormVIP.Previous");
        Assert.Contains("open: FormHome", game.Run("wait 1", "call UIManager.CloseVipPanel", "wait 1", "show"));
    }

    [Fact]
    public void RevealedAchievementLightsTheHomeBadge()
    {
        var game = new Session();
        game.Run("wait 2");
        Assert.False(UIManager.instance.formHome.notifi_archivement.activeSelf);
        // Marking achievement 0 revealed after startup leaves the badge hidden until the player
        // returns to home from the achievement popup.
        new AchievementFactory().SaveReveal(0, AchievementData.instance.lst);
        game.Run("call UIManager.OnClickAchievement", "wait 1", "call UIManager.ClosePopupArchivement", "wait 1");
        Assert.True(UIManager.instance.formHome.notifi_archivement.activeSelf);
        Assert.True(UIManager.instance.formHome.isOpened);
    }

    [Fact]
    public void SettingsLeaderboardAndTheCheatTaps()
    {
        var game = new Session();
        game.Run("wait 2", "call UIManager.OpenSettingGame");
        Assert.True(UIManager.instance.formHome.pn_runSetting.activeSelf);
        // OnSetting toggles the panel, so two calls end in the closing animation state.
        game.Run("call FormHome.OnSetting", "call FormHome.OnSetting");
        Assert.Equal("CloseSetting", UIManager.instance.animPnSetting.state);
        game.Run("call UIManager.OpenLeaderBoard", "wait 1", "call FormLeaderBoard.CloseForm", "wait 1");
        Assert.True(UIManager.instance.formHome.isOpened);
        // Taps at two points, in this order, form the cheat sequence: one at (-8, -4), three at
        // (0, 3), then (-8, -4) again. Two taps of the final run do not open the form.
        game.Run("touch -8 -4", "release", "touch 0 3", "release", "touch 0 3", "release", "touch 0 3", "release",
            "touch -8 -4", "release", "touch -8 -4", "release");
        Assert.False(UIManager.instance.formCheat.isOpened);
        // The third tap at (-8, -4) completes the sequence and opens the cheat form.
        game.Run("touch -8 -4", "release");
        Assert.True(UIManager.instance.formCheat.isOpened);
    }
}

public class MenuNavigationTests
{
    [Fact]
    public void HeroShopTurnsTheCarouselAndLeadsBackToTheOtherScreens()
    {
        var game = new Session();
        // NextCharacter starts a carousel move that stays flagged until the animation ends.
        game.Run("wait 2", "call UIManager.OpenFormShopHeroes", "wait 1.5", "call FormShopHeroes.NextCharacter");
        var shop = UIManager.instance.formShop;
        Assert.True(shop.isMoveChar);
        // PrevCharacter, called while the move is running, is still followed, and the flag clears
        // within a second.
        game.Run("call FormShopHeroes.PrevCharacter", "wait 1");
        Assert.False(shop.isMoveChar);
        Assert.Equal("Nagata.Z", game.Shown("FormShopHeroes/txt_Name"));
        Assert.Equal("UNLOCK", game.Shown("FormShopHeroes/txt_Unlock"));
        game.Run("call FormShopHeroes.PrevCharacter", "wait 1");
        Assert.Equal("Lukaku.Z", game.Shown("FormShopHeroes/txt_Name"));
        game.Run("call FormShopHeroes.PrevCharacter", "wait 1");
        Assert.Equal("Nagawa.Z", game.Shown("FormShopHeroes/txt_Name"));
        Assert.Equal("COMING...", game.Shown("FormShopHeroes/txt_Unlock"));
        // OpenShop in the hero shop closes it and opens the coin shop.
        game.Run("call FormShopHeroes.OpenShop", "wait 1");
        Assert.True(UIManager.instance.formcoins.isOpened);
        Assert.False(shop.isOpened);
        game.Run("call UIManager.OpenShopInFormCoins", "wait 1.5", "call UIManager.BackMain", "wait 1");
        Assert.True(UIManager.instance.formHome.isOpened);
        Assert.False(shop.isOpened);
        // Escape on the hero shop leads back to home, just as CloseFormShopHeroeS does below.
        game.Run("call UIManager.OpenFormShopHeroes", "wait 1.5", "key Escape", "wait 1");
        Assert.False(shop.isOpened);
        Assert.True(UIManager.instance.formHome.isOpened);
        game.Run("call UIManager.OpenFormShopHeroes", "wait 1.5", "call UIManager.CloseFormShopHeroeS", "wait 1");
        Assert.False(shop.isOpened);
    }
}
