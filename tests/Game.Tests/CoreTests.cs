/*
 * Unit tests for the game's helpers: the letter cypher, number formatting and parsing, the network
 * observers, the view's name-based handler dispatch, and the level factory's reading and saving.
 * The first two tests only call static methods. The last three first make a new Session and then
 * work with the game's objects, preferences, resources and Engine.Errors.
 */
using System.Collections.Generic;
using Core.Network;
using Core.Security;
using Core.Util;
using Core.View;
using UnityEngine;
using Xunit;

public class CoreTests
{
    [Fact]
    public void CypherShiftsLettersAndDigitsAndKeepsTheRest()
    {
        // 'a' and 'b' move six places; '5' (index 57) wraps round to index 1, 'b'.
        Assert.Equal("g h-b", Cypher.getStringCypher("a b-5", 6));
    }

    /// <summary>
    /// Pins the helpers' rules. Money strings group with dots, but ConvertLongtoString groups with
    /// commas. GetCompactNumber cuts 999.9 down to "999" rather than rounding up. GetInt gives 0
    /// for "7.5" rather than 7, and GetFloat gives 0 for null. Get360Angle maps -30 to 330 but
    /// leaves 360 as it is.
    /// </summary>
    [Fact]
    public void NumbersAreFormattedAndParsedByTheFormsRules()
    {
        Assert.Equal("1.234.567", Utils.ConvertToMoneyString("1234567"));
        Assert.Equal("500", Utils.ConvertToMoneyString("500"));
        Assert.Equal("1,234,567", Utils.ConvertLongtoString(1234567));
        Assert.Equal("999", Utils.GetCompactNumber(999.9f));
        Assert.Equal("1.5K", Utils.GetCompactNumber(1500));
        Assert.Equal("2.5M", Utils.GetCompactNumber(2500000));
        Assert.Equal("15 K", Utils.ConvertMoney(15000));
        Assert.Equal("10 K", Utils.ConvertMoney(10000));
        Assert.Equal(7, Utils.GetInt(" 7 "));
        Assert.Equal(0, Utils.GetInt("7.5"));
        Assert.Equal(3, "3".GetInt());
        Assert.Equal(1.5f, Utils.GetFloat("1.5"));
        Assert.Equal(0, Utils.GetFloat(null));
        Assert.Equal(330, Utils.Get360Angle(-30));
        Assert.Equal(360, Utils.Get360Angle(360));
        Assert.Equal(1, Utils.RollChance(0, 1));
        int a = 0, b = 0, c = 0;
        // The test expects "10-15-20" to fill the three refs in that order.
        Utils.GetStringToInt("10-15-20", ref a, ref b, ref c);
        Assert.Equal(new[] { 10, 15, 20 }, new[] { a, b, c });
        bool f1 = true, f2 = true, f3 = true, f4 = true, f5 = true, f6 = true;
        Utils.SetFalseBool(ref f1, ref f2, ref f3, ref f4, ref f5, ref f6);
        Assert.False(f1 || f2 || f3 || f4 || f5 || f6);
    }

    /// <summary>
    /// Records every notification in order, so the test can compare the whole sequence heard.
    /// </summary>
    class Listener : IObserver
    {
        public readonly List<bool> heard = new List<bool>();
        public void Notify(bool isConnected) { heard.Add(isConnected); }
    }

    /// <summary>
    /// The listener is registered before the first wait and still hears exactly one false, so that
    /// wait alone sends it nothing and the single check sends it a single notice. The observer
    /// removed before the check hears nothing.
    /// </summary>
    [Fact]
    public void NetworkCheckFailsHereAndItsObserversHearSo()
    {
        var game = new Session();
        var network = Core.Model.Singleton<NetworkManager>.Instance;
        var listener = new Listener();
        network.RegisterObsever(listener);
        game.Run("wait 0.1");
        var gone = new Listener();
        network.RegisterObsever(gone);
        network.UnRegisterObsever(gone);
        // CheckConnection is reached by name through Engine.Call, and what it returns is run as a
        // coroutine on the manager; the next wait lets it run.
        network.StartCoroutine((System.Collections.IEnumerator)Engine.Call(network, "CheckConnection"));
        game.Run("wait 0.1");
        Assert.Equal(new[] { false }, listener.heard);
        Assert.Empty(gone.heard);
        Assert.False(network.IsConnected());
    }

    /// <summary>
    /// Set by ShowScore, so the test can see which dictionary reached the handler.
    /// </summary>
    Dictionary<string, object> shown;
    void ShowScore(Dictionary<string, object> param) { shown = param; }

    /// <summary>
    /// The command string matches the method name of the registered delegate, and Assert.Same
    /// checks that the very dictionary passed in reaches it. After unregistering, the same command
    /// leaves the field alone and logs an error naming the command.
    /// </summary>
    [Fact]
    public void ViewCallsTheHandlerNamedByTheCommandAndLogsAnUnknownOne()
    {
        new Session();
        var view = new GameObject("view").AddComponent<ViewScript>();
        view.RegisterUpdater(ShowScore);
        var param = new Dictionary<string, object> { { "score", 3 } };
        view.OnUpdateUI("ShowScore", param);
        Assert.Same(param, shown);
        view.UnRegisterUpdater(ShowScore);
        view.OnUpdateUI("ShowScore", null);
        Assert.Same(param, shown);
        Assert.Contains("Not Register delegate ShowScore", Engine.Errors);
    }

    /// <summary>
    /// With chapter index 1's openAll set to 5, LoadLevelData(data, 2) reports chapter 1 and 5
    /// levels opened. The key chapterlvopened0 is what LoadLevelData(data, 1) returns, so chapter
    /// argument n goes with entry and key n - 1. SaveLevelSelected(2, 5) likewise stores chapter 1
    /// beside level 5.
    /// </summary>
    [Fact]
    public void LevelFactoryReadsOpenedLevelsEnemiesAndChapters()
    {
        new Session();
        var data = LitJson.JsonMapper.ToObject(((TextAsset)Resources.Load("leveldata")).text);
        var factory = new LevelFactory();
        data["data"]["chapter"][1]["openAll"] = 5;
        var first = factory.LoadLevelData(data, 2);
        Assert.Equal(1, first.Chapter);
        Assert.Equal(5, first.LevelOpened);
        PlayerPrefs.SetInt("chapterlvopened0", 12);
        Assert.Equal(12, factory.LoadLevelData(data, 1).LevelOpened);
        // For these arguments the boss data lists four enemies, and the test expects their ids in
        // this order.
        var boss = factory.LoadDataBoss(data, 30, 0);
        Assert.Equal(4, boss.countEnemyInLevel);
        Assert.Equal(new[] { 8, 6, 2, 14 }, boss.lstidEnemy);
        factory.SaveLevelSelected(2, 5);
        Assert.Equal(1, PlayerPrefs.GetInt(UIConstant.GlobalData.chapterCurrent));
        Assert.Equal(5, PlayerPrefs.GetInt(UIConstant.GlobalData.levelCurrent));
    }
}
