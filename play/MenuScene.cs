/*
 * Builds the Menu scene and then wires it. BuildMenu creates the kept managers, the camera and,
 * under the UIManager canvas, the coin shop, the hero shop with its five-hero ring, the story
 * level buttons and the home, VIP and daily reward forms. WireMenu closes every form except home
 * and loading, hides popups and several home panels, names the level sprites after the enemies and
 * hooks the lucky wheel's events to its form.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    static void BuildMenu()
    {
        Obj("AchievementManager").AddComponent<AchievementData>();
        Add<DailyrewardData>("DailyrewardData");
        Add<MissionVIP>("MissionVIP");
        Add<ConfigManager>("ConfigManager");
        var keep = Add<CC_KeepObjects>("CC_KeepObjects");
        var cc = keep.gameObject.AddComponent<CC_Interface>();
        cc.timeToWatchSpin = cc.timeToWatchFree = cc.timeShopCoin = cc.timeShopBeans = cc.timePlay = 300;
        cc.PushEnable = 1;
        cc.nameAppPush = "Another Fight";
        cc.linkAppPush = "https://example.com/another-fight";
        cc.linkIconPush = "https://example.com/another-fight/icon.png";
        cc.linkApp.Add("https://example.com/more-games");
        cc.linkIcon.Add("https://example.com/more-games/icon.png");
        keep.gameObject.AddComponent<CC_Ad>();
        var sound = Add<SoundOnMenu>("SoundOnMenu");
        sound.gameObject.AddComponent<AudioSource>();
        var cam = Add<Camera>("Main Camera");
        cam.tag = "MainCamera";
        cam.gameObject.AddComponent<SetAspectRatio>().cam = cam;
        cam.gameObject.AddComponent<CameraResize>();
        Add<CheckLose>("CheckLose").gameObject.AddComponent<CheckShowRemove>();
        Add<SoundStart>("SoundStart").gameObject.AddComponent<AudioSource>();
        Add<SpriteManager>("SpriteManager");
        Add<EffManager>("EffManager");
        var reporter = Add<Reporter>("Reporter");
        reporter.gameObject.AddComponent<ReporterGUI>();
        reporter.gameObject.AddComponent<FPSDisplay>();

        var ui = Add<UIManager>("UIManager");
        var canvas = ui.transform;
        Add<PopupInfor>("popInfor", canvas);
        Add<PopupGift>("popupGift", canvas);
        CoinShop(canvas);
        var shop = Add<FormShopHeroes>("FormShopHeroes", canvas);
        // The 21 costs rise by 1000 per step for Goku and by 1500 for Vegeta. Entry 0 is free in
        // both lists, and entry 20 costs 20000 and 30000 respectively.
        shop.lstCostGoku = Enumerable.Range(0, 21).Select(i => 1000 * i).ToArray();
        shop.lstCostVegeta = Enumerable.Range(0, 21).Select(i => 1500 * i).ToArray();
        shop.obj_Charpanel = Obj("obj_Charpanel", shop.transform);
        // The five heroes stand on a ring that the Next and Prev tweens turn by one hero's step; the
        // one that reaches the front enters the trigger there and is selected.
        var carousel = Obj("carousel", shop.obj_Charpanel.transform);
        // Setting the ring 3.5 units back means a hero at local z -3.5 on it lands on the panel's
        // origin, which is where the front trigger sits.
        carousel.transform.localPosition = new Vector3(0, 0, 3.5f);
        foreach (var id in new[] { "Next", "Prev" })
        {
            var tween = carousel.AddComponent<DG.Tweening.DOTweenAnimation>();
            tween.id = id;
            // 72 degrees is one fifth of a turn, the step between neighbouring heroes. Set runs
            // once per tween, so tweenChar ends up holding the Prev tween.
            tween.endValueV3 = new Vector3(0, id == "Next" ? 72 : -72, 0);
            tween.onStart.AddListener(shop.IsMove);
            tween.onComplete.AddListener(shop.CompleteMove);
            Set(shop, "tweenChar", tween);
        }
        Obj("center", carousel.transform);
        Obj("front", shop.obj_Charpanel.transform).AddComponent<BoxCollider>().isTrigger = true;
        // Heroes 3 to 5 are still coming: a picture (avt) without a skeleton.
        var coming = Engine.Prefab("heroComing", go => go.AddComponent<lookattest>().avt = Engine.PrefabChild(go, "avt").AddComponent<SpriteRenderer>());
        coming.GetComponent<lookattest>().skeletonAnim = null;
        for (int i = 0; i < 5; i++)
        {
            // Heroes 1 and 2 are built in place and get an avt and two skeletons below. Heroes 3
            // to 5 are copies of the prefab. Every hero is then renamed hero1 to hero5.
            var hero = i < 2 ? Add<lookattest>("hero" + (i + 1), carousel.transform) : Object.Instantiate(coming, carousel.transform).GetComponent<lookattest>();
            hero.name = "hero" + (i + 1);
            hero.char_ID = i;
            // Hero i sits at -72·i degrees around the ring. Hero 1 lands at (0, 0, -3.5), the
            // front, and hero 2 at about (3.33, 0, -1.08).
            hero.transform.localPosition = Quaternion.Euler(0, -72 * i, 0) * new Vector3(0, 0, -3.5f);
            hero.gameObject.AddComponent<SpriteRenderer>();
            hero.gameObject.AddComponent<BoxCollider>();
            hero.target = cam.transform;
            if (i < 2)
            {
                hero.avt = Add<SpriteRenderer>("avt", hero.transform);
                hero.skeletonAnim = Add<Spine.Unity.SkeletonAnimation>("skeletonAnim", hero.transform);
                hero.skeletonAnim.gameObject.AddComponent<Game.Setup.SpineColors.ChangeColorSpine>();
                hero.skeletonAnim_2 = Add<Spine.Unity.SkeletonAnimation>("skeletonAnim_2", hero.transform);
                hero.skeletonAnim_2.gameObject.AddComponent<Game.Setup.SpineColors.ChangeColorSpine>();
            }
            hero.avt.gameObject.AddComponent<DG.Tweening.DOTweenAnimation>();
        }
        var story = Add<FormStoryPlay>("FormStoryPlay", canvas);
        story.lstBtnLevel = Many<ButtonLevel>("level", story.transform, 60);
        story.lstBtnLevelVegeta = Many<ButtonLevel>("levelVegeta", story.transform, 43);
        foreach (var levels in new[] { story.lstBtnLevel, story.lstBtnLevelVegeta })
            for (int i = 0; i < levels.Length; i++)
                levels[i].GetComponent<RectTransform>().anchoredPosition = new Vector2(-800 + 160 * i, 120 * (i % 3));
        var home = Add<FormHome>("FormHome", canvas);
        // Two CheatController objects, each with a 3D box: the logo, flagged isLogo, at (0, 3),
        // and a 1 by 1 corner at (-8, -4).
        var logo = Add<CheatController>("img_Logo", home.transform);
        logo.isLogo = true;
        logo.gameObject.AddComponent<BoxCollider>().size = new Vector3(2, 1, 1);
        logo.transform.position = new Vector3(0, 3, 0);
        var corner = Add<CheatController>("cheatCorner", home.transform);
        corner.gameObject.AddComponent<BoxCollider>().size = new Vector3(1, 1, 1);
        corner.transform.position = new Vector3(-8, -4, 0);
        var vip = Add<FormVIP>("FormVIP", canvas);
        vip.lstVips = Obj("lstVips", vip.transform);
        // Each of the eight VIP rows gets fifteen children from oootoottttttooo. The plain
        // children at 12 to 14 get two Texts each, and child 3, itself a Text, gets one Text
        // child.
        for (int i = 0; i < 8; i++)
        {
            var item = Obj("vip" + i, vip.lstVips.transform);
            Children(item.transform, "oootoottttttooo");
            for (int g = 12; g < 15; g++) Children(item.transform.GetChild(g), "tt");
            Children(item.transform.GetChild(3), "t");
        }
        DailyRows(Add<FormDailyReward>("FormDailyReward", canvas));
    }

    /// <summary>
    /// Passing true lets these searches reach inactive forms and popups under the UIManager as
    /// well.
    /// </summary>
    static void WireMenu()
    {
        var ui = Object.FindObjectOfType<UIManager>();
        foreach (var form in ui.GetComponentsInChildren<FormBase>(true))
            if (form != ui.formHome && form != ui.formLoadingGame) Close(form);
        foreach (var popup in ui.GetComponentsInChildren<PopupBase>(true))
            popup.gameObject.SetActive(false);
        foreach (var off in new[] { ui.formHome.notifi_daily, ui.formHome.notifi_archivement, ui.formHome.pn_runSetting,
            ui.formHome.img_FakeBack.gameObject, ui.obj_panelIAP, ui.img_light })
            off.SetActive(false);
        // Creates one named Sprite per enemy in EnemyNames order, so sprite i carries the name of
        // levelEnemy[i], the same order GamePlay uses to register its prefabs.
        ui.formStoryPlay.popupLevel.lstSprs = EnemyNames().Select(n => new Sprite { name = n }).ToArray();
        var wheel = ui.miniController;
        wheel.onPlaying.AddListener(ui.formluckyWheel.IsPlaying);
        wheel.onReward.AddListener(ui.formluckyWheel.Reward);
    }
}
