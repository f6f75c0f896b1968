/*
 * Scenario tests that play the game through Session.Run scripts of "wait seconds", "call
 * Object.Method [argument]", "touch x y" and "release" commands. They read the result from
 * GameView.instance, GameManager.instance, ConfigManager.instance, PlayerPrefs and the texts
 * Session.Shown returns. Every test starts from FightTests.Fight, which makes a fresh session,
 * lets a callback save PlayerPrefs and then walks through the story map into the fight;
 * FightWithAllForms and FightAt supply such callbacks. Session.Within waits up to the given
 * seconds for a condition and reports whether it came true, so tests can poll for effects that
 * take an unknown time. Some tests also require Engine.Errors to stay empty.
 */
using System;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;
using Xunit;

public class FightTests
{
    /// <summary>
    /// A fresh start, with what prepare saves first, through the story map into the fight until the
    /// title has played.
    /// </summary>
    public static Session Fight(Action prepare = null)
    {
        var game = new Session();
        // Runs after the session is made and before any scene is opened, so what it saves is
        // already stored when the menu and the fight read it.
        prepare?.Invoke();
        // The waits let each scene load before the next call: two seconds in the menu, five on the
        // story map and six for the loading scene into the fight.
        game.Run("wait 2", "call UIManager.OpenStoryMode", "wait 5", "call UIManager.OpenLoadingScene", "wait 6");
        return game;
    }

    /// <summary>The fight with all six of the hero's forms bought and the transform tutorial done.</summary>
    public static Session FightWithAllForms(int hero)
    {
        return Fight(() =>
        {
            PlayerPrefs.SetInt("isFirstLoad", 1);
            PlayerPrefs.SetInt("idChar", hero);
            // Keys carry the hero id, so hero 2 writes characterlevel2 and unlocktransform2; level
            // 6 is the level that FightMoveTests shows capping the transform.
            PlayerPrefs.SetInt("characterlevel" + hero, 6);
            PlayerPrefs.SetInt("unlocktransform" + hero, 1);
            PlayerPrefs.SetInt("tutorial_trans", 1);
        });
    }

    /// <summary>
    /// A fresh save fights with 1000 health, 500 gold, no beans and a boss count of 2, against
    /// enemy5 and enemy2 in child order. After 20 seconds of play some enemy must have moved and
    /// the hero must have lost health, with no error logged.
    /// </summary>
    [Fact]
    public void StoryMapLoadsTheFightWhereTheWaveOneEnemiesMoveAndAttack()
    {
        var game = Fight();
        Assert.Equal("GamePlay", Engine.CurrentScene);
        Assert.Equal("100%", game.Shown("formInfor/img_HealthPL"));
        Assert.Equal("100%", game.Shown("formInfor/img_ManaPL"));
        Assert.Equal("500", game.Shown("GameManager/txt_Gold"));
        Assert.Equal("0", game.Shown("GameManager/txt_Beans"));
        Assert.Equal("2", game.Shown("formInfor/countBoss"));
        var view = GameView.instance;
        Assert.Equal("Kid Son-Kuh", view.character.name);
        Assert.Equal(1000, view.MaxHealth);
        var enemies = view.obj_LstEnemy.GetComponentsInChildren<EnemyView>();
        Assert.Equal(new[] { "enemy5", "enemy2" }, enemies.Select(e => e.enemy.name));
        Assert.True(GameManager.instance.isStartGaming);
        var before = enemies.Select(e => e.transform.position).ToArray();
        game.Run("wait 20");
        // xUnit compares the arrays element by element, so this passes as soon as any one enemy
        // has moved.
        Assert.NotEqual(before, enemies.Select(e => e.transform.position).ToArray());
        Assert.True(view.Health < view.MaxHealth);
        Assert.Empty(Engine.Errors);
    }
}

public class FightSkillTests
{
    /// <summary>
    /// The skills are fired one at a time with a second between them, since another test shows a
    /// skill is refused while one runs. The message argument names the skill that failed.
    /// </summary>
    [Fact]
    public void EachSkillSpendsManaAndItsShotsHurtTheEnemies()
    {
        var game = FightTests.Fight();
        var view = GameView.instance;
        // Holding a touch at (-4, 0) for a second brings the hero to y = 0, checked to one decimal
        // place, before any skill fires.
        game.Run("touch -4 0", "wait 1", "release");
        Assert.Equal(0, view.thePlayer.transform.position.y, 1);
        foreach (var button in new[] { "ButtonSingleSkill", "ButtonMultiSkill", "ButtonSpecialSkill1" })
        {
            float mana = view.Mana, health = view.HealthEnemy;
            game.Run("call " + button + ".HandlerSkill");
            Assert.True(view.Mana < mana, button);
            // Looks for a spawned damage label whose text parses as a number above zero; int.Parse
            // throws on a non-numeric label of that name.
            Assert.True(game.Within(2.5f, () => Object.FindObjectsOfType<UnityEngine.UI.Text>().Any(t => t.name == "txtDame(Clone)" && int.Parse(t.text) > 0)), button);
            Assert.True(view.HealthEnemy < health, button);
            game.Run("wait 1");
        }
        // Hits from the three skills must have counted towards a combo, and the shown counter must
        // equal it.
        Assert.True(view.CountCombo > 0);
        Assert.Equal(view.CountCombo.ToString(), game.Shown("formInfor/txt_countHitCombo"));
        Assert.Empty(Engine.Errors);
    }

    /// <summary>
    /// Each hero gets a fresh fight with all forms. Hero 1 first gets skill 6 and three seconds, as
    /// the multi-shot test also does. Then comes skill 3, two seconds, and the final skill 7, which
    /// must mark some enemy as hit by a special within five seconds. Only hero 2 goes on to skill
    /// 4.
    /// </summary>
    [Fact]
    public void EachHerosFinalHitsWithItsOwnShotAndBejitasSpecialTwoBursts()
    {
        foreach (var hero in new[] { 1, 2 })
        {
            var game = FightTests.FightWithAllForms(hero);
            var view = GameView.instance;
            if (hero == 1) game.Run("call GameView.OnClickSkill 6", "wait 3");
            Assert.Equal(hero, view.character.id);
            game.Run("call GameView.OnClickSkill 3", "wait 2", "call GameView.OnClickSkill 7");
            var enemies = view.obj_LstEnemy.GetComponentsInChildren<EnemyView>();
            Assert.True(game.Within(5, () => enemies.Any(e => e.isHitSpecial)), "final of hero " + hero);
            if (hero == 1) continue;
            game.Run("wait 3");
            float health = view.HealthEnemy;
            // Refilled so skill 4 is not refused for lack of mana after the earlier skills.
            view.Mana = view.MaxManaPL;
            game.Run("call GameView.OnClickSkill 4");
            Assert.True(game.Within(4, () => view.HealthEnemy < health));
        }
    }

    /// <summary>
    /// After skill 6 and then skill 2, the test waits for exactly five SkillSingleNew objects. It
    /// requires all their InforDameSkill damages to be positive and equal to the first, so each
    /// copy carries the same damage.
    /// </summary>
    [Fact]
    public void SonKuhsMultiShotGivesEachOfItsFiveCopiesTheDamage()
    {
        var game = FightTests.FightWithAllForms(1);
        game.Run("call GameView.OnClickSkill 6", "wait 3", "call GameView.OnClickSkill 2");
        Assert.True(game.Within(3, () => Object.FindObjectsOfType<SkillSingleNew>().Length == 5));
        var damage = Object.FindObjectsOfType<SkillSingleNew>().Select(c => c.GetComponent<InforDameSkill>().damage).ToArray();
        Assert.True(damage[0] > 0);
        Assert.All(damage, d => Assert.Equal(damage[0], d));
    }

    /// <summary>
    /// Special skill 1 is still running when single skill is pressed, so mana must not change. With
    /// mana at 0, and three seconds for the first skill to end, the special shows the no-mana
    /// notice, opens the melee tutorial, sets isChangeMap and records tutorial_atkmelee; Skip then
    /// closes the tutorial. Last, once isEndGame is set, a skill spends nothing even with full
    /// mana.
    /// </summary>
    [Fact]
    public void SkillsAreRefusedWithoutManaOrWhileAnotherRuns()
    {
        var game = FightTests.Fight();
        var view = GameView.instance;
        game.Run("call ButtonSpecialSkill1.HandlerSkill");
        float mana = view.Mana;
        game.Run("call ButtonSingleSkill.HandlerSkill");
        Assert.Equal(mana, view.Mana);
        view.Mana = 0;
        game.Run("wait 3", "call ButtonSpecialSkill1.HandlerSkill");
        Assert.True(GameManager.instance.formInfor.ObjNotMana.activeSelf);
        Assert.True(GameManager.instance.formTutorials.isOpened);
        Assert.True(view.isChangeMap);
        Assert.Equal(1, PlayerPrefs.GetInt("tutorial_atkmelee"));
        game.Run("call FormTutorial.Skip", "wait 1");
        Assert.False(GameManager.instance.formTutorials.isOpened);
        GameManager.instance.isEndGame = true;
        view.Mana = view.MaxManaPL;
        game.Run("call ButtonSingleSkill.HandlerSkill");
        Assert.Equal(view.MaxManaPL, view.Mana);
    }
}

public class FightMoveTests
{
    /// <summary>
    /// Tapping the first enemy starts a melee attack that puts the hero at x &gt; 0; after 1.5
    /// seconds the enemy has lost health and the hero is back at x &lt; 0. The second tap waits
    /// until the enemies are more than one unit apart, and the stored attack point must then lie
    /// nearer the second enemy.
    /// </summary>
    [Fact]
    public void TappingAnEnemyTeleportsTheHeroToStrikeAndBack()
    {
        var game = FightTests.Fight();
        var view = GameView.instance;
        var enemy = view.obj_LstEnemy.transform.GetChild(0);
        var home = view.thePlayer.transform.position;
        float health = view.HealthEnemy;
        // FormattableString.Invariant writes the coordinates with a dot as the decimal mark, so
        // the command text does not depend on the machine's culture.
        game.Run(FormattableString.Invariant($"touch {enemy.position.x} {enemy.position.y}"), "release", "wait 0.1");
        Assert.True(view.playerView.isAttackMelee);
        Assert.True(view.thePlayer.transform.position.x > 0);
        game.Run("wait 1.5");
        Assert.True(view.HealthEnemy < health);
        Assert.False(view.playerView.isAttackMelee);
        Assert.True(view.thePlayer.transform.position.x < 0);
        var second = view.obj_LstEnemy.transform.GetChild(1);
        Assert.True(game.Within(10, () => Vector3.Distance(enemy.position, second.position) > 1));
        game.Run(FormattableString.Invariant($"touch {second.position.x} {second.position.y}"), "release");
        Assert.True(Vector3.Distance(view.vt_Atkmelee, second.position) < Vector3.Distance(view.vt_Atkmelee, enemy.position));
    }

    /// <summary>
    /// A one-second touch at (-6, -2) carries the hero there to within a tenth of a unit. A touch
    /// at (-9.5, 5.5) lies past the left edge, so x must stop at xMin; the y of that second move is
    /// not checked.
    /// </summary>
    [Fact]
    public void TouchMovesTheHeroInsideTheBounds()
    {
        var game = FightTests.Fight();
        var hero = GameView.instance.thePlayer.transform;
        game.Run("touch -6 -2", "wait 1", "release");
        Assert.Equal(-6, hero.position.x, 1);
        Assert.Equal(-2, hero.position.y, 1);
        game.Run("touch -9.5 5.5", "wait 2", "release");
        Assert.Equal(GameView.instance.xMin, hero.position.x, 1);
    }

    /// <summary>
    /// Each completed transform raises levelTransform by one. Two presses 0.3 seconds apart give
    /// only level 2. The loop's five further presses would reach 7 but stop at 6, the level saved
    /// as characterlevel1. At that level the hero wears skin ssj_5 with 6400 health and full mana,
    /// special 2 and the final are active, and transform is not.
    /// </summary>
    [Fact]
    public void TransformRisesToTheBoughtLevelAndUnlocksTheLastSkills()
    {
        var game = FightTests.Fight(() =>
        {
            PlayerPrefs.SetInt("isFirstLoad", 1);
            PlayerPrefs.SetInt("characterlevel1", 6);
            PlayerPrefs.SetInt("unlocktransform1", 1);
        });
        var view = GameView.instance;
        var buttons = GameManager.instance.btnManager;
        game.Run("call ButtonTransform.HandlerSkill", "wait 3");
        Assert.Equal("Son-Kuh", view.character.name);
        Assert.Equal(1, view.playerView.levelTransform);
        game.Run("call ButtonTransform.HandlerSkill", "wait 0.3", "call ButtonTransform.HandlerSkill", "wait 3");
        Assert.Equal(2, view.playerView.levelTransform);
        for (int i = 3; i <= 7; i++) game.Run("call ButtonTransform.HandlerSkill", "wait 3");
        Assert.Equal(6, view.playerView.levelTransform);
        Assert.Equal("ssj_5", view.playerView.skeletonAnimation.Skeleton.Skin.Name);
        Assert.Equal(6400, view.MaxHealth);
        Assert.Equal(view.MaxManaPL, view.Mana);
        Assert.True(buttons.btn_SpecialSkill_2.isActived);
        Assert.True(buttons.btn_SpecialFinal.isActived);
        Assert.False(buttons.btn_Transform.isActived);
    }

    /// <summary>
    /// The first use spends the one bean and refills health. The second, with no bean left, is paid
    /// with gold, which the test expects to fall from the starting 500 to 0, and it refills mana.
    /// With neither left, the third use opens the shop and sets isChangeMap.
    /// </summary>
    [Fact]
    public void BeansRefillFromABeanThenGoldThenTheShop()
    {
        var game = FightTests.Fight();
        var view = GameView.instance;
        var manager = GameManager.instance;
        manager.CountBeans = 1;
        view.Health = 10;
        view.Mana = 10;
        game.Run("call ButtonManager.OnClickUseBeans");
        Assert.Equal(0, manager.CountBeans);
        Assert.Equal(view.MaxHealth, view.Health);
        view.Mana = 10;
        game.Run("call ButtonManager.OnClickUseBeans");
        Assert.Equal(0, ConfigManager.instance.Gold);
        Assert.Equal(view.MaxManaPL, view.Mana);
        game.Run("call ButtonManager.OnClickUseBeans", "wait 1");
        Assert.True(manager.formShops.isOpened);
        Assert.True(view.isChangeMap);
    }
}

public class FightEnemyAndItemTests
{
    /// <summary>
    /// Cancelling the pet controller's GoStartGift invoke stops that scheduled call for this test.
    /// The wounded enemy must heal within 30 seconds, by no more than the Dame of its first skill.
    /// The shield item then lets 14 seconds pass with no health lost and is gone 10 seconds later.
    /// A heal from one below healthDefault must end exactly at healthDefault.
    /// </summary>
    [Fact]
    public void EnemyCastsHealItAndItsShotsStopAtTheShield()
    {
        var game = FightTests.Fight();
        GameManager.instance.petController.CancelInvoke("GoStartGift");
        var view = GameView.instance;
        var enemy = view.obj_LstEnemy.GetComponentsInChildren<EnemyView>()[0];
        enemy.heath -= 50;
        float wounded = enemy.heath;
        Assert.True(game.Within(30, () => enemy.heath > wounded));
        Assert.True(enemy.heath <= wounded + enemy.enemy.lstSkill[0].coreSkill.Dame);

        var item = Object.Instantiate(GameManager.instance.petController.lstItem[3], view.thePlayer.transform.position, Quaternion.identity);
        game.Run("wait 0.2");
        // UnityEngine.Object's == treats a destroyed object as null, so this shows the item was
        // destroyed within 0.2 seconds.
        Assert.True(item == null);
        Assert.True(view.playerView.isShield);
        float health = view.Health;
        game.Run("wait 14");
        Assert.Equal(health, view.Health);
        game.Run("wait 10");
        Assert.False(view.playerView.isShield);
        enemy.heath = enemy.healthDefault - 1;
        Assert.True(game.Within(30, () => enemy.heath > enemy.healthDefault - 1));
        Assert.Equal(enemy.healthDefault, enemy.heath);
    }

    /// <summary>
    /// Items 0, 1 and 2 of the pet controller's list refill mana, health and both. A coin dropped
    /// at the hero adds 30 to the starting 500 gold within four seconds, and the gold label shows
    /// the new sum.
    /// </summary>
    [Fact]
    public void PickedUpItemsRefillManaHealthAndGold()
    {
        var game = FightTests.Fight();
        var view = GameView.instance;
        var manager = GameManager.instance;
        // Both become 10; the setter for Mana runs first and its assigned value then goes to
        // Health.
        view.Health = view.Mana = 10;
        var hero = view.thePlayer.transform.position;
        Object.Instantiate(manager.petController.lstItem[0], hero, Quaternion.identity);
        game.Run("wait 0.1");
        Assert.Equal(view.MaxManaPL, view.Mana);
        Object.Instantiate(manager.petController.lstItem[1], hero, Quaternion.identity);
        game.Run("wait 0.1");
        Assert.Equal(view.MaxHealth, view.Health);
        view.Health = view.Mana = 10;
        Object.Instantiate(manager.petController.lstItem[2], hero, Quaternion.identity);
        game.Run("wait 0.1");
        Assert.Equal(view.MaxHealth, view.Health);
        Assert.Equal(view.MaxManaPL, view.Mana);
        Object.Instantiate(Object.FindObjectOfType<RandomInsCoin>().obj_Coin, hero, Quaternion.identity);
        game.Run("wait 4");
        Assert.Equal(530, ConfigManager.instance.Gold);
        Assert.Equal("530", game.Shown("GameManager/txt_Gold"));
    }

    [Fact]
    public void ThePetAndTheCoinDropThrowItemsIntoTheFight()
    {
        var game = FightTests.Fight();
        // Tags of the throwable items; within 40 seconds at least two colliders carrying any of
        // them must be in the scene.
        var thrown = new[] { "item_rgmana", "item_rghealth", "item_rgall", "item_khien", "item_rgcoin" };
        Assert.True(game.Within(40, () => Object.FindObjectsOfType<Collider2D>().Count(c => thrown.Contains(c.tag)) >= 2));
    }
}

public class FightEndTests
{
    /// <summary>The fight at a saved level, after the shop tutorial, so a win pays its plain reward.</summary>
    static Session FightAt(int level, int matches = 0)
    {
        // Both level keys take the given level. tutorial_buyheroes 2 keeps away the shop tutorial
        // that TheFirstWinOpensTheShopTutorial expects on a fresh save.
        return FightTests.Fight(() =>
        {
            PlayerPrefs.SetInt("levelCurrent0", level);
            PlayerPrefs.SetInt("levelmax1", level);
            PlayerPrefs.SetInt("countmatch", matches);
            PlayerPrefs.SetInt("tutorial_buyheroes", 2);
        });
    }

    /// <summary>
    /// Refills mana and health before each use of skill 1, so the hero can neither die nor be
    /// refused, and waits 2.5 seconds between uses. It plays at most 60 rounds, 150 seconds of
    /// play, then returns whether or not the game ended, leaving the caller's asserts to decide.
    /// </summary>
    static void Win(Session game)
    {
        var view = GameView.instance;
        for (int i = 0; i < 60 && !GameManager.instance.isEndGame; i++)
        {
            view.Mana = view.MaxManaPL;
            view.Health = view.MaxHealth;
            game.Run("call GameView.OnClickSkill 1", "wait 2.5");
        }
    }

    /// <summary>
    /// At level 6 the fight has two waves. A win shows title 1. Four seconds later the end form
    /// shows level 7 and a level bonus of 30 * 7 = 210. The total adds the earned gold to that
    /// bonus, formatted by ConvertToMoneyString, and saved gold becomes 500 plus it. The win also
    /// unlocks hero 2's transform, opens the download form and reveals the first achievement.
    /// Watching the video pays the reward again, giving 500 + 2 * reward.
    /// </summary>
    [Fact]
    public void ClearingEveryWaveWinsTheLevelAndPaysItsReward()
    {
        var game = FightAt(6, 2);
        var view = GameView.instance;
        Assert.Equal(2, view.MaxWave);
        Win(game);
        Assert.Equal(2, view.WaveCurrent);
        Assert.True(GameManager.instance.isWin);
        Assert.Equal(1, GameManager.instance.formTitle.idTitle);
        game.Run("wait 4");
        var end = GameManager.instance.formEndGame;
        Assert.True(end.isOpened);
        Assert.Equal(7, ConfigManager.instance.LevelCurrent);
        Assert.Equal("7", end.txt_Level.text);
        int reward = int.Parse(end.txt_GoldEarns.text) + int.Parse(end.txt_GoldLevel.text);
        Assert.Equal(30 * 7, int.Parse(end.txt_GoldLevel.text));
        Assert.Equal(500 + reward, ConfigManager.instance.Gold);
        Assert.Equal(Core.Util.Utils.ConvertToMoneyString(reward.ToString()), end.txt_GoldTotal.text);
        Assert.True(GameManager.instance.formUnlockVegeta.isOpened);
        Assert.Equal(1, Core.Model.DataManager.GetUnlockTransform(2));
        Assert.True(GameManager.instance.formDownload.isOpened);
        Assert.Equal(1, AchievementData.instance.lst[0].IsRevaled);
        game.Run("call FormEndGame.WatchVideo", "wait 5");
        Assert.Equal(500 + 2 * reward, ConfigManager.instance.Gold);
        Assert.Equal(Core.Util.Utils.ConvertToMoneyString((2 * reward).ToString()), end.txt_GoldTotal.text);
    }

    /// <summary>
    /// A fresh save's first win sets tutorial_buyheroes to 1, opens the shop tutorial and leaves
    /// 2500 gold, 2000 above the starting 500.
    /// </summary>
    [Fact]
    public void TheFirstWinOpensTheShopTutorial()
    {
        var game = FightTests.Fight();
        Win(game);
        game.Run("wait 4");
        Assert.Equal(1, PlayerPrefs.GetInt("tutorial_buyheroes"));
        Assert.True(GameManager.instance.formTuts.isOpened);
        Assert.Equal(2500, ConfigManager.instance.Gold);
    }

    /// <summary>
    /// Three deaths at level 5. The first is revived through the video and the popup's OK with full
    /// health and mana. The second is revived by BtnBuyReborn, which takes the 4 gems set. The
    /// third, with no gems left, opens the shop and sets pauseRun, which the test clears. Fourteen
    /// seconds later the match ends with title 2, and the level drops from 5 to 3 while LevelPre
    /// keeps 5 and gold stays 500. Going back to the map counts one loss and opens popupRemoveDown.
    /// </summary>
    [Fact]
    public void ALossOffersARevivalForGemsOrAVideoThenEndsTheMatch()
    {
        var game = FightAt(5);
        var view = GameView.instance;
        var manager = GameManager.instance;
        view.playerView.TakeDamage(5000, Vector2.zero, false);
        game.Run("wait 3");
        Assert.True(manager.formSaveMe.isOpened);
        Assert.False(view.thePlayer.activeSelf);
        game.Run("call FormSaveMe.BtnWatchVideo", "wait 3");
        Assert.Equal("Respawn now! Are you ready?", manager.popupInfor.strInfor);
        game.Run("call PopupInfor.OnClickOk", "wait 1.5");
        Assert.True(view.thePlayer.activeSelf);
        Assert.Equal(view.MaxHealth, view.Health);
        Assert.Equal(view.MaxManaPL, view.Mana);

        ConfigManager.instance.Gem = 4;
        view.playerView.TakeDamage(5000, Vector2.zero, false);
        game.Run("wait 3", "call FormSaveMe.BtnBuyReborn", "wait 1.5");
        Assert.Equal(0, ConfigManager.instance.Gem);
        Assert.True(view.thePlayer.activeSelf);

        view.playerView.TakeDamage(5000, Vector2.zero, false);
        game.Run("wait 3", "call FormSaveMe.BtnBuyReborn", "wait 1");
        Assert.True(manager.formShops.isOpened);
        Assert.True(manager.formSaveMe.pauseRun);
        manager.formSaveMe.pauseRun = false;
        game.Run("wait 14");
        Assert.Equal(2, manager.formTitle.idTitle);
        Assert.True(manager.formEndGame.isOpened);
        Assert.Equal(3, ConfigManager.instance.LevelCurrent);
        Assert.Equal(5, ConfigManager.instance.LevelPre);
        Assert.Equal(500, ConfigManager.instance.Gold);
        game.Run("call FormEndGame.BackMap", "wait 4");
        Assert.Equal(1, PlayerPrefs.GetInt("countmatchlose"));
        Assert.True(UIManager.instance.popupRemoveDown.isOpened);
    }

    /// <summary>
    /// Waits until the countdown text reads 0, then 0.8 seconds more, and buys a revival with the
    /// 10 gems. Five seconds later the hero must be active and the end form closed, so a purchase
    /// that late still stops the end.
    /// </summary>
    [Fact]
    public void ARevivalBoughtAtTheLastSecondStopsTheCountdown()
    {
        var game = FightTests.Fight();
        var view = GameView.instance;
        var manager = GameManager.instance;
        ConfigManager.instance.Gem = 10;
        view.playerView.TakeDamage(5000, Vector2.zero, false);
        Assert.True(game.Within(15, () => manager.formSaveMe.txt_Count.text == "0"));
        game.Run("wait 0.8", "call FormSaveMe.BtnBuyReborn", "wait 5");
        Assert.True(view.thePlayer.activeSelf);
        Assert.False(manager.formEndGame.isOpened);
    }

    /// <summary>
    /// Each exit gets its own fresh fight at level 0 and a win. After the exit the Menu scene must
    /// be loaded with the home, story or shop form open, the level at 1 and gold above 500. The
    /// coin form must then show that gold in ConvertToMoneyString form.
    /// </summary>
    [Fact]
    public void EachExitReturnsToItsMenuScreenWithTheNewGoldAndLevel()
    {
        foreach (var exit in new[] { "BackHome", "BackMap", "BackShop" })
        {
            var game = FightAt(0);
            Win(game);
            game.Run("wait 4", "call FormEndGame." + exit, "wait 4");
            Assert.Equal("Menu", Engine.CurrentScene);
            var ui = UIManager.instance;
            // The cast to FormBase gives the conditional's branches one type.
            var open = exit == "BackHome" ? (FormBase)ui.formHome : exit == "BackMap" ? ui.formStoryPlay : ui.formShop;
            Assert.True(open.isOpened, exit);
            Assert.Equal(1, ConfigManager.instance.LevelCurrent);
            Assert.True(ConfigManager.instance.Gold > 500);
            game.Run("call UIManager.OpenShopCoins", "wait 1");
            Assert.Equal(Core.Util.Utils.ConvertToMoneyString(ConfigManager.instance.Gold.ToString()), game.Shown("FormCoins/txt_gold"));
        }
    }
}

public class FightFormTests
{
    /// <summary>
    /// Half mana is announced three times in one frame. After 0.1 seconds the bar must still be
    /// above 0.85 of its fill, so it moves gradually rather than jumping, and within a second it
    /// must come within 0.02 of 0.5.
    /// </summary>
    [Fact]
    public void RepeatedManaNoticesStepTheBarOnceAFrame()
    {
        var game = FightTests.Fight();
        var view = GameView.instance;
        view.Mana = view.MaxManaPL / 2;
        for (int i = 0; i < 3; i++) GameManager.instance.UpdateMana();
        game.Run("wait 0.1");
        Assert.True(GameManager.instance.formInfor.img_ManaPL.fillAmount > 0.85f);
        Assert.True(game.Within(1, () => Mathf.Abs(GameManager.instance.formInfor.img_ManaPL.fillAmount - 0.5f) < 0.02f));
    }

    /// <summary>
    /// tutorial_atkmelee is set first so that, unlike in
    /// SkillsAreRefusedWithoutManaOrWhileAnotherRuns, a special without mana opens the transform
    /// tutorial (idTut 0, transform button shown), which the transform button then closes. The bean
    /// form sets isChangeMap, and its video refills mana and closes the form. The download button
    /// pays DownloadRewardCoins and saves push; rating saves rated and closes the rate form.
    /// </summary>
    [Fact]
    public void TheFightsTutorialsAndPopupsDoTheirPart()
    {
        var game = FightTests.Fight();
        var view = GameView.instance;
        var manager = GameManager.instance;
        PlayerPrefs.SetInt("tutorial_atkmelee", 1);
        view.Mana = 0;
        game.Run("call ButtonSpecialSkill1.HandlerSkill", "wait 1");
        Assert.True(manager.formTuts.isOpened);
        Assert.Equal(0, manager.formTuts.idTut);
        Assert.True(manager.formTuts.btnTransform.gameObject.activeSelf);
        game.Run("call ButtonTransform.HandlerSkill", "wait 1");
        Assert.False(manager.formTuts.isOpened);
        Assert.False(view.isChangeMap);

        game.Run("wait 3");
        game.Run("call FormBean.Open");
        Assert.True(manager.formBean.isOpened);
        Assert.True(view.isChangeMap);
        view.Mana = 0;
        game.Run("call FormBean.WatchVideo", "wait 3");
        Assert.Equal(view.MaxManaPL, view.Mana);
        Assert.False(manager.formBean.isOpened);
        Assert.False(view.isChangeMap);

        manager.formDownload.Open();
        game.Run("wait 1", "call FormDownload.OnclickDownload");
        Assert.Equal(500 + CC_Interface.Current.DownloadRewardCoins, ConfigManager.instance.Gold);
        Assert.Equal(1, PlayerPrefs.GetInt("push"));
        manager.formRate.Open();
        game.Run("wait 1", "call FormRate.RateIt", "wait 1");
        Assert.Equal(1, PlayerPrefs.GetInt("rated"));
        Assert.False(manager.formRate.isOpened);
    }
}
