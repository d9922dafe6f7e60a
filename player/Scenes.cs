using UnityEngine;
using UnityEngine.UI;
using static Build;

/// <summary>
/// The scenes in build order, each built in code with the objects its scripts find or are given.
/// </summary>
public static partial class Scenes
{
    /// <summary>
    /// The numbers are the build order; the names are what scene moves use, as MsgBox's SetGoLoby
    /// passes "Loby".
    /// </summary>
    public static void Register()
    {
        EngineHost.RegisterScene(0, "Intro", Intro);
        EngineHost.RegisterScene(1, "Loby", Loby);
        EngineHost.RegisterScene(2, "Battle", Battle);
        EngineHost.RegisterScene(3, "Boss", Boss);
        EngineHost.RegisterScene(4, "MiniGame", MiniGame);
    }

    private static void Intro()
    {
        Transform canvas = Shared("bgm_intro");
        Obj("GameManagerIntro", canvas).Add<GameManagerIntro>();
        // ManagerGoogle is also made in the lobby; each scene builds its own.
        Obj("ManagerGoogle", canvas).Add<EasyMobile.ManagerGoogle>();
        Label("StartButton", canvas, "화면을 눌러 시작하세요");
    }

    /// <summary>What every scene has: the save and sound managers, money and rubies, the message
    /// box with its panels, the stories and the door of the scene moves.</summary>
    private static Transform Shared(string music)
    {
        // Every scene starts from a fresh Canvas that all its objects go under.
        Transform canvas = Obj("Canvas").transform;
        Obj("ManagerSaveLoad", canvas).Add<ManagerSaveLoad>();
        Obj("CalculatorSCD", canvas).Add<CalculatorSCD>();

        GameObject effect = Obj("ManagerEffectSound", canvas);
        // SwingClip order matters: index 0 swing, 1 summon, 2 swing_hit, 3 swing_miss.
        // OpenArtiClip is [gacha_start, gacha_open].
        effect.Add<ManagerEffectSound>(("audioSource", effect.AddComponent<AudioSource>()), ("ButtonClip", Data.Sound("button")),
            ("SwingClip", Sounds("swing", "summon", "swing_hit", "swing_miss")), ("GoodClip", Data.Sound("good")),
            ("FailClip", Data.Sound("fail")), ("MakeBoneClip", Data.Sound("make_bone")), ("OpenArtiClip", Sounds("gacha_start", "gacha_open")));
        GameObject back = Obj("ManagerBackSound", canvas);
        // The music is the scene's own, e.g. bgm_battle for a stage run.
        back.Add<ManagerBackSound>(("audioSource", back.AddComponent<AudioSource>()), ("BackClip", Data.Sound(music)));

        Transform stat = Obj("PlayerStatShow", canvas).transform;
        Label("MoneyText", stat);
        Label("RubyText", stat);
        stat.gameObject.Add<PlayerStatShow>();
        Obj("StoryShow", canvas).Add<StoryShow>(("storyObjs", Data.Load<StoryObj>()));

        Transform box = Obj("MsgBox", canvas).transform;
        Label("MsgText", Panel("MsgObj", box).transform);
        Label("GzText", Panel("GzObj", box).transform, "강화 성공!");
        Label("MessageText", Panel("MessagePanel", box).transform);
        Label("WaitText", Panel("WaitPanel", box).transform, "잠시만 기다려 주세요");
        Transform story = Panel("StoryPanel", box).transform;
        Picture("StoryImage", story);
        Label("StoryPageText", story);
        Transform newBone = Panel("NewBonePanel", box).transform;
        Picture("NewBoneImage", newBone);
        Label("NewBoneText", newBone);
        Transform info = Panel("BookInfoPanel", box).transform;
        Picture("BookInfoImage", info);
        Label("BookInfoNameText", info);
        Label("BookInfoDesText", info);
        Transform end = Panel("BattleEndPanel", box).transform;
        Label("BattleEndMoneyText", end);
        Label("BattleEndCountText", end);
        Label("GoLobyButton", end, "로비로 돌아가기");
        // MsgBox is added after all its panels exist.
        box.gameObject.Add<MsgBox>();

        Transform mover = Obj("ScenMoveAni", canvas).transform;
        GameObject door = Panel("AniObject", mover);
        Label("Door", door.transform, "[문]");
        door.AddComponent<DoorAni>();
        Animator doorAnimator = door.AddComponent<Animator>();
        doorAnimator.runtimeAnimatorController = Data.Controller("Door");
        mover.gameObject.Add<ScenMoveAni>(("DoorAnimator", doorAnimator));
        return canvas;
    }

    /// <summary>The coins and rubies that fly to the money and ruby counters.</summary>
    private static void Flyer(Transform canvas)
    {
        Transform flyer = Obj("MakeMoneyMove", canvas).transform;
        // Coins fly to (100, 1240), rubies to (300, 1240).
        flyer.gameObject.Add<MakeMoneyMove>(("moneyPrefab", Prefab(Obj("Coin"))), ("rubyPrefab", Prefab(Obj("Ruby"))),
            ("EndTr", Obj("EndTr", flyer, 100f, 1240f).transform), ("RubyEndTr", Obj("RubyEndTr", flyer, 300f, 1240f).transform), ("curvePow", 150f));
    }

    /// <summary>A list row kept as a prefab: its texts (name=shown text) and pictures, named as the
    /// script's fields.</summary>
    private static GameObject Row<T>(string name, string texts, string pictures, params (string, object)[] values) where T : Component
    {
        GameObject row = Obj(name);
        // Entries are split on ", " exactly. "LockObj=잠김" gives a LockObj label showing 잠김, and a
        // name alone gives an empty text. Text after "=" must hold no further "=", as only the
        // part up to the next one is kept.
        foreach (string text in texts.Split(", ", System.StringSplitOptions.RemoveEmptyEntries))
            Label(text.Split('=')[0], row.transform, text.Contains('=') ? text.Split('=')[1] : "");
        // An empty list gives no pictures.
        foreach (string picture in pictures.Split(", ", System.StringSplitOptions.RemoveEmptyEntries)) Picture(picture, row.transform);
        row.Add<T>(values);
        return Prefab(row);
    }

    /// <summary>An object with a text that starts hidden.</summary>
    private static GameObject Hidden(string name, Transform parent, string text)
    {
        Text label = Label(name, parent, text);
        // Turned off right after it is made, so it starts hidden.
        label.gameObject.SetActive(false);
        return label.gameObject;
    }
}
