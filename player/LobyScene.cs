using UnityEngine;
using static Build;

public static partial class Scenes
{
    private static void Loby()
    {
        // Shared first: the canvas and the managers every scene has.
        Transform canvas = Shared("bgm_loby");
        Obj("GameManager", canvas).Add<EasyMobile.GameManagerLoby>();
        Obj("ManagerGoogle", canvas).Add<EasyMobile.ManagerGoogle>();
        // Data caches by file, so this is the same InAppObj array the shop panel below lists.
        Obj("ManagerInAppAndroid", canvas).Add<ManagerInAppAndroid>(("inAppObjs", Data.Load<InAppObj>()));
        // The same MonsterStat array the battle scenes pass to ListMonsterBattle, as Data keeps it
        // for the whole run.
        Obj("MonsterShow", canvas).Add<MonsterShow>(("monsters", Data.Load<MonsterStat>()));
        Obj("UIShow", canvas).Add<UIShow>();
        Obj("CombineLoby", canvas).Add<CombineLoby>();
        Obj("CheatMode", canvas).Add<CheatMode>();
        Flyer(canvas);
        Obj("ResetSave", canvas).Add<ResetSave>();

        // The bone: dragged by its BoneLoby, found by its capsule and tag, faded in by its child.
        BoneStat[] bones = Data.Load<BoneStat>();
        // The bone template; ListBoneLoby gets it as a prefab below.
        GameObject bone = Obj("Bone");
        bone.tag = "Bone";
        // The tag and capsule (30 by 60) are set before the bone becomes a prefab, so every copy
        // carries them.
        bone.AddComponent<CapsuleCollider2D>().size = new Vector2(30f, 60f);
        GameObject boneImage = Obj("boneImageObj", bone.transform);
        boneImage.AddComponent<UnityEngine.UI.Image>();
        boneImage.AddComponent<BoneColorChanger>();
        // The template starts with the first BoneStat, so data/BoneStat.json needs at least one
        // entry.
        bone.Add<BoneLoby>(("bone", bones[0]), ("BoneImage", boneImage.GetComponent<UnityEngine.UI.Image>()));
        // MoneyOrRuby is [gold, ruby].
        Obj("ListBoneLoby", canvas).Add<ListBoneLoby>(("BonePrefab", Prefab(bone)), ("SummonEffect", Prefab(Obj("SummonEffect"))),
            ("ListBoneStat", bones), ("MoneyOrRuby", Pictures("gold", "ruby")));

        GameObject area = Obj("BoneArea", canvas, 360f, 640f);
        Label("AllItemNumText", area.transform);
        area.Add<SummonBoneLoby>();
        area.Add<BoneCountLoby>();
        GameObject trash = Obj("Trash", canvas, SC.maxX, SC.minY);
        trash.tag = "itemdelet";
        trash.AddComponent<BoxCollider2D>().size = new Vector2(80f, 80f);

        GameObject summon = Obj("SummonButtonLoby", canvas);
        summon.AddComponent<Animator>().runtimeAnimatorController = Data.Controller("SummonButton");
        Picture("_buffImage", summon.transform);
        Label("NumText", summon.transform);
        summon.Add<SummonButtonLoby>();
        GameObject autoSummon = Obj("AutoGeneratorButton", canvas);
        Picture("ReadyGazeImage", autoSummon.transform);
        Picture("ButtonImage", autoSummon.transform);
        // ReadySprite is [off, on], the reverse of the battle's autoAttackSp [on, off].
        autoSummon.Add<AutoGeneratorButton>(("ReadySprite", Pictures("auto_off", "auto_on")),
            ("TextObj", Label("AutoSummonOff", autoSummon.transform, "자동 생성 꺼짐").gameObject));
        GameObject autoMerge = Obj("AutuCombineButton", canvas);
        Picture("ReadyGazeImage", autoMerge.transform);
        Picture("ButtonImage", autoMerge.transform);
        autoMerge.Add<AutuCombineButton>(("ReadySprite", Pictures("auto_off", "auto_on")),
            ("TextObj", Label("AutoCombineOff", autoMerge.transform, "자동 합성 꺼짐").gameObject));
        GameObject counted = Obj("FreeBouseChecker", canvas);
        // Both reward marks start hidden.
        counted.Add<FreeBouseChecker>(("ChekerObj", Hidden("CountRewardMark", counted.transform, "누적 보상 도착!")));
        GameObject first = Obj("FreeBouseFirstCheck", canvas);
        first.Add<FreeBouseFirstCheck>(("ChekerObj", Hidden("FirstRewardMark", first.transform, "첫 보상 받기!")));

        Transform ui = Obj("UILoby", canvas).transform;
        LobyPanels(ui);
        // LobyPanels must run first: the cloud save and load labels found here are made in its
        // CloudPanel.
        ui.gameObject.Add<UILoby>(("CloudSave", new[] { Find(ui, "CloudSaveButton") }), ("CloudLoad", new[] { Find(ui, "CloudLoadButton") }));
        ui.gameObject.Add<CloudRDragon>();
    }

    /// <summary>A hidden panel whose list builder fills its _content.</summary>
    private static Transform ListPanel(string name, Transform ui)
    {
        // Each list panel gets a _content child for its creater to fill.
        Transform panel = Panel(name, ui).transform;
        Obj("_content", panel);
        return panel;
    }

    private static void LobyPanels(Transform ui)
    {
        Transform type = ListPanel("BoneTypeUpgradePanel", ui);
        // The row's text and picture names become children named as the button script's fields.
        type.gameObject.Add<BoneTypeCreater>(("BoneUpgradeButton", Row<BoneTypeUpgradeButton>("BoneTypeRow",
            "BoneLevelText, BoneNameText, BoneTypeNumText, AttackNumText, BoneUpgradeMoneyText", "BoneImage")));

        Transform power = ListPanel("BonePowerUpgradePanel", ui);
        power.gameObject.Add<BoneTypePowerCreater>(("boneTypeObj", Data.Load<BoneTypeObj>()),
            ("BoneUpgradeButton", Row<LevelUpBoneUpgrade>("PowerRow", "MainNameText, LevelText, InfoText, PriceText", "upgradeImage, DiaOrGold")));
        // The damage upgrades sit inside the power panel, beside its list.
        GameObject damage = Obj("LevelUpBoneDamage", power);
        foreach (string text in new[] { "LevelText", "InfoText", "MoneyText" }) Label(text, damage.transform);
        damage.Add<LevelUpBoneDamage>(("MaxLevel", 100));
        GameObject damageRuby = Obj("LevelUpBoneDamageRuby", power);
        foreach (string text in new[] { "LevelText", "InfoText", "RubyText" }) Label(text, damageRuby.transform);
        damageRuby.Add<LevelUpBoneDamageRuby>();

        Transform create = ListPanel("BoneCreateUpgradePanel", ui);
        create.gameObject.Add<BoneCreateCreater>(("BoneUpgrade", Data.Load<BoneCreateUpgrade>()),
            ("BoneCreateButton", Row<BoneCreateUpgradeButton>("CreateRow", "TitleText, DesText, PriceText, LevelText", "mainImage, PriceIconImage")));

        Transform artifact = ListPanel("ArtifactUpgradePanel", ui);
        GameObject gacha = Panel("EffectPanel", artifact);
        Label("GachaText", gacha.transform, "아티팩트 획득!");
        Picture("ArtiResultImage", gacha.transform);
        Animator gachaAnimator = gacha.AddComponent<Animator>();
        gachaAnimator.runtimeAnimatorController = Data.Controller("GaCha");
        // Three bone pictures, GachaBone0 to GachaBone2, in that order.
        gacha.Add<GaChaSound>(("animator", gachaAnimator), ("BoneObjForAni", new[] { Picture("GachaBone0", gacha.transform).gameObject,
            Picture("GachaBone1", gacha.transform).gameObject, Picture("GachaBone2", gacha.transform).gameObject }));
        artifact.gameObject.Add<ArtifactCreater>(("ArtifactObj", Data.Load<ArtifactInfoObj>()),
            ("ArtifactObjButton", Row<ArtifactButton>("ArtifactRow", "levelText, titleText, desText, totalDesText", "artImage")));

        Transform battle = Panel("BattlePanel", ui).transform;
        // The stage and boss lists are plain objects under BattlePanel, not ListPanels, each with
        // its own _content.
        GameObject stages = Obj("StageList", battle);
        Obj("_content", stages.transform);
        stages.Add<StageButtonCreater>(("bouse", Data.Load<StageObj>()),
            ("StageButton", Row<StageButton>("StageRow", "titleText, LockObj=잠김", "image")));
        GameObject bosses = Obj("BossList", battle);
        Obj("_content", bosses.transform);
        bosses.Add<BossButtonCreater>(("bouse", Data.Load<BossInfoObj>()),
            ("StageButton", Row<BossButton>("BossRow", "titleText, howToOpenText, LockObj=잠김", "image")));
        Label("MiniGameButton", battle, "미니게임");
        // The close buttons start hidden.
        Hidden("CloseUpgradeButton", ui, "닫기");

        Transform first = ListPanel("BousePanel", ui);
        first.gameObject.Add<BouseCreater>(("firstBouse", Data.Load<FirstBouse>()),
            ("BouseButton", Row<BouseButton>("FirstRewardRow", "titleText, desText, rubyText", "image, rubyStartTr")));
        Transform counted = ListPanel("BouseCountPanel", ui);
        counted.gameObject.Add<BouseCountCreater>(("bouse", Data.Load<CountBouseNum>()), ("BouseButton",
            Row<BouseCountButton>("CountRewardRow", "titleText, desText, countText, rubyText", "titleImage, countImage, tochangeImage, RubyStartTr")));
        Transform shop = ListPanel("InAppPanel", ui);
        // The info and ad rows take an empty picture list, so they get no pictures.
        shop.gameObject.Add<InAppButtonCreater>(("bouse", Data.Load<InAppObj>()),
            ("BouseButton", Row<InAppButton>("ShopRow", "titleText, desText, moneyText", "image")),
            ("InfoObj", Row<ForDestory>("InfoObj", "InfoText=루비로 아티팩트와 강화를 살 수 있습니다", "")),
            ("InfoObj2", Row<ForDestory>("InfoObj2", "InfoText=구매한 루비는 클라우드에 저장해 두세요", "")),
            ("AdButton", Row<ForDestory>("AdButton", "AdText=광고 보고 보상 받기", "")),
            ("AdButton2", Row<ForDestory>("AdButton2", "AdText=광고 보고 전투 버프 받기", "")));
        Transform book = ListPanel("BookPanel", ui);
        book.gameObject.Add<BookCreater>(("BoneButton", Row<BookBoneButton>("BookBoneRow", "NameText, LockButton=잠김", "MainImage")),
            ("MonsterButton", Row<BookMonsterButton>("BookMonsterRow", "NameText, LockButton=잠김", "MainImage")),
            ("StoryButton", Row<BookStoryButton>("BookStoryRow", "LockButton=잠김", "MainImage")));
        Hidden("CloseBouseButton", ui, "닫기");

        Transform config = Panel("ConfigPanel", ui).transform;
        Picture("BackSoundImage", config);
        Picture("ButtonSoundImage", config);
        Label("googleCheckText", config);
        Label("VersionText", config);
        // Both sprite pairs are [on, off].
        config.gameObject.Add<Config>(("backSoundSprite", Pictures("music_on", "music_off")), ("buttonSoundSprite", Pictures("effect_on", "effect_off")));

        Transform cloud = Panel("CloudPanel", ui).transform;
        // These names are what UILoby's CloudSave and CloudLoad are found by.
        Label("CloudSaveButton", cloud, "클라우드에 저장하기");
        Label("CloudLoadButton", cloud, "클라우드에서 불러오기");
        Label("SaveTimeText", cloud);
        Transform rank = Panel("RankPanel", ui).transform;
        Label("RankListText", rank);
        Label("MyRankText", rank, "내 순위 보기");
        Label("GameCloseText", Panel("GameClosePanel", ui).transform, "게임을 종료하시겠습니까?");
    }
}
