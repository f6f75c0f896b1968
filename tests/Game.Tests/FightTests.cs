using System;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;
using Xunit;

public class FightTests
{
    /// <summary>A fresh start, through the story map into the fight until the title has played.</summary>
    public static Session Fight()
    {
        var game = new Session();
        game.Run("wait 2", "call UIManager.OpenStoryMode", "wait 5", "call UIManager.OpenLoadingScene", "wait 6");
        return game;
    }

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
        Assert.NotEqual(before, enemies.Select(e => e.transform.position).ToArray());
        Assert.True(view.Health < view.MaxHealth);
        Assert.Empty(Engine.Errors);
    }
}

public class FightSkillTests
{
    [Fact]
    public void EachSkillSpendsManaAndItsShotsHurtTheEnemies()
    {
        var game = FightTests.Fight();
        var view = GameView.instance;
        game.Run("touch -4 0", "wait 1", "release");
        Assert.Equal(0, view.thePlayer.transform.position.y, 1);
        foreach (var button in new[] { "ButtonSingleSkill", "ButtonMultiSkill", "ButtonSpecialSkill1" })
        {
            float mana = view.Mana, health = view.HealthEnemy;
            game.Run("call " + button + ".HandlerSkill");
            Assert.True(view.Mana < mana, button);
            Assert.True(game.Within(2.5f, () => Object.FindObjectsOfType<UnityEngine.UI.Text>().Any(t => t.name == "txtDame(Clone)" && int.Parse(t.text) > 0)), button);
            Assert.True(view.HealthEnemy < health, button);
            game.Run("wait 1");
        }
        Assert.True(view.CountCombo > 0);
        Assert.Equal(view.CountCombo.ToString(), game.Shown("formInfor/txt_countHitCombo"));
        Assert.Empty(Engine.Errors);
    }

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
    [Fact]
    public void TappingAnEnemyTeleportsTheHeroToStrikeAndBack()
    {
        var game = FightTests.Fight();
        var view = GameView.instance;
        var enemy = view.obj_LstEnemy.transform.GetChild(0);
        var home = view.thePlayer.transform.position;
        float health = view.HealthEnemy;
        game.Run(FormattableString.Invariant($"touch {enemy.position.x} {enemy.position.y}"), "release", "wait 0.1");
        Assert.True(view.playerView.isAttackMelee);
        Assert.True(view.thePlayer.transform.position.x > 0);
        game.Run("wait 1.5");
        Assert.True(view.HealthEnemy < health);
        Assert.False(view.playerView.isAttackMelee);
        Assert.True(view.thePlayer.transform.position.x < 0);
    }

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

    [Fact]
    public void TransformRisesToTheBoughtLevelAndUnlocksTheLastSkills()
    {
        var game = new Session();
        PlayerPrefs.SetInt("isFirstLoad", 1);
        PlayerPrefs.SetInt("characterlevel1", 6);
        PlayerPrefs.SetInt("unlocktransform1", 1);
        game.Run("wait 2", "call UIManager.OpenStoryMode", "wait 5", "call UIManager.OpenLoadingScene", "wait 6");
        var view = GameView.instance;
        var buttons = GameManager.instance.btnManager;
        game.Run("call ButtonTransform.HandlerSkill", "wait 3");
        Assert.Equal("Son-Kuh", view.character.name);
        Assert.Equal(1, view.playerView.levelTransform);
        for (int i = 2; i <= 7; i++) game.Run("call ButtonTransform.HandlerSkill", "wait 3");
        Assert.Equal(6, view.playerView.levelTransform);
        Assert.Equal("ssj_5", view.playerView.skeletonAnimation.Skeleton.Skin.Name);
        Assert.Equal(6400, view.MaxHealth);
        Assert.Equal(view.MaxManaPL, view.Mana);
        Assert.True(buttons.btn_SpecialSkill_2.isActived);
        Assert.True(buttons.btn_SpecialFinal.isActived);
        Assert.False(buttons.btn_Transform.isActived);
    }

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
    [Fact]
    public void EnemyCastsHealItAndItsShotsStopAtTheShield()
    {
        var game = FightTests.Fight();
        var view = GameView.instance;
        var enemy = view.obj_LstEnemy.GetComponentsInChildren<EnemyView>()[0];
        enemy.heath -= 50;
        float wounded = enemy.heath;
        Assert.True(game.Within(30, () => enemy.heath > wounded));
        Assert.True(enemy.heath <= wounded + enemy.enemy.lstSkill[0].coreSkill.Dame);

        var item = Object.Instantiate(GameManager.instance.petController.lstItem[3], view.thePlayer.transform.position, Quaternion.identity);
        game.Run("wait 0.2");
        Assert.True(item == null);
        Assert.True(view.playerView.isShield);
        float health = view.Health;
        game.Run("wait 14");
        Assert.Equal(health, view.Health);
        game.Run("wait 10");
        Assert.False(view.playerView.isShield);
    }

    [Fact]
    public void PickedUpItemsRefillManaHealthAndGold()
    {
        var game = FightTests.Fight();
        var view = GameView.instance;
        var manager = GameManager.instance;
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
        var thrown = new[] { "item_rgmana", "item_rghealth", "item_rgall", "item_khien", "item_rgcoin" };
        Assert.True(game.Within(40, () => Object.FindObjectsOfType<Collider2D>().Count(c => thrown.Contains(c.tag)) >= 2));
    }
}
