using System.IO;
using Xunit;

public class MenuTests
{
    [Fact]
    public void FirstLaunchShowsHomeWithStartingGoldAndGems()
    {
        var game = new Session();
        Assert.Contains("open: FormHome", game.Run("wait 2", "show"));
        game.Run("call UIManager.OpenShopCoins", "wait 1");
        Assert.Equal("500", game.Shown("FormCoins/txt_gold"));
        Assert.Equal("3", game.Shown("FormCoins/txt_Gems"));
        Assert.Empty(UnityEngine.Engine.Errors);
    }

    [Fact]
    public void SoundAndMusicSettingsAreKeptAfterARestart()
    {
        var prefs = Path.GetTempFileName();
        File.Delete(prefs);
        var game = new Session(prefs);
        game.Run("wait 2", "call UIManager.OnClickSound", "call UIManager.OnClickMusic");
        Assert.False(game.Find<UIManager>().isSound);
        var again = new Session(prefs);
        again.Run("wait 2");
        Assert.False(again.Find<UIManager>().isSound);
        Assert.False(again.Find<UIManager>().isMusic);
        File.Delete(prefs);
    }
}
