/*
 * Builds the GamePlay scene in code and wires it afterwards. BuildGamePlay creates the camera, one
 * GameManager object holding the skill lists, the hero and enemy prefabs, the canvas forms and the
 * scrolling background. The prefab helpers each hand Engine.Prefab a builder that adds tags,
 * colliders and behaviours, and the shared parts are added before any caller-supplied mover runs.
 * WireGamePlay only sets values through references that BuildGamePlay never assigns, so it depends
 * on those being filled first. RegisterAnimations records clip lengths and timed events by name.
 */
using System.Linq;
using EnergyBarToolkit;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>The clips' lengths and events, as the missing animation assets hold them.</summary>
    static void RegisterAnimations()
    {
        // Each call takes the clip name, its length in seconds, a flag (false for all five) and
        // pairs of (time, event). Every time falls within its clip: MoveTitle's 2 s clip fires
        // VoiceStart at 0 and EndStartAnim at 2.
        AnimationClips.Register("MoveTitle", 2f, false, (0f, "VoiceStart"), (2f, "EndStartAnim"));
        AnimationClips.Register("hitcomboanim", 0.3f, false, (0.3f, "EndScaleHitCombo"));
        AnimationClips.Register("DecGoldAni", 1f, false, (1f, "EndDecGold"));
        AnimationClips.Register("default_hitMelee", 0.2f, false, (0.2f, "OnDeActive"));
        AnimationClips.Register("attack", 1f, false, (0.5f, "StartSkill"), (1f, "BackIdle"));
        // Spine clips take no flag, only a name, a length and the event pairs. The three tu_skill
        // clips all fire tu_skill at 0.1 s, whatever their length.
        Spine.SpineAnimations.Register("tu_skill_1", 1f, (0.1f, "tu_skill"));
        Spine.SpineAnimations.Register("tu_skill_4", 1.6f, (0.1f, "tu_skill"));
        Spine.SpineAnimations.Register("tu_skill_more", 1.5f, (0.1f, "tu_skill"));
        // Each numbered skill fires attack_N partway through and to_idle 0.05 s before its end.
        // For example, skill_2 lasts 0.6 s, fires attack_2 at 0.3 and fires to_idle at 0.55.
        Spine.SpineAnimations.Register("skill_1", 1f, (0.4f, "attack_1"), (0.95f, "to_idle"));
        Spine.SpineAnimations.Register("skill_2", 0.6f, (0.3f, "attack_2"), (0.55f, "to_idle"));
        Spine.SpineAnimations.Register("skill_3", 0.8f, (0.4f, "attack_3"), (0.75f, "to_idle"));
        Spine.SpineAnimations.Register("skill_4", 1f, (0.4f, "attack_4"), (0.95f, "to_idle"));
        // Only Vegeta's skeleton (hero2) sends its final's ball off in skill_more; the other finals fly by themselves.
        Spine.SpineAnimations.Register("skill_more", 1.2f, (1.15f, "to_idle"));
        Spine.SpineAnimations.Register("hero2/skill_more", 1.2f, (0.6f, "attack_skill_more"), (1.15f, "to_idle"));
        // The melee clips chain by event name. Each 0.4 s clip fires at 0.35 s: skill_melee_1
        // fires change_melee_2, skill_melee_2 fires change_melee_3, and skill_melee_3 fires
        // to_idle.
        Spine.SpineAnimations.Register("skill_melee_1", 0.4f, (0.35f, "change_melee_2"));
        Spine.SpineAnimations.Register("skill_melee_2", 0.4f, (0.35f, "change_melee_3"));
        Spine.SpineAnimations.Register("skill_melee_3", 0.4f, (0.35f, "to_idle"));
        Spine.SpineAnimations.Register("transform", 1f, (0.5f, "transform"), (0.95f, "to_idle"));
        Spine.SpineAnimations.Register("block", 0.5f, (0.45f, "to_idle"));
        Spine.SpineAnimations.Register("tu_skill_3", 1f, (0.3f, "to_regenhealth"));
        Spine.SpineAnimations.Register("nem_dau", 1f, (0.5f, "attack_1"), (0.95f, "idle"));
    }

    static void BuildGamePlay()
    {
        var cam = Add<Camera>("Main Camera");
        cam.tag = "MainCamera";
        cam.gameObject.AddComponent<SetAspectRatio>().cam = cam;
        cam.gameObject.AddComponent<CameraShake>();
        Obj("eff_shake", cam.transform).SetActive(false);
        Add<LoadSceneManager>("LoadSceneManager");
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
        gameView.lstPosEnemy = new[] { new Vector3(4, 1, 0), new Vector3(5, 0, 0), new Vector3(4, -1, 0) };
        gameView.xMin = -8; gameView.xMax = 2;
        // Enumerable.Range passes 0, 1 and 2 to Hero, giving prefabs Hero0 to Hero2 whose skeleton
        // data assets are named hero0 to hero2.
        gameView.lstHeroes_Pre = Enumerable.Range(0, 3).Select(Hero).ToArray();
        actionSkill.lstSkillKidGoku = HeroSkills("kid", false);
        actionSkill.lstSkillSongoku = HeroSkills("songoku", true);
        // HeroSkills returns five prefabs, and the appended null makes a sixth slot. This lets
        // indexes 4 and 5 be overwritten below.
        actionSkill.lstSkillVegeta = HeroSkills("vegeta", false).Concat(new GameObject[1]).ToArray();
        // The list keeps this order. Both special entries share the tag enemy_skillspecial: the
        // first is a spinning targeted shot and the second is a beam.
        actionSkill.lstSkillEnemy1 = new[]
        {
            EnemySkill("enemy_skillsingle", go => Set(go.AddComponent<WaveLinearShot>(), "MoveSpeed", 10f)),
            EnemySkill("enemy_skillmulti", go => Set(go.AddComponent<MoveLinearShot>(), "moveSpeed", 10f)),
            EnemySkill("enemy_skillspecial", go =>
            {
                go.AddComponent<SkillTarget>().timeBasic = 0.08f;
                go.AddComponent<RotationEffect>();
            }),
            EnemySkill("enemy_skillspecial", go =>
            {
                var beam = go.AddComponent<Enemy_Special1>();
                // EnemySkill adds the BoxCollider2D before calling this mover, so GetComponent
                // finds it here.
                beam.boxColl = go.GetComponent<BoxCollider2D>();
                beam.isTarget = true;
                Engine.PrefabChild(go, "glow");
                var line = Engine.PrefabChild(go, "line").AddComponent<LineRenderer>();
                line.startWidth = line.endWidth = 1;
                line.gameObject.AddComponent<LineBeamAnimator>().line = line;
            }),
        };
        // This replaces the dragon that HeroSkills put at index 4 with a ki blast. Its parts are
        // ordered glow, ball, core, and its ball is marked isForVegeta.
        actionSkill.lstSkillVegeta[4] = KiBlast("vegeta_final", "player_skillspecial3", new[] { "glow", "ball", "core" }, true);
        actionSkill.lstSkillVegeta[5] = Engine.Prefab("vegeta_final_burst", go =>
        {
            // The blast reaches out left of its pivot; SkillScale's negative x turns it to the right.
            go.tag = "player_skillspecial2";
            var box = go.AddComponent<BoxCollider2D>();
            box.size = new Vector2(4, 2);
            box.offset = new Vector2(-2, 0);
            go.AddComponent<SkillScale>();
        });
        actionSkill.eff_transformKid = Engine.Prefab("eff_transformKid", go =>
        {
            var wave = go.AddComponent<ShieldSkill>();
            wave.spr = go.AddComponent<SpriteRenderer>();
            wave.cir = go.AddComponent<CircleCollider2D>();
        });
        actionSkill.pet_Dragon = Engine.Prefab("pet_Dragon", go =>
        {
            var pet = go.AddComponent<PetAction>();
            pet.str_Attack = "attack";
            pet.str_Idle = "idle";
            // Set reaches these fields by name through reflection. A misspelled name makes
            // GetField return null, and the SetValue call then throws.
            Set(pet, "_timesAttack", 3f);
            Set(pet, "_timeRepeatAttack", 2f);
            Set(pet, "_timeDestroySkill", 1.5f);
            Set(pet, "idSkill", 2);
            Set(pet, "anim", go.AddComponent<Animator>());
            Set(pet, "audioSource", go.AddComponent<AudioSource>());
        });
        // Each name read from datagame gets its own builder under Pre_Enemy/. The foreach variable
        // is fresh on each pass, so every lambda builds the enemy it was registered for.
        foreach (var name in EnemyNames())
            Resources.RegisterPrefab("Pre_Enemy/" + name, () => EnemyPrefab(name));

        var canvas = Obj("Canvas").transform;
        gameManager.formShops = CoinShop(canvas);
        Add<PopupInfor>("popupInfor", canvas);
        var loading = Add<FormLoadingGame>("FormLoadingGame", canvas);
        loading.isLoadingScene = true;
        var daily = Add<FormDailyReward>("FormDailyReward", canvas);
        DailyRows(daily);
        var title = Add<FormTitle>("FormTitle", canvas);
        title.m_TitleStart = Add<Animator>("m_TitleStart", title.transform);
        title.m_TitleStart.gameObject.AddComponent<AnimEvent>();
        Add<ButtonManager>("ButtonManager", canvas);
        var pet = Add<PetController>("PetController", canvas);
        pet.lstItem = new[] { "item_rgmana", "item_rghealth", "item_rgall", "item_khien" }.Select(Item).ToArray();
        pet.handPos = Obj("handPos", pet.transform);
        pet.handPos.transform.position = new Vector3(6, 3, 0);
        var coin = Add<RandomInsCoin>("RandomInsCoin");
        coin.obj_Coin = Item("item_rgcoin");
        coin.pos = Obj("pos", coin.transform);
        coin.pos.transform.position = new Vector3(10, 0, 0);
        var background = Add<BackgroundManager>("BackgroundManager");
        Set(background, "currentActiveCam", cam);
        background.speed = 800;
        background.outScreenx = background.offsetX = 20;
        // The twelve cloud spots run from x -10 to 12 in steps of 2 at y 4. The nine stone spots
        // run from x -10 to 10 in steps of 2.5 at y -4. These counts match the twelve clouds and
        // nine stones built below, one for one.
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

    /// <summary>
    /// Reaches the forms and buttons through gameManager's fields, none of which BuildGamePlay
    /// sets. If any of them is still null here, the method stops with a NullReferenceException.
    /// </summary>
    static void WireGamePlay()
    {
        var gameManager = Object.FindObjectOfType<GameManager>();
        var infor = gameManager.formInfor;
        // Start.Show reports only Filled images, so marking these four bars Filled makes them
        // appear in its output.
        foreach (var bar in new[] { infor.img_HealthPL, infor.img_HealthEn, infor.img_ManaPL, infor.img_ManaEn })
            bar.type = Image.Type.Filled;
        infor.img_HealthPL.fillAmount = infor.img_ManaPL.fillAmount = 0;
        gameManager.formSaveMe.gold_Add = 2;
        gameManager.formSaveMe.txt_NotEnoughCoins.AddComponent<Animator>();
        var doubled = gameManager.formEndGame.img_chugnnhan.gameObject;
        doubled.AddComponent<Animator>();
        doubled.SetActive(false);
        var buttons = gameManager.btnManager;
        // The array order fixes each button's index, from btn_SpecialSkill_1 at 1 to
        // btn_SpecialFinal at 7.
        var skillButtons = new ButtonSkillBase[] { buttons.btn_SpecialSkill_1, buttons.btn_SingleSkill, buttons.btn_SkillMulti,
            buttons.btn_SpecialSkill_2, buttons.btn_AtkMelee, buttons.btn_Transform, buttons.btn_SpecialFinal };
        for (int i = 0; i < skillButtons.Length; i++)
        {
            skillButtons[i].indexSkill = i + 1;
            // Positions 3 and 6 (btn_SpecialSkill_2, index 4, and btn_SpecialFinal, index 7) start
            // inactive, and the other five start active.
            skillButtons[i].isActived = i != 3 && i != 6;
        }
        // This search finds only active forms, unlike WireMenu's search, which includes inactive
        // ones. Every form except the loading form goes through Close, which sets cgForm's alpha
        // to 0 and deactivates it.
        foreach (var form in Object.FindObjectsOfType<FormBase>())
            if (form != gameManager.formLoadingGame) Close(form);
        foreach (var popup in Object.FindObjectsOfType<PopupBase>())
            popup.gameObject.SetActive(false);
    }

    /// <summary>An item the hero picks up by touching it; it spins as it flies.</summary>
    static GameObject Item(string tag)
    {
        return Engine.Prefab(tag, go =>
        {
            go.tag = tag;
            go.AddComponent<BoxCollider2D>().size = new Vector2(1, 1);
            // Only the coin gets Rotate. Every other item spins with RotationObject at speedMore
            // 200 and dir 1, and each item's tag equals its name.
            if (tag == "item_rgcoin") go.AddComponent<Rotate>();
            else
            {
                var spin = go.AddComponent<RotationObject>();
                spin.speedMore = 200;
                spin.dir = 1;
            }
        });
    }

    static string[] EnemyNames()
    {
        // Parses the datagame text asset as JSON and returns levelEnemy[i].name for each entry, in
        // array order. An empty levelEnemy array gives an empty list.
        var data = LitJson.JsonMapper.ToObject(((TextAsset)Resources.Load("datagame")).text);
        return Enumerable.Range(0, data["levelEnemy"].Count).Select(i => data["levelEnemy"][i]["name"].ToString()).ToArray();
    }

    /// <summary>
    /// A hero's five skills in ActionSkill's order: special 1 (a beam), single and multi shots,
    /// special 2 (a ki blast on child 2) and the final (a dragon; Vegeta's is set apart).
    /// </summary>
    static GameObject[] HeroSkills(string hero, bool pooledSingle)
    {
        // The beam's Kamehameha takes the 2 by 1 box as its collider, with glow and line children,
        // and the line is 1 unit wide at both ends.
        var beam = Engine.Prefab(hero + "_special1", go =>
        {
            go.tag = "player_skillspecial1";
            var box = go.AddComponent<BoxCollider2D>();
            box.size = new Vector2(2, 1);
            go.AddComponent<Kamehameha>().boxColl = box;
            Engine.PrefabChild(go, "glow");
            var line = Engine.PrefabChild(go, "line").AddComponent<LineRenderer>();
            line.startWidth = line.endWidth = 1;
        });
        // pooledSingle does two things: Shot uses it as the pooling flag, and here it picks the
        // mover. Pooled shots get SkillSingleNew at speed 10; the rest get a player WaveLinearShot
        // at speed 12.
        var single = Shot(hero + "_single", "player_skillsingle", pooledSingle, go =>
        {
            if (pooledSingle) go.AddComponent<SkillSingleNew>().Speed = 10;
            else
            {
                var shot = go.AddComponent<WaveLinearShot>();
                shot.isPlayer = true;
                Set(shot, "MoveSpeed", 12f);
            }
        });
        var multi = Shot(hero + "_multi", "player_skillMuti", true, go =>
        {
            var wave = go.AddComponent<SinWaveShot>();
            wave.magnitude = 0.5f;
            wave.MoveSpeed = 12;
        });
        var special2 = KiBlast(hero + "_special2", "player_skillspecial2", new[] { "glow", "core", "ball" }, false);
        var final = Engine.Prefab(hero + "_final", go =>
        {
            go.tag = "player_skillspecial3";
            go.AddComponent<BoxCollider2D>().size = new Vector2(2, 2);
            go.AddComponent<DragonSkillShot>();
        });
        // This order is the index the ActionSkill lists use: 0 beam, 1 single, 2 multi, 3 special
        // 2, 4 final.
        return new[] { beam, single, multi, special2, final };
    }

    /// <summary>A ki blast: a glow, a core and the ball that flies and hits, in the children's order its skill's event reads.</summary>
    static GameObject KiBlast(string name, string tag, string[] parts, bool isForVegeta)
    {
        return Engine.Prefab(name, go =>
        {
            // Children are added in the order of parts, but the ball is looked up by name, so its
            // position does not matter. A parts list without "ball" makes Find return null, and
            // the next line throws.
            foreach (var part in parts) Engine.PrefabChild(go, part);
            var ball = go.transform.Find("ball").gameObject;
            ball.tag = tag;
            ball.AddComponent<BoxCollider2D>().size = new Vector2(1.5f, 1.5f);
            var blast = ball.AddComponent<KiBlastSkill>();
            blast.maxScale = 1.5f;
            blast.isForVegeta = isForVegeta;
        });
    }

    /// <summary>
    /// Adds the collider, the player damage info, the pooling flag and the glow and trail children
    /// first. The mover is called last, so it can rely on all of these being present.
    /// </summary>
    static GameObject Shot(string name, string tag, bool pooled, System.Action<GameObject> mover)
    {
        return Engine.Prefab(name, go =>
        {
            go.tag = tag;
            go.AddComponent<BoxCollider2D>().size = new Vector2(1, 0.5f);
            go.AddComponent<InforDameSkill>().isForPlayer = true;
            go.AddComponent<SkillCollisioControl>().isPooling = pooled;
            Engine.PrefabChild(go, "glow");
            Engine.PrefabChild(go, "trail");
            mover(go);
        });
    }

    /// <summary>An enemy's shot, flying at the hero.</summary>
    static GameObject EnemySkill(string tag, System.Action<GameObject> mover)
    {
        // Unlike Shot, this adds no pooling control and no glow or trail children, and
        // InforDameSkill keeps its default isForPlayer.
        return Engine.Prefab(tag, go =>
        {
            go.tag = tag;
            go.AddComponent<BoxCollider2D>().size = new Vector2(1, 0.5f);
            go.AddComponent<InforDameSkill>();
            mover(go);
        });
    }

    static GameObject Hero(int id)
    {
        var hero = Engine.Prefab("Hero" + id, go =>
        {
            go.tag = "Player";
            var capsule = go.AddComponent<CapsuleCollider2D>();
            capsule.size = new Vector2(1, 2);
            go.AddComponent<SkeletonAnimation>().skeletonDataAsset = new SkeletonDataAsset { name = "hero" + id };
            go.AddComponent<Game.Setup.SpineColors.ChangeColorSpine>();
            go.AddComponent<PlayerHealth>();
            var names = go.AddComponent<SpineController>();
            names.idle = "idle_2";
            names.transform = "transform";
            var view = go.AddComponent<PlayerView>();
            view.capsulecoll = capsule;
            view.speed_Move = 2;
            view.masklayer = 1;
            view.handlerPlayer = go.AddComponent<HandlerPlayer>();
            // eff_khienbaove is added first, so it is child 0. That is what lets GetChild(1) to
            // GetChild(4) below pick out the four melee colliders; any child added before them
            // shifts those indexes.
            view.eff_khienbaove = Engine.PrefabChild(go, "eff_khienbaove");
            view.eff_khienbaove.AddComponent<ShieldCollision>();
            view.eff_khienbaove.AddComponent<CircleCollider2D>().radius = 1.5f;
            view.eff_khienbaove.SetActive(false);
            foreach (var part in new[] { "coll_HandL", "coll_HandR", "coll_LegL", "collLegR" })
            {
                var coll = Engine.PrefabChild(go, part);
                coll.tag = "player_atkMelee";
                var box = coll.AddComponent<BoxCollider2D>();
                box.size = new Vector2(2, 2);
                box.offset = new Vector2(1, 0);
                coll.SetActive(false);
            }
            view.coll_HandL = go.transform.GetChild(1).gameObject;
            view.coll_HandR = go.transform.GetChild(2).gameObject;
            view.coll_LegL = go.transform.GetChild(3).gameObject;
            view.collLegR = go.transform.GetChild(4).gameObject;
            foreach (var eff in new[] { "eff_VanNC", "eff_TuSkill", "eff_HandL", "eff_HandR", "eff_lighting" })
            {
                var off = Engine.PrefabChild(go, eff);
                off.SetActive(false);
                // GetField without binding flags finds only public fields. Each string must
                // therefore match a public PlayerView field exactly; otherwise GetField returns
                // null and SetValue throws.
                typeof(PlayerView).GetField(eff).SetValue(view, off);
            }
        });
        hero.GetComponent<PlayerView>().skill = null;
        return hero;
    }

    static GameObject EnemyPrefab(string name)
    {
        return Engine.Prefab(name, go =>
        {
            go.AddComponent<SkeletonAnimation>();
            go.AddComponent<Game.Setup.SpineColors.ChangeColorSpine>();
            // hpBar and hpBarFill are both direct children of the enemy, and the fill's
            // SpriteRenderer is handed to HPBar.
            Engine.PrefabChild(go, "hpBar").AddComponent<HPBar>().m_CurrentHpBar = Engine.PrefabChild(go, "hpBarFill").AddComponent<SpriteRenderer>();
            var capsule = go.AddComponent<CapsuleCollider2D>();
            capsule.size = new Vector2(1.5f, 2);
            capsule.enabled = false;
            go.AddComponent<BoxCollider>().size = new Vector3(1.5f, 2, 1);
            go.tag = "Enemy";
            go.layer = 2;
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

    /// <summary>
    /// Used by the daily reward form in both scenes. It makes nine rows, daily0 to daily8, each
    /// with seven children from oitotoo: plain, Image, Text, plain, Text, plain, plain. Child 3, a
    /// plain object, then gets a Text and a Button.
    /// </summary>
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
