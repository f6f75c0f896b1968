using System.Linq;
using DG.Tweening;
using EnergyBarToolkit;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    static readonly string[] heroSkills = { "single", "multi", "special1", "special2", "special3" };

    /// <summary>The clips' lengths and events, as the missing animation assets hold them.</summary>
    static void RegisterAnimations()
    {
        AnimationClips.Register("MoveTitle", 2f, false, (0f, "VoiceStart"), (2f, "EndStartAnim"));
        AnimationClips.Register("hitcomboanim", 0.3f, false, (0.3f, "EndScaleHitCombo"));
        AnimationClips.Register("DecGoldAni", 1f, false, (1f, "EndDecGold"));
        AnimationClips.Register("default_hitMelee", 0.2f, false, (0.2f, "OnDeActive"));
        AnimationClips.Register("attack", 1f, false, (0.5f, "StartSkill"), (1f, "BackIdle"));
        Spine.SpineAnimations.Register("tu_skill_1", 1f, (0.1f, "tu_skill"));
        Spine.SpineAnimations.Register("tu_skill_4", 1.6f, (0.1f, "tu_skill"));
        Spine.SpineAnimations.Register("tu_skill_more", 1.5f, (0.1f, "tu_skill"));
        Spine.SpineAnimations.Register("skill_1", 1f, (0.4f, "attack_1"), (0.95f, "to_idle"));
        Spine.SpineAnimations.Register("skill_2", 0.6f, (0.3f, "attack_2"), (0.55f, "to_idle"));
        Spine.SpineAnimations.Register("skill_3", 0.8f, (0.4f, "attack_3"), (0.75f, "to_idle"));
        Spine.SpineAnimations.Register("skill_4", 1f, (0.4f, "attack_4"), (0.95f, "to_idle"));
        Spine.SpineAnimations.Register("skill_more", 1.2f, (0.6f, "attack_skill_more"), (1.15f, "to_idle"));
        Spine.SpineAnimations.Register("skill_melee_1", 0.4f, (0.35f, "change_melee_2"));
        Spine.SpineAnimations.Register("skill_melee_2", 0.4f, (0.35f, "change_melee_3"));
        Spine.SpineAnimations.Register("skill_melee_3", 0.4f, (0.35f, "to_idle"));
        Spine.SpineAnimations.Register("transform", 1f, (0.5f, "transform"), (0.95f, "to_idle"));
        Spine.SpineAnimations.Register("block", 0.5f, (0.45f, "to_idle"));
        Spine.SpineAnimations.Register("tu_skill_3", 1f, (0.9f, "to_regenhealth"));
        Spine.SpineAnimations.Register("nem_dau", 1f, (0.5f, "attack_1"), (0.95f, "idle"));
    }

    static void BuildGamePlay()
    {
        var cam = Add<Camera>("Main Camera");
        cam.tag = "MainCamera";
        cam.gameObject.AddComponent<SetAspectRatio>().cam = cam;
        cam.gameObject.AddComponent<CameraShake>();
        Obj("eff_shake", cam.transform).SetActive(false);
        var keep = Add<LoadSceneManager>("LoadSceneManager");
        Add<ListSound>("ListSound").gameObject.AddComponent<AudioSource>();
        Add<ListVoice>("ListVoice").gameObject.AddComponent<AudioSource>();

        var manager = Obj("GameManager");
        var gameManager = manager.AddComponent<GameManager>();
        var gameView = manager.AddComponent<GameView>();
        manager.AddComponent<RandomByWeight>();
        manager.AddComponent<TypeSkill>();
        var actionSkill = manager.AddComponent<ActionSkill>();
        manager.AddComponent<HealthEnemyManager>();
        gameManager.countPercent_HealthEN = 10;
        gameView.cam = cam;
        gameView.lstPosEnemy = new[] { new Vector3(4, 2, 0), new Vector3(5, 0, 0), new Vector3(4, -2, 0) };
        gameView.xMin = -8; gameView.xMax = 2;
        gameView.lstHeroes_Pre = Enumerable.Range(0, 3).Select(Hero).ToArray();
        actionSkill.lstSkillKidGoku = heroSkills.Select((s, i) => Skill("kid_" + s, SkillTag(i))).ToArray();
        actionSkill.lstSkillSongoku = heroSkills.Select((s, i) => Skill("songoku_" + s, SkillTag(i))).ToArray();
        actionSkill.lstSkillVegeta = heroSkills.Concat(new[] { "final" }).Select((s, i) => Skill("vegeta_" + s, SkillTag(i))).ToArray();
        actionSkill.lstSkillEnemy1 = new[] { "enemy_skillsingle", "enemy_skillmulti", "enemy_skillspecial" }.Select(t => EnemySkill(t)).ToArray();
        foreach (var name in EnemyNames())
        {
            string path = "Pre_Enemy/" + name;
            Resources.RegisterPrefab(path, () => EnemyPrefab(path));
        }

        var canvas = Obj("Canvas").transform;
        var coins = Add<FormCoins>("FormCoins", canvas);
        gameManager.formShops = coins;
        coins.lstGold = new[] { 1000, 2500, 6000, 13000, 30000, 70000, 150000, 400000 };
        coins.lstGoldAddbeans = new[] { 0, 1000, 2000, 5000, 10000, 20000 };
        coins.lstBeansAdd = new[] { 5, 10, 25, 50, 100, 250 };
        coins.txtCoinAddbean = Many<Text>("txtCoinAddbean", coins.transform, 6);
        coins.lstGem = new[] { 5, 12, 30, 65, 140, 300, 650, 1400 };
        coins.lstIAP = new[] { 1, 2, 5, 10, 20, 50, 100, 200, 1, 2, 5, 10, 20, 50, 1, 2, 5, 10, 20, 50, 100, 200, 1, 2, 5, 10, 2 };
        coins.tabs = Many<Image>("tab", coins.transform, 4);
        coins.lstScrolls = Enumerable.Range(0, 4).Select(i => Obj("scroll" + i, coins.transform)).ToArray();
        Add<PopupInfor>("popupInfor", canvas);
        var loading = Add<FormLoadingGame>("FormLoadingGame", canvas);
        loading.isLoadingScene = true;
        var daily = Add<FormDailyReward>("FormDailyReward", canvas);
        DailyRows(daily);
        var title = Add<FormTitle>("FormTitle", canvas);
        title.m_TitleStart = Add<Animator>("m_TitleStart", title.transform);
        title.m_TitleStart.gameObject.AddComponent<AnimEvent>();
        Add<ButtonManager>("ButtonManager", canvas);
        Add<PetController>("PetController", canvas);
        Add<RandomInsCoin>("RandomInsCoin");
        var background = Add<BackgroundManager>("BackgroundManager");
        Set(background, "currentActiveCam", cam);
        background.speed = 800;
        background.outScreenx = background.offsetX = 20;
        background.lstPos1 = Enumerable.Range(0, 12).Select(i => new Vector3(-10 + 2 * i, 4, 0)).ToArray();
        background.lstPosStones = Enumerable.Range(0, 9).Select(i => new Vector3(-10 + 2.5f * i, -4, 0)).ToArray();
        background.LstGameObjects = Enumerable.Range(0, 12).Select(i => Engine.Prefab("cloud" + i, go =>
        {
            var cloud = go.AddComponent<CloudMove>();
            cloud.id = i;
            cloud.outScreenx = 15;
        })).ToArray();
        background.LstStones = Enumerable.Range(0, 9).Select(i => Engine.Prefab("stone" + i, go => { })).ToArray();
        var effects = Add<EventAnimator>("eventAnimator");
        effects.gameObject.AddComponent<Animator>();
        effects.gameObject.AddComponent<SpriteRenderer>();
        gameView.eventAnimator = effects;
        var zone = Obj("moveZone");
        zone.tag = "moveZone";
        zone.AddComponent<BoxCollider>().size = new Vector3(20, 12, 1);
    }

    static void WireGamePlay()
    {
        var gameManager = Object.FindObjectOfType<GameManager>();
        var infor = gameManager.formInfor;
        foreach (var bar in new[] { infor.img_HealthPL, infor.img_HealthEn, infor.img_ManaPL, infor.img_ManaEn })
            bar.type = Image.Type.Filled;
        infor.img_HealthPL.fillAmount = infor.img_ManaPL.fillAmount = 0;
        foreach (var form in Object.FindObjectsOfType<FormBase>())
            if (form != gameManager.formLoadingGame) Close(form);
        foreach (var popup in Object.FindObjectsOfType<PopupBase>())
            popup.gameObject.SetActive(false);
    }

    static string SkillTag(int i)
    {
        return new[] { "player_skillsingle", "player_skillMuti", "player_skillspecial1", "player_skillspecial2", "player_skillspecial3", "player_skillspecial3" }[i];
    }

    static string[] EnemyNames()
    {
        var data = LitJson.JsonMapper.ToObject(((TextAsset)Resources.Load("datagame")).text);
        return Enumerable.Range(0, data["levelEnemy"].Count).Select(i => data["levelEnemy"][i]["name"].ToString()).ToArray();
    }

    /// <summary>A hero's shot: it flies right and deals the damage ActionSkill hands it.</summary>
    static GameObject Skill(string name, string tag)
    {
        return Engine.Prefab(name, go =>
        {
            go.tag = tag;
            go.AddComponent<BoxCollider2D>().size = new Vector2(1, 0.5f);
            go.AddComponent<InforDameSkill>().isForPlayer = true;
            var shot = go.AddComponent<WaveLinearShot>();
            shot.isPlayer = true;
            Set(shot, "MoveSpeed", 10f);
            go.AddComponent<SkillCollisioControl>();
        });
    }

    /// <summary>An enemy's shot: it flies left at the hero.</summary>
    static GameObject EnemySkill(string tag)
    {
        return Engine.Prefab(tag, go =>
        {
            go.tag = tag;
            go.AddComponent<BoxCollider2D>().size = new Vector2(1, 0.5f);
            go.AddComponent<InforDameSkill>();
            Set(go.AddComponent<WaveLinearShot>(), "MoveSpeed", 10f);
        });
    }

    static GameObject Hero(int id)
    {
        return Engine.Prefab("Hero" + id, go =>
        {
            go.tag = "Player";
            var capsule = go.AddComponent<CapsuleCollider2D>();
            capsule.size = new Vector2(1, 2);
            go.AddComponent<SkeletonAnimation>();
            var view = go.AddComponent<PlayerView>();
            view.capsulecoll = capsule;
            view.speed_Move = 2;
            view.handlerPlayer = go.AddComponent<HandlerPlayer>();
            Engine.PrefabChild(go, "shield").AddComponent<ShieldCollision>();
            foreach (var part in new[] { "coll_HandL", "coll_HandR", "coll_LegL", "collLegR" })
            {
                var coll = Engine.PrefabChild(go, part);
                coll.tag = "player_atkMelee";
                coll.AddComponent<BoxCollider2D>();
                coll.SetActive(false);
            }
            view.coll_HandL = go.transform.GetChild(1).gameObject;
            view.coll_HandR = go.transform.GetChild(2).gameObject;
            view.coll_LegL = go.transform.GetChild(3).gameObject;
            view.collLegR = go.transform.GetChild(4).gameObject;
        });
    }

    static GameObject EnemyPrefab(string name)
    {
        return Engine.Prefab(name, go =>
        {
            go.AddComponent<SkeletonAnimation>();
            var capsule = go.AddComponent<CapsuleCollider2D>();
            capsule.size = new Vector2(1.5f, 2);
            capsule.enabled = false;
            go.AddComponent<BoxCollider>().size = new Vector3(1.5f, 2, 1);
            go.tag = "Enemy";
            var view = go.AddComponent<EnemyView>();
            view.handlerEnemy = go.AddComponent<HandlerEnemy>();
            view.aiStates = go.AddComponent<AIStates>();
            view.obj_Health = Engine.PrefabChild(go, "obj_Health");
            view.obj_Health.AddComponent<EnergyBar>();
            Engine.PrefabChild(go, "txtrenderUGUI").AddComponent<TextRenderUGUI>();
            view.posCenterHand = Engine.PrefabChild(go, "posCenterHand");
            Engine.PrefabChild(view.posCenterHand, "eff_center0").SetActive(false);
            Engine.PrefabChild(view.posCenterHand, "eff_center1").SetActive(false);
            view.posHandSkill = Engine.PrefabChild(go, "posHandSkill");
            view.posHandSkill.transform.localPosition = new Vector3(-1, 0.5f, 0);
        });
    }

    static void DailyRows(FormDailyReward daily)
    {
        daily.lstItems = Obj("lstItems", daily.transform);
        for (int i = 0; i < 9; i++)
        {
            var row = Obj("daily" + i, daily.lstItems.transform);
            Children(row.transform, "oitotoo");
            Children(row.transform.GetChild(3), "tb");
        }
    }
}
