using System.Linq;
using UnityEngine;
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
