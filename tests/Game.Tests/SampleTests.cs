/*
 * Covers two groups of scene scripts. The notification samples send and receive named
 * notifications among themselves, and the menu and fight helper scripts are run through a full
 * round trip and through timed waits. The notification test places each sample on its own object
 * with an Animator; it then sends notifications and key or touch input and checks triggers, logs,
 * enabled state and movement. The helper tests go from menu to fight and back, checking that kept
 * objects stay single. They then spawn effect prefabs and check that each moves, scales, fades or
 * is destroyed within a set time.
 */
using UnityEngine;
using Xunit;

public class SampleTests
{
    /// <summary>
    /// Each sample object gets an Animator before its component, and the tests later read the
    /// triggers recorded on it.
    /// </summary>
    static T Place<T>(string name) where T : Component
    {
        var go = new GameObject(name);
        go.AddComponent<Animator>();
        return go.AddComponent<T>();
    }

    [Fact]
    public void NotificationSamplesAnswerWhatTheySubscribedTo()
    {
        var game = new Session();
        var punch = Place<punchAI>("punch");
        var complain = Place<complainAI>("complain");
        Place<waitforakey>("waiter");
        Place<detectjumpkey>("jumper");
        Place<keyDownOnly>("keys");
        var toggle = Place<enabledisableme>("toggle");
        var cube = Place<movecube>("cube");
        cube.speed = 6;
        var inquisitor = Place<Inquisitor>("inquisitor");
        // The list is cleared before the first frame, so its later count comes only from what the
        // inquisitor collects during the wait.
        inquisitor.foundObjects.Clear();
        game.Run("wait 0.1");

        // One notification reaches both listeners: the sender gets the "punch" trigger and the
        // complainer gets "punched".
        punch.sendNotification("finishedComplaining");
        Assert.Contains("punch", punch.GetComponent<Animator>().triggers);
        Assert.Contains("punched", complain.GetComponent<Animator>().triggers);

        // Space is read as both a jump and a key-down event; A is a key-down but not a jump.
        var log = game.Run("key Space");
        Assert.Contains("Jump was pressed.", log);
        Assert.Contains("Received event: KeyDown", log);
        Assert.DoesNotContain("Jump was pressed.", game.Run("key A"));
        // A touch gives no mouse-down event, since no sample subscribed to one.
        Assert.DoesNotContain("Received event: MouseDown", game.Run("touch 0 0", "release"));

        // The same notification flips both the object's active state and the component's enabled
        // flag, so a second one restores both.
        punch.sendNotification("toggleEnable");
        Assert.False(toggle.gameObject.activeSelf);
        Assert.False(toggle.enabled);
        punch.sendNotification("toggleEnable");
        Assert.True(toggle.gameObject.activeSelf);
        Assert.True(toggle.enabled);

        var before = cube.transform.position;
        game.Run("wait 0.5");
        // At speed 6 the cube moves forward along z over half a second.
        Assert.True(cube.transform.position.z > before.z);
        punch.sendNotification("collisionDetected");
        // A collision notification turns the cube to 90 degrees on y, checked to one decimal
        // place.
        Assert.Equal(90, cube.transform.eulerAngles.y, 1);

        Assert.Equal(7, inquisitor.foundObjects.Count);
        Assert.Contains(punch.gameObject, inquisitor.foundObjects);
    }
}

public class SceneHelperTests
{
    [Fact]
    public void MenuHelpersRunAndKeptObjectsStaySingle()
    {
        // The init counter is static and outlives earlier tests, so it is read before the Session
        // and compared as a difference.
        int inits = FirebaseAnalytics.inits;
        var game = new Session();
        game.Run("wait 2");
        Assert.Equal(4, SetAspectRatio.current.indexScreen);
        Assert.True(Object.FindObjectOfType<SoundStart>().GetComponent<AudioSource>().isPlaying);
        Assert.Same(Object.FindObjectOfType<SpriteManager>(), SpriteManager.instance);
        Assert.True(Object.FindObjectOfType<Reporter>().draws > 0);
        // A full round trip: menu, loading, fight, end screen and back home. Kept objects must not
        // multiply when the menu loads again.
        game.Run("call UIManager.OpenStoryMode", "wait 5", "call UIManager.OpenLoadingScene", "wait 6", "call GameManager.EndGame", "wait 3",
            "call FormEndGame.BackHome", "wait 4");
        Assert.True(UIManager.instance.formHome.isOpened);
        Assert.Equal(inits + 1, FirebaseAnalytics.inits);
        Assert.Single(Object.FindObjectsOfType<CC_KeepObjects>());
        Assert.Single(Object.FindObjectsOfType<CheckLose>());
        Assert.Single(Object.FindObjectsOfType<CheckShowRemove>());
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void TheFightsEffectScriptsMoveAndFadeTheirObjects()
    {
        var game = FightTests.Fight();
        var skills = GameView.instance.actionSkill;
        // The enemies' special shots: one aimed at the hero, one a beam.
        Assert.True(game.Within(60, () => Object.FindObjectOfType<SkillTarget>() != null));
        var aimed = Object.FindObjectOfType<SkillTarget>().transform;
        var from = aimed.position;
        game.Run("wait 0.1");
        // The aimed shot moves toward negative x, toward the hero, within 0.1 s.
        Assert.True(aimed.position.x < from.x);
        Assert.True(game.Within(60, () => Object.FindObjectOfType<Enemy_Special1>() != null));
        var beam = Object.FindObjectOfType<Enemy_Special1>();
        game.Run("wait 0.1");
        Assert.True(beam.GetComponent<BoxCollider2D>().offset.x < 0);
        Assert.True(beam.GetComponentInChildren<LineBeamAnimator>() != null);

        // Each prefab is placed at its own point so the movement checks do not interfere with one
        // another.
        var coin = Object.Instantiate(Object.FindObjectOfType<RandomInsCoin>().obj_Coin, new Vector3(0, 5, 0), Quaternion.identity);
        var item = Object.Instantiate(GameManager.instance.petController.lstItem[0], new Vector3(2, 5, 0), Quaternion.identity);
        var linear = Object.Instantiate(skills.lstSkillEnemy1[1], new Vector3(6, 5, 0), Quaternion.identity);
        var wave = Object.Instantiate(skills.lstSkillSongoku[2], new Vector3(-6, 5, 0), Quaternion.identity);
        var blast = Object.Instantiate(skills.lstSkillSongoku[3], new Vector3(-6, 5, 0), Quaternion.identity);
        var dragon = Object.Instantiate(skills.lstSkillSongoku[4], new Vector3(-6, 5, 0), Quaternion.identity);
        var kame = Object.Instantiate(skills.lstSkillSongoku[0], new Vector3(-6, 5, 0), Quaternion.identity);
        var burst = Object.Instantiate(skills.lstSkillVegeta[5], new Vector3(-6, 5, 0), Quaternion.identity);
        var shock = Object.Instantiate(skills.eff_transformKid, new Vector3(-6, 5, 0), Quaternion.identity);
        game.Run("wait 0.3");
        Assert.NotEqual(0, coin.transform.eulerAngles.y);
        Assert.NotEqual(0, item.transform.eulerAngles.z);
        Assert.True(linear.transform.position.x < 6);
        Assert.True(wave.transform.position.x > -6);
        Assert.True(kame.transform.GetChild(1).GetComponent<LineRenderer>().GetPosition(1).z > 0);
        Assert.True(burst.transform.localScale.y > 0.1f);
        Assert.True(shock.GetComponent<CircleCollider2D>().radius > 0);
        var start = dragon.transform.position;
        game.Run("wait 1");
        Assert.NotEqual(start, dragon.transform.position);
        Assert.True(blast.transform.GetChild(2).localScale.x > 1);
        // Unity's == reports a destroyed object as null, so this checks that the effect removed
        // itself within 1.3 seconds.
        Assert.True(shock == null);
        var skeleton = GameView.instance.playerView.skeletonAnimation.Skeleton;
        // StartHideShow fades the skeleton's alpha below 1 and restores it to 1 within about three
        // seconds.
        GameView.instance.playerView.GetComponent<Game.Setup.SpineColors.ChangeColorSpine>().StartHideShow(1);
        game.Run("wait 0.2");
        Assert.True(skeleton.A < 1);
        game.Run("wait 3");
        Assert.Equal(1, skeleton.A);
        Assert.Same(Object.FindObjectOfType<SpineController>(), SpineController.instance);
        var clouds = Object.FindObjectsOfType<CloudMove>();
        Assert.Equal(12, clouds.Length);
        var cloud = clouds[0].transform.position;
        game.Run("wait 0.5");
        Assert.NotEqual(cloud, clouds[0].transform.position);
    }
}
