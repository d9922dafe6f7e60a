using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using static Build;

public static partial class Scenes
{
    // Where the monsters walk and CheckMonster's boxes stand.
    private const float FieldX = 360f, FieldY = 700f;

    private static void Battle()
    {
        // Shared comes first: it makes the canvas that every other object here goes under.
        Transform canvas = Shared("bgm_battle");
        Transform manager = Obj("GameManagerInBattle", canvas).transform;
        Picture("BG", manager);
        Label("StageText", manager);
        Label("MonsterNumText", manager);
        Hidden("ClearPanel", manager, "스테이지 클리어!");
        // The manager's texts and panel are made before its script is added. BgSprite holds the
        // four pictures in this order, with index 0 being bg_1.
        manager.gameObject.Add<GameManagerInBattle>(("BgSprite", Pictures("bg_1", "bg_101", "bg_201", "bg_301")));
        Fight(canvas);
    }

    private static void Boss()
    {
        Transform canvas = Shared("bgm_boss");
        Transform manager = Obj("GameManagerInBoss", canvas).transform;
        Picture("BG", manager);
        Label("StageText", manager, "보스전");
        Label("MonsterNumText", manager);
        Label("BossNameText", manager);
        Hidden("ClearPanel", manager, "보스 등장!");
        // Ten boss backgrounds, bg_boss1 to bg_boss10, so BgSprite[0] is bg_boss1 and BgSprite[9]
        // is bg_boss10.
        manager.gameObject.Add<GameManagerInBoss>(("BgSprite", Enumerable.Range(1, 10).Select(i => Data.Picture("bg_boss" + i)).ToArray()));
        Fight(canvas);
    }

    /// <summary>The objects a stage run and a boss fight share: weapons, monsters, hit checks and effects.</summary>
    private static void Fight(Transform canvas)
    {
        Obj("SC", canvas).Add<SC>();
        Weapons(canvas);

        // The monster template: everything put on it before the bosses are copied below is carried
        // into each boss.
        GameObject monster = Obj("Monster");
        monster.tag = "Mon";
        monster.AddComponent<BoxCollider2D>().size = new Vector2(100f, 200f);
        Animator animator = monster.AddComponent<Animator>();
        Picture("MonImage", monster.transform);
        Picture("SpeedImage", monster.transform);
        monster.Add<MonsterDisplay>(("animator", animator), ("SlowColor", new Color(0.5f, 0.5f, 1f, 1f)),
            ("NomalColor", Color.white), ("FastColor", Color.red), ("slowSpeed", 0.95f), ("normalSpeed", 1.1f));
        monster.AddComponent<MonsterHP>();
        MonsterStat[] bosses = Data.Load<MonsterStat>("BossStat");
        // One prefab per BossStat entry, in the same order, so BossPrefab[i] carries BossStat[i];
        // each copy is renamed after its stat.
        GameObject[] bossPrefabs = bosses.Select(stat =>
        {
            GameObject boss = Object.Instantiate(monster);
            boss.name = stat.MonsterName;
            boss.GetComponent<MonsterDisplay>().monster = stat;
            return Prefab(boss);
        }).ToArray();
        // The monster becomes a prefab only after the bosses are copied from it.
        Obj("ListMonsterBattle", canvas).Add<ListMonsterBattle>(("MonsterPrefab", Prefab(monster)), ("Monstat", Data.Load<MonsterStat>()),
            ("BossStat", bosses), ("BossPrefab", bossPrefabs));

        // DieEffect looks for the monster under MakeTakeEffect, the monsters' parent first.
        Transform effects = Obj("MakeTakeEffect", canvas, FieldX, FieldY).transform;
        // The maker and the monsterDie point both sit under MakeTakeEffect, at the field point.
        GameObject maker = Obj("MakeMonsterBattle", effects);
        maker.Add<MakeMonsterBattle>(("monsterDie", Obj("monsterDie", effects).transform));
        effects.gameObject.Add<MakeTakeEffect>();

        Transform hp = Obj("MonsterHPShow", canvas).transform;
        Picture("HpImageMother", hp);
        Picture("HpImage", hp);
        Label("monsterNameText", hp);
        hp.gameObject.Add<MonsterHPShow>();
        Flyer(canvas);

        // The auto attack button, and the attack buttons under AttackButtonAdd's content.
        Transform all = Obj("BoneDestoryAll", canvas).transform;
        Picture("AutoAttackButton", all);
        Picture("AutoAttackImage", all);
        GameObject add = Obj("AttackButtonAdd", all);
        Obj("_content", add.transform);
        add.Add<AttackButtonAdd>();
        // autoAttackSp is [on, off]; index 0 is auto_attack_on.
        all.gameObject.Add<BoneDestoryAll>(("autoAttackSp", Pictures("auto_attack_on", "auto_attack_off")));
    }

    /// <summary>The weapon (attack button) prefab and the effects, the hit checks, damage popups and
    /// the bone that flies to the monster: what the battles and the mini game share.</summary>
    private static void Weapons(Transform canvas)
    {
        GameObject weapon = Obj("Weapon");
        Image boneImage = Picture("boneImageObj", weapon.transform);
        Label("MaxAttackText", weapon.transform);
        weapon.Add<SetSwordStat>(("BoneImage", boneImage));
        weapon.Add<RealAttack>();
        weapon.AddComponent<BoneDestory>();
        GameObject Effect(string name) => Prefab(Obj(name));
        // ListBoneEffect holds AttackEffect1 to AttackEffect35 at indices 0 to 34; each damage
        // pair is [plain, good].
        Obj("ListBoneBattle", canvas).Add<ListBoneBattle>(("BonePrefab", Prefab(weapon)), ("ListBoneStat", Data.Load<BoneStat>()),
            ("ListBoneEffect", Enumerable.Range(1, 35).Select(i => Effect("AttackEffect" + i)).ToArray()),
            ("DamagedEffect", new[] { Effect("HitEffect"), Effect("GoodHitEffect") }),
            ("DamagedCrieEffect", new[] { Effect("CriticalEffect"), Effect("GoodCriticalEffect") }),
            ("SummonEffect", Effect("SummonEffect")), ("DieEffect", Effect("DieEffect")));

        // CheckMonster, the attack effects and BoneToGo all stand at the field point, the same one
        // the monsters use.
        Obj("CheckMonster", canvas, FieldX, FieldY).Add<CheckMonster>();
        Obj("MakeBoneAttackEffect", canvas, FieldX, FieldY).Add<MakeBoneAttackEffect>();
        Obj("BoneToGo", canvas, FieldX, FieldY).Add<BoneToGo>(("Speed", 0.3f), ("ScaleToLarge", 1.5f), ("LageTime", 0.15f),
            ("SacleToSmall", 1f), ("SmallTime", 0.15f));
        GameObject popup = Obj("Damage");
        popup.AddComponent<Text>();
        popup.AddComponent<DamageText>();
        // The critical popup is copied from the plain one before it becomes a prefab, so both
        // carry Text and DamageText.
        GameObject critical = Object.Instantiate(popup);
        critical.name = "CriticalDamage";
        // Damage numbers show 150 above the field point, at (360, 850).
        Transform damage = Obj("DamageShow", canvas, FieldX, FieldY + 150f).transform;
        Obj("ShowTr", damage);
        damage.gameObject.Add<DamageShow>(("DamagePreFab", Prefab(popup)), ("CriDamagePreFab", Prefab(critical)));
    }

    private static void MiniGame()
    {
        Transform canvas = Shared("bgm_minigame");
        // The mini game has the weapons and hit checks but not Fight, so it has no monsters or
        // attack buttons.
        Weapons(canvas);
        GameObject target = Obj("MiniGameTarget", Obj("MiniGameField", canvas, FieldX, FieldY).transform);
        target.tag = "Mini";
        // Its box is 40 by 40, far smaller than a monster's 100 by 200.
        target.AddComponent<BoxCollider2D>().size = new Vector2(40f, 40f);
        Animator sweep = target.AddComponent<Animator>();
        sweep.runtimeAnimatorController = Data.Controller("MiniTarget");
        // Speed 0 holds the sweep still until its speed is set again.
        sweep.speed = 0f;
        target.Add<MiniGameTarget>(("animator", sweep));

        Transform manager = Obj("GameManagerMiniGame", canvas).transform;
        Label("InfoText", Obj("GameInFoPanel", manager).transform, "목표가 가운데에 올 때 공격하세요. 한 번 놓치면 끝납니다");
        GameObject attack = Obj("AttackButton", manager);
        attack.AddComponent<Button>();
        Label("AttackButtonText", attack.transform, "공격");
        Transform end = Panel("GameEndPanel", manager).transform;
        Label("resultHitText", end);
        Label("resultRubyGetText", end);
        Label("HitNumText", manager);
        GameObject player = Obj("Player", manager);
        Animator playerAnimator = player.AddComponent<Animator>();
        playerAnimator.runtimeAnimatorController = Data.Controller("MiniPlayer");
        GameObject clickBone = Obj("ClickBone");
        clickBone.AddComponent<Image>();
        manager.gameObject.Add<GameManagerMiniGame>(("playerAni", playerAnimator), ("BoneImage", Prefab(clickBone)));
    }
}
