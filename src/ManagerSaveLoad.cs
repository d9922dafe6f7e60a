/*
 * Keeps the game's progress in static anti-cheat fields and moves it between local ObscuredPrefs
 * entries, a JSON snapshot sent to a web server, and the JSON reply fetched back from it. UI
 * handlers start coroutines by name; most of them post the device ID from ManagerGoogle in a form,
 * wait for the reply, and pass the results to MsgBox, UILoby and CloudRDragon. TimeOutCo and
 * StopCo cancel these coroutines by the same names. A cloud load writes the parsed values to local
 * storage and then opens the lobby scene. A separate one-second loop advances the free-bonus
 * counters, play time and boss cooldowns, and persists them on every tick.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using LitJson;
using UnityEngine.SceneManagement;
using EasyMobile;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// Almost all state is static, so every scene that reaches this class sees the same values; only
/// BonePoint belongs to the instance. StartCoroutine and StopCoroutine are called without a target,
/// so each coroutine here runs on this component.
/// </summary>
public class ManagerSaveLoad : Singleton<ManagerSaveLoad>
{
    public static NowPlace nowPlace;
    public static string PlayerShowID;
    public static ObscuredDouble Money; //현재 게임 재화  
    public static ObscuredFloat Ruby; //현재 게임 재화  

    public static ObscuredBool AutoBoneGenerator = false; //자동 생성 온오프
    public static ObscuredBool AutoCombine = false; //자동 합성 온오프
    public static ObscuredBool AutoAttack = true; //자동 공격 온오프
    /// <summary>
    /// The two sound flags are written and read only by SoundSave and SoundLoad, not by
    /// SaveForDealy or LoadData, although the cloud snapshot carries them.
    /// </summary>
    public static ObscuredBool BackSound = true; //배경음 온오프
    public static ObscuredBool EffectSound = true; //효과음 온오프

    /// <summary>
    /// Nothing in this class saves or loads this flag, so within this class it only ever holds its
    /// starting false or whatever other code assigns during a run.
    /// </summary>
    public static ObscuredBool BattleADBuff = false; //배틀 광고 버프

    public static ObscuredInt BoneMaxLevel = 0; //가지고 있는 뼈 중 최 고레벨
    public static ObscuredInt MaxStage = 0; //도달한 최고 스테이지 MaxStage

    public static ObscuredBool[] BossCanEnter = new ObscuredBool[20]; //답보스에 들어갈수 있나
    public static ObscuredBool[] BossLock = new ObscuredBool[7]; //답보스에 들어갈수 있나

    public static ObscuredInt[] BoneNum = new ObscuredInt[35]; //뼈의 갯수 (합성과 같은 내부 계산식은 여기서이뤄짐)
    public static ObscuredInt[] TypeLevelBone = new ObscuredInt[40]; //뼈 인벤토리에 보이게 될 뼈의 레벨
    public static ObscuredBool[] TypeGetBone = new ObscuredBool[40]; //해당 뼈타입을 모으거나 생성시 true 합성을 해도 이전 합성종류는 false 로 바뀌지 않음 최초로 뼈가 모습을 드러냈는지 확인용


    /// <summary>
    /// FreeBouseCheckFirst reads only the first 12 of these 30 entries; every entry is still saved,
    /// loaded and uploaded.
    /// </summary>
    public static ObscuredBool[] GetFirstBouseRuby = new ObscuredBool[30];


    public static ObscuredFloat rubyYoubuy;
    public static ObscuredFloat rubyYouget;
    public static ObscuredFloat rubyYouUse;


    /// <summary>
    /// Raised by one on each tick of TimeBouseCo. It is persisted by that loop and by
    /// MappingCloudSaveToLocal, not by SaveForDealy.
    /// </summary>
    public static ObscuredFloat PlayTime;
    public static ObscuredInt PowerLevelDamage;
    public static ObscuredInt PowerLevelCriPersent;
    public static ObscuredInt PowerLevelCriDamage;
    public static ObscuredInt PowerLevelGetMoney;
    public static ObscuredInt PowerLevelDamageRuby;
    public static ObscuredInt PowerLevelCriPersentRuby;
    public static ObscuredInt PowerLevelCriDamageRuby;
    public static ObscuredInt PowerLevelGetMoneyRuby;
    public static ObscuredInt PowerLevelAutoAttack;
    public static ObscuredInt PowerLevelAutoAttackBouse;



    public static ObscuredInt AutoGeneratorLevel;
    public static ObscuredInt AutoCombineLevel;

    /// <summary>
    /// SaveForDealy writes each entry both to ObscuredPrefs and to plain PlayerPrefs, but LoadData
    /// reads back only the ObscuredPrefs copy.
    /// </summary>
    public static ObscuredInt[] PowerLevelCreateBone = new ObscuredInt[12]; //12개의 뼈에 대한 강화수치
    public static ObscuredInt[] ArtifactLevel = new ObscuredInt[15];
    /// <summary>
    /// Holds only the result of the last GetBonePoint call; that method resets it to 0 first, so no
    /// total carries over between calls.
    /// </summary>
    float BonePoint; //현제 점수 저장 후 랭킹전송에사용됨 포인트 방식은 클라이언트의 보안을 모른다는 가정하에 나온것임
    /// <summary>
    /// Saved and loaded locally but left out of the cloud snapshot, so a cloud load does not change
    /// it.
    /// </summary>
    public static ObscuredBool[] storyOpen = new ObscuredBool[10]; //해당 스토리를 들어봣는지 판단
    /// <summary>
    /// Only indices 0 to 11 are ever raised here, three per event kind. FreeBouseCheck compares
    /// them with per-index thresholds.
    /// </summary>
    public static ObscuredFloat[] NumFreeBouseCheck = new ObscuredFloat[30]; //프리보스 판단
    /// <summary>
    /// Each TimeBouseCo tick lowers every entry by one and clamps it at zero, then writes all
    /// entries to prefs.
    /// </summary>
    public static ObscuredFloat[] EnterCoolTime = new ObscuredFloat[10]; //보스전 쿨타임
    public static ObscuredBool FreeBouseFirstToGet;
    /// <summary>
    /// A plain bool, unlike its neighbours. FreeBouseCheck recomputes it after every counter bump,
    /// and it is never saved.
    /// </summary>
    public static bool FreeBouseTimeToGet;




    /// <summary>
    /// Copies every uploaded static into a new DataCloudToSave and turns it into text with Unity's
    /// JsonUtility. The field names become the JSON keys that MappingCloudSaveToLocal later reads
    /// by name. SaveCo sends the result as the Input_Info field. storyOpen, BattleADBuff and
    /// nowPlace are not copied.
    /// </summary>
    public string MakeJsonToSave()
    {
        DataCloudToSave CloudData = new DataCloudToSave();

        CloudData.Money = Money;
        CloudData.Ruby = Ruby;

        CloudData.AutoBoneGenerator = AutoBoneGenerator;
        CloudData.AutoCombine = AutoCombine;
        CloudData.AutoAttack = AutoAttack;
        CloudData.BackSound = BackSound;
        CloudData.EffectSound = EffectSound;

        CloudData.BoneMaxLevel = BoneMaxLevel;
        CloudData.MaxStage = MaxStage;

        // Each array loop is bounded by the length of the DataCloudToSave array, so that array
        // must not be longer than the matching static array, or the read from the static array
        // throws IndexOutOfRangeException.
        for (int i = 0; i < CloudData.BossCanEnter.Length; i++)
        {
            CloudData.BossCanEnter[i] = BossCanEnter[i];
        }
        for (int i = 0; i < CloudData.BossLock.Length; i++)
        {
            CloudData.BossLock[i] = BossLock[i];
        }

        for (int i = 0; i < CloudData.BoneNum.Length; i++)
        {
            CloudData.BoneNum[i] = BoneNum[i];
        }
        for (int i = 0; i < CloudData.TypeLevelBone.Length; i++)
        {
            CloudData.TypeLevelBone[i] = TypeLevelBone[i];
        }
        for (int i = 0; i < CloudData.TypeGetBone.Length; i++)
        {
            CloudData.TypeGetBone[i] = TypeGetBone[i];
        }
      
        for (int i = 0; i < CloudData.GetFirstBouseRuby.Length; i++)
        {
            CloudData.GetFirstBouseRuby[i] = GetFirstBouseRuby[i];
        }
        for (int i = 0; i < CloudData.NumFreeBouseCheck.Length; i++)
        {
            CloudData.NumFreeBouseCheck[i] = NumFreeBouseCheck[i];
        }
        for (int i = 0; i < CloudData.EnterCoolTime.Length; i++)
        {
            CloudData.EnterCoolTime[i] = EnterCoolTime[i];
        }
        CloudData.PlayTime = PlayTime;
        CloudData.PowerLevelDamage = PowerLevelDamage;
        CloudData.PowerLevelCriPersent = PowerLevelCriPersent;
        CloudData.PowerLevelCriDamage = PowerLevelCriDamage;
        CloudData.PowerLevelGetMoney = PowerLevelGetMoney;
        CloudData.PowerLevelDamageRuby = PowerLevelDamageRuby;
        CloudData.PowerLevelCriPersentRuby = PowerLevelCriPersentRuby;
        CloudData.PowerLevelCriDamageRuby = PowerLevelCriDamageRuby;
        CloudData.PowerLevelGetMoneyRuby = PowerLevelGetMoneyRuby;
        CloudData.PowerLevelAutoAttack = PowerLevelAutoAttack;
        CloudData.PowerLevelAutoAttackBouse = PowerLevelAutoAttackBouse;
        CloudData.AutoGeneratorLevel = AutoGeneratorLevel;
        CloudData.AutoCombineLevel = AutoCombineLevel;
        for (int i = 0; i < CloudData.PowerLevelCreateBone.Length; i++)
        {
            CloudData.PowerLevelCreateBone[i] = PowerLevelCreateBone[i];
        }
        for (int i = 0; i < CloudData.ArtifactLevel.Length; i++)
        {
            CloudData.ArtifactLevel[i] = ArtifactLevel[i];
        }

        CloudData.rubyYoubuy = rubyYoubuy;
        CloudData.rubyYouget = rubyYouget;
        CloudData.rubyYouUse = rubyYouUse;

        CloudData.PlayerShowID = PlayerShowID;

        // This string is the complete snapshot; a save uploads it as it stands.
        string _jsonString = JsonUtility.ToJson(CloudData);
        Debug.Log(_jsonString);

        return _jsonString;
    }
    /// <summary>
    /// Reads each key from the LitJson object by name and parses its text. A missing key or text
    /// that won't parse throws. The fields are assigned one after another, so any fields set before
    /// a failure keep their new values, no local save is written and the lobby is not opened.
    /// </summary>
    public void MappingCloudSaveToLocal(JsonData SaveDataJson)
    {
        Money = double.Parse(SaveDataJson["Money"].ToString());
        // The value is parsed as a whole number, so the stored Ruby text must have no decimal part.
        Ruby = int.Parse(SaveDataJson["Ruby"].ToString());
        AutoBoneGenerator = bool.Parse(SaveDataJson["AutoBoneGenerator"].ToString());
        AutoCombine = bool.Parse(SaveDataJson["AutoCombine"].ToString());
        AutoAttack = bool.Parse(SaveDataJson["AutoAttack"].ToString());
        BackSound = bool.Parse(SaveDataJson["BackSound"].ToString());
        EffectSound = bool.Parse(SaveDataJson["EffectSound"].ToString());
        BoneMaxLevel = int.Parse(SaveDataJson["BoneMaxLevel"].ToString());
        MaxStage = int.Parse(SaveDataJson["MaxStage"].ToString());

        // Each array loop runs to the reply array's Count. A reply array longer than the static
        // one (for example 21 BossCanEnter entries against 20) throws; a shorter one leaves the
        // remaining entries as they were.
        for (int i = 0; i < SaveDataJson["BossCanEnter"].Count; i++)
        {
            BossCanEnter[i] = bool.Parse(SaveDataJson["BossCanEnter"][i].ToString());
        }
        for (int i = 0; i < SaveDataJson["BossLock"].Count; i++)
        {
            BossLock[i] = bool.Parse(SaveDataJson["BossLock"][i].ToString());
        }

        for (int i = 0; i < SaveDataJson["BoneNum"].Count; i++)
        {
            BoneNum[i] = int.Parse(SaveDataJson["BoneNum"][i].ToString());
        }
        for (int i = 0; i < SaveDataJson["TypeLevelBone"].Count; i++)
        {
            TypeLevelBone[i] = int.Parse(SaveDataJson["TypeLevelBone"][i].ToString());
        }
        for (int i = 0; i < SaveDataJson["TypeGetBone"].Count; i++)
        {
            TypeGetBone[i] = bool.Parse(SaveDataJson["TypeGetBone"][i].ToString());
        }

        for (int i = 0; i < SaveDataJson["GetFirstBouseRuby"].Count; i++)
        {
            GetFirstBouseRuby[i] = bool.Parse(SaveDataJson["GetFirstBouseRuby"][i].ToString());
        }
        for (int i = 0; i < SaveDataJson["NumFreeBouseCheck"].Count; i++)
        {
            NumFreeBouseCheck[i] = float.Parse(SaveDataJson["NumFreeBouseCheck"][i].ToString());
        }
        for (int i = 0; i < SaveDataJson["EnterCoolTime"].Count; i++)
        {
            EnterCoolTime[i] = float.Parse(SaveDataJson["EnterCoolTime"][i].ToString());
        }
        // PlayTime, EnterCoolTime and PlayerShowID are applied here and persisted below, not
        // through SaveData.
        PlayTime = float.Parse(SaveDataJson["PlayTime"].ToString());
        PowerLevelDamage = int.Parse(SaveDataJson["PowerLevelDamage"].ToString());
        PowerLevelCriPersent = int.Parse(SaveDataJson["PowerLevelCriPersent"].ToString());
        PowerLevelCriDamage = int.Parse(SaveDataJson["PowerLevelCriDamage"].ToString());
        PowerLevelGetMoney = int.Parse(SaveDataJson["PowerLevelGetMoney"].ToString());
        PowerLevelDamageRuby = int.Parse(SaveDataJson["PowerLevelDamageRuby"].ToString());
        PowerLevelCriPersentRuby = int.Parse(SaveDataJson["PowerLevelCriPersentRuby"].ToString());
        PowerLevelCriDamageRuby = int.Parse(SaveDataJson["PowerLevelCriDamageRuby"].ToString());
        PowerLevelGetMoneyRuby = int.Parse(SaveDataJson["PowerLevelGetMoneyRuby"].ToString());
        PowerLevelAutoAttack = int.Parse(SaveDataJson["PowerLevelAutoAttack"].ToString());
        PowerLevelAutoAttackBouse = int.Parse(SaveDataJson["PowerLevelAutoAttackBouse"].ToString());
        AutoGeneratorLevel = int.Parse(SaveDataJson["AutoGeneratorLevel"].ToString());
        AutoCombineLevel = int.Parse(SaveDataJson["AutoCombineLevel"].ToString());
        for (int i = 0; i < SaveDataJson["PowerLevelCreateBone"].Count; i++)
        {
            PowerLevelCreateBone[i] = int.Parse(SaveDataJson["PowerLevelCreateBone"][i].ToString());
        }
        for (int i = 0; i < SaveDataJson["ArtifactLevel"].Count; i++)
        {
            ArtifactLevel[i] = int.Parse(SaveDataJson["ArtifactLevel"][i].ToString());
        }

        rubyYoubuy = float.Parse(SaveDataJson["rubyYoubuy"].ToString());
        rubyYouget = float.Parse(SaveDataJson["rubyYouget"].ToString());
        // rubyYouUse is read here with int.Parse, while LoadData reads the same value back with
        // float.Parse.
        rubyYouUse = int.Parse(SaveDataJson["rubyYouUse"].ToString());
        PlayerShowID = SaveDataJson["PlayerShowID"].ToString();
        // The local save is written before the scene change so the lobby reads the loaded values
        // from storage. SaveData leaves out play time, cooldowns and the ID, so they are written here.
        SaveData();
        ObscuredPrefs.SetString("PlayTime", PlayTime + "");
        for (int i = 0; i < EnterCoolTime.Length; i++)
        {
            ObscuredPrefs.SetString("EnterCoolTime" + i, EnterCoolTime[i] + "");
        }
        // SetUserID both sets the static and writes the "PlayerShowID" pref, so the name survives
        // the scene change and later LoadData calls.
        SetUserID(PlayerShowID);
        SceneManager.LoadScene("Loby");
    }

    /// <summary>
    /// Starts the save-time query and the upload together. They run at the same time, both open the
    /// wait panel, and their replies can arrive in either order.
    /// </summary>
    public void SaveButton()
    {

        SaveTimeCheck();
        StartCoroutine("SaveCo");

    }
    /// <summary>
    /// Starts the save-time query and the cloud load together; the load opens the lobby on its own
    /// if it succeeds.
    /// </summary>
    public void LoadButton()
    {

        SaveTimeCheck();
        StartCoroutine("LoadCo");

    }

    /// <summary>
    /// Entering the lobby depends on the server's ban reply (see BanCheckCo); this method does not
    /// check anything itself.
    /// </summary>
    public void StartLobyButton()
    {
        StartCoroutine("BanCheckCo");

    }

    public void CheckMyrank()
    {
        SaveTimeCheck();
        StartCoroutine("RankCo");

    }
    public void CheckAllrank()
    {
        StartCoroutine("AllRankCo");

    }

    public void SaveTimeCheck()
    {
        StartCoroutine("SaveTimeCheckerCo");

    }
    /// <summary>
    /// Starts the five-second guard. SaveTimeCheckerCo, LoadCo and RankCo stop it by name once
    /// their reply arrives; SaveCo, AllRankCo and BanCheckCo do not stop it.
    /// </summary>
    public void CheckTimeOut()
    {
        StartCoroutine("TimeOutCo");

    }
    /// <summary>
    /// Waits five one-second steps and then resets the UI no matter whether a request has finished.
    /// It closes the wait and lobby panels, stops the network coroutines through StopCo and shows a
    /// timeout message. Only a StopCoroutine("TimeOutCo") call before the fifth step prevents all
    /// this.
    /// </summary>
    IEnumerator TimeOutCo()
    {
        int timeCheck = 0;
        while (timeCheck < 5)
        {
            yield return new WaitForSeconds(1f);
            timeCheck++;
        }
        Singleton<MsgBox>.Instance.OpenWait(false);
        Singleton<MsgBox>.Instance.OpenWait(false);
        Singleton<UILoby>.Instance.SetCloud(false);
        Singleton<UILoby>.Instance.SetConfig(false);
        StopCo();
        Singleton<MsgBox>.Instance.ShowMessagePanel("시간이 초과 되었습니다. 다시 시도해 주세.");

    }


    /// <summary>
    /// Stopping by name affects only coroutines started with the string overload, which is how the
    /// button methods start these five. BanCheckCo, TimeOutCo and TimeBouseCo are not stopped here.
    /// </summary>
    public void StopCo()
    {
        StopCoroutine("SaveCo");
        StopCoroutine("SaveTimeCheckerCo");
        StopCoroutine("LoadCo");
        StopCoroutine("RankCo");
        StopCoroutine("AllRankCo");
    }



    /// <summary>
    /// Posts the device ID, the player ID, the JSON snapshot, the current bone score and the local
    /// time as form fields. Any reply that is not empty after trimming counts as a successful save.
    /// </summary>
    IEnumerator SaveCo()
    {
        Singleton<MsgBox>.Instance.OpenWait(true);
        string devId = Singleton<ManagerGoogle>.Instance.GetID();
        WWWForm form = new WWWForm();
        form.AddField("Input_user", devId + "");
        form.AddField("Input_pass", PlayerShowID +"");
        form.AddField("Input_Info", MakeJsonToSave());
        // GetBonePoint recomputes the score from the current BoneNum counts at the moment the form
        // is built.
        form.AddField("Input_point", GetBonePoint() + "");
        // DateTime.Now gives device-local time, formatted with the device's culture settings.
        form.AddField("Input_day", System.DateTime.Now.ToString() + "");

        WWW webRequest = new WWW("https://save-server.example/RDragon/BoneGame/CreateAccount.php", form);
        // Yielding the WWW object suspends the coroutine until the request completes or fails;
        // after a failure, text is empty and the check below handles it.
        yield return webRequest;



        // An empty reply is a failed upload: GetProblem reports it and no success is shown.
        Debug.Log(webRequest.text);
        if (webRequest.text.Trim() == string.Empty)
        {
            GetProblem(string.Empty);
            yield break;
        }
        Singleton<MsgBox>.Instance.OpenWait(false);
        Singleton<UILoby>.Instance.SetCloud(false);
        Singleton<UILoby>.Instance.SetConfig(false);
        Singleton<MsgBox>.Instance.ShowMessagePanel("저장이 완료되었습니다");
    }

    /// <summary>
    /// The trimmed reply goes to GetProblem, which opens the error UI if it is empty. It is then
    /// passed on to CloudRDragon.SetSaveTime whether or not it was empty.
    /// </summary>
    IEnumerator SaveTimeCheckerCo()
    {
        Singleton<MsgBox>.Instance.OpenWait(true);
        string devId = Singleton<ManagerGoogle>.Instance.GetID();
        WWWForm form = new WWWForm();
        form.AddField("Input_user", devId + "");
        WWW webRequest = new WWW("https://save-server.example/RDragon/BoneGame/TimeChecker.php", form);
        yield return webRequest;
        StopCoroutine("TimeOutCo");
        string saveDataString = webRequest.text.Trim();

        GetProblem(saveDataString);
        Singleton<CloudRDragon>.Instance.SetSaveTime(saveDataString);

        Debug.Log(saveDataString);
        Singleton<MsgBox>.Instance.OpenWait(false);
    }
    IEnumerator LoadCo()
    {
        Singleton<MsgBox>.Instance.OpenWait(true);
        string devId = Singleton<ManagerGoogle>.Instance.GetID();
        WWWForm form = new WWWForm();
        form.AddField("Input_user", devId + "");
        WWW webRequest = new WWW("https://save-server.example/RDragon/BoneGame/Login.php", form);
        yield return webRequest;
        StopCoroutine("TimeOutCo");
        string saveDataString = webRequest.text;
        Debug.Log(saveDataString);
        // The reply must be a JSON object holding every key that MappingCloudSaveToLocal reads;
        // anything else (an empty or failed reply too) is reported by GetProblem.
        try
        {
            JsonData Data = JsonMapper.ToObject(saveDataString);
            MappingCloudSaveToLocal(Data);
        }
        catch (System.Exception)
        {
            GetProblem(string.Empty);
        }
        Singleton<MsgBox>.Instance.OpenWait(false);
    }
    /// <summary>
    /// Works like SaveTimeCheckerCo: an empty trimmed reply opens the error UI, and the text is
    /// still handed to CloudRDragon.SetMyRank.
    /// </summary>
    IEnumerator RankCo()
    {
        Singleton<MsgBox>.Instance.OpenWait(true);
        string devId = Singleton<ManagerGoogle>.Instance.GetID();
        WWWForm form = new WWWForm();
        form.AddField("Input_user", devId + "");
        WWW webRequest = new WWW("https://save-server.example/RDragon/BoneGame/myrank.php", form);
        yield return webRequest;
        StopCoroutine("TimeOutCo");
        string saveDataString = webRequest.text.Trim();
        GetProblem(saveDataString);
        Singleton<CloudRDragon>.Instance.SetMyRank(saveDataString);

        Debug.Log(saveDataString);
        Singleton<MsgBox>.Instance.OpenWait(false);
    }
    /// <summary>
    /// The form is sent without any fields, and the whole reply goes to
    /// CloudRDragon.MappingCloudSaveToLocalRank.
    /// </summary>
    IEnumerator AllRankCo()
    {
        Singleton<MsgBox>.Instance.OpenWait(true);
        string devId = Singleton<ManagerGoogle>.Instance.GetID();
        WWWForm form = new WWWForm();
        WWW webRequest = new WWW("https://save-server.example/RDragon/BoneGame/rank.php", form);
        yield return webRequest;
        string saveDataString = webRequest.text;
        Debug.Log(saveDataString);
        // A reply that is not a JSON list (an empty or failed one too) is reported by GetProblem.
        try
        {
            JsonData Data = JsonMapper.ToObject(saveDataString);
            Singleton<CloudRDragon>.Instance.MappingCloudSaveToLocalRank(Data);
        }
        catch (System.Exception)
        {
            GetProblem(string.Empty);
        }
        Singleton<MsgBox>.Instance.OpenWait(false);
    }
    /// <summary>
    /// Opens no wait panel and has no timeout. The reply must be integer text: zero or less opens
    /// the lobby, and a positive number only logs a message. Text that int.Parse rejects, an empty
    /// reply included, throws here, so the coroutine ends without changing the scene or showing
    /// anything.
    /// </summary>
    IEnumerator BanCheckCo()
    {
        string devId = Singleton<ManagerGoogle>.Instance.GetID();
        WWWForm form = new WWWForm();
        form.AddField("Input_user", devId + "");
        WWW webRequest = new WWW("https://save-server.example/RDragon/BoneGame/Ban.php", form);
        yield return webRequest;

        string saveDataString = webRequest.text;
        Debug.Log(devId);
        Debug.Log(saveDataString);
        int ban = int.Parse(saveDataString);
        if (ban <= 0)
        {
            SceneManager.LoadScene("Loby");
        }
        else
        {
            Debug.Log("운영자에게 문의해주세요 ");
        }
    }

    /// <summary>
    /// Reacts only to a string that is exactly empty; any other text, whatever it says, is ignored.
    /// The reply-handling callers trim the text first, so a reply of only whitespace also counts as
    /// empty.
    /// </summary>
    public void GetProblem(string _info)
    {
        if (_info == string.Empty)
        {
            Singleton<MsgBox>.Instance.OpenWait(false);
            Singleton<UILoby>.Instance.CloseEveryThing();
            Singleton<MsgBox>.Instance.ShowMessagePanel("제작자의 서버가 문제가 있는듯합니다 나중에 다시 시도해주세요 ");
            return;
        }
    }


    void Awake()
    {

    }

    // Use this for initialization
    void Start()
    {

    }

    /// <summary>
    /// Counts the unclaimed entries among the first 12 flags and sets the result to true when at
    /// least one is unclaimed. For example, 11 claimed and 1 unclaimed gives _num = 1, so the
    /// result is true; all 12 claimed gives 0, so false.
    /// </summary>
    public void FreeBouseCheckFirst()
    {
        int _num = 0;
        for (int i = 0; i < 12; i++)
        {
            if (!GetFirstBouseRuby[i])
            {
                _num++;
            }

        }

        if (_num >= 1)
        {
        
            FreeBouseFirstToGet = true;
        }
        else
        {
            FreeBouseFirstToGet = false;
        }
    }
    /// <summary>
    /// Each event kind has three counters with rising thresholds: summon (indices 0 to 2), combine
    /// (3 to 5) and monster death (6 to 8) at 50, 200 and 800, and time (9 to 11) at 600, 2400 and
    /// 9600. Reaching any single threshold sets the flag. For example, the 50th SummonBouse call
    /// makes NumFreeBouseCheck[0] 50, so the flag becomes true. No counter is reset here.
    /// </summary>
    public void FreeBouseCheck()
    {
        if (NumFreeBouseCheck[0] >= 50|| NumFreeBouseCheck[1] >= 200|| NumFreeBouseCheck[2] >= 800
            || NumFreeBouseCheck[3] >= 50 || NumFreeBouseCheck[4] >= 200 || NumFreeBouseCheck[5] >= 800
            || NumFreeBouseCheck[6] >= 50 || NumFreeBouseCheck[7] >= 200 || NumFreeBouseCheck[8] >= 800
            || NumFreeBouseCheck[9] >= 600 || NumFreeBouseCheck[10] >= 2400 || NumFreeBouseCheck[11] >= 9600
            )
        {            
            FreeBouseTimeToGet = true;          
        }
        else
        {            
            FreeBouseTimeToGet = false;
        }
    }
    /// <summary>
    /// Each event method below raises its three counters together and then re-evaluates the flag at
    /// once.
    /// </summary>
    public void SummonBouse()
    {
        NumFreeBouseCheck[0]++;
        NumFreeBouseCheck[1]++;
        NumFreeBouseCheck[2]++;
        FreeBouseCheck();
    }
    public void CombieBouse()
    {
        NumFreeBouseCheck[3]++;
        NumFreeBouseCheck[4]++;
        NumFreeBouseCheck[5]++;
        FreeBouseCheck();
    }
    public void MonDieBouse()
    {
        NumFreeBouseCheck[6]++;
        NumFreeBouseCheck[7]++;
        NumFreeBouseCheck[8]++;
        FreeBouseCheck();
    }
    /// <summary>
    /// Also the only place in this class where PlayTime grows.
    /// </summary>
    public void TimeBouse()
    {
        NumFreeBouseCheck[9]++;
        NumFreeBouseCheck[10]++;
        NumFreeBouseCheck[11]++;
        PlayTime++;
        FreeBouseCheck();
    }

    /// <summary>
    /// Endless loop with one tick about every second (WaitForSeconds runs on scaled game time).
    /// Each tick advances the time counters, saves all 30 free-bonus counters and PlayTime, counts
    /// the cooldowns down and saves them. Nothing in this class stops it.
    /// </summary>
    IEnumerator TimeBouseCo()
    {
        while (true)
        {
            yield return new WaitForSeconds(1f);

            TimeBouse();
            for (int i = 0; i < NumFreeBouseCheck.Length; i++)
            {
                ObscuredPrefs.SetString("NumFreeBouseCheck" + i, NumFreeBouseCheck[i] + "");
            }

            ObscuredPrefs.SetString("PlayTime", PlayTime + "");

            for (int i = 0; i < EnterCoolTime.Length; i++)
            {
                EnterCoolTime[i]--;
                // Clamping keeps cooldowns at zero or above: a value of 0.5 becomes -0.5 after the
                // decrement and is then set to 0.
                if (EnterCoolTime[i] < 0)
                {
                    EnterCoolTime[i] = 0;
                }
            }
            for (int i = 0; i < EnterCoolTime.Length; i++)
            {
                ObscuredPrefs.SetString("EnterCoolTime" + i, EnterCoolTime[i] + "");
            }
        }
    }


    /// <summary>
    /// Every call starts a further independent loop, and LoadData calls this method. Each extra
    /// LoadData call therefore adds another loop, and the counters then advance more than once per
    /// tick.
    /// </summary>
    public void StartTimeBouse()
    {
        StartCoroutine(TimeBouseCo());

    }

    /// <summary>
    /// Changes memory only; the zeros reach prefs only when SaveData runs.
    /// </summary>
    public void ResetNumData()
    {
        for (int i = 0; i < BoneNum.Length; i++)
        {
            BoneNum[i] = 0;
        }
    }



    public void SetUserID(string _name)
    {
        PlayerShowID = _name;
        ObscuredPrefs.SetString("PlayerShowID", PlayerShowID + "");
    }


    /// <summary>
    /// The local save used by MappingCloudSaveToLocal; it writes the same key set as SaveForDealy.
    /// </summary>
    public void SaveData()
    {
        SaveForDealy();
    }






    /// <summary>
    /// Writes each field as text (value + "") under its field name, with the index added for
    /// arrays, for example "BoneNum0" to "BoneNum34". LoadData reads the same keys. PlayTime,
    /// EnterCoolTime, PlayerShowID and the sound flags are not written here; they have their own
    /// writers.
    /// </summary>
    public void SaveForDealy()
    {

        for (int i = 0; i < BoneNum.Length; i++)
        {
            ObscuredPrefs.SetString("BoneNum" + i, BoneNum[i]+"");
        }


        ObscuredPrefs.SetString("Money", Money + "");

        ObscuredPrefs.SetString("Ruby", Ruby + "");
        ObscuredPrefs.SetString("BoneMaxLevel", BoneMaxLevel + "");

        for (int i = 0; i < TypeLevelBone.Length; i++)
        {
            ObscuredPrefs.SetString("TypeLevelBone" + i, TypeLevelBone[i] + "");
        }
        for (int i = 0; i < TypeGetBone.Length; i++)
        {
            ObscuredPrefs.SetString("TypeGetBone" + i, TypeGetBone[i] + "");
        }

        for (int i = 0; i < GetFirstBouseRuby.Length; i++)
        {
            ObscuredPrefs.SetString("GetFirstBouseRuby" + i, GetFirstBouseRuby[i] + "");
        }
        for (int i = 0; i < NumFreeBouseCheck.Length; i++)
        {
            ObscuredPrefs.SetString("NumFreeBouseCheck" + i, NumFreeBouseCheck[i] + "");
        }


        for (int i = 0; i < PowerLevelCreateBone.Length; i++)
        {
            ObscuredPrefs.SetString("PowerLevelCreateBone" + i, PowerLevelCreateBone[i] + "");
            PlayerPrefs.SetString("PowerLevelCreateBone" + i, PowerLevelCreateBone[i] + "");
        }
        for (int i = 0; i < ArtifactLevel.Length; i++)
        {
            ObscuredPrefs.SetString("ArtifactLevel" + i, ArtifactLevel[i] + "");
        }
        for (int i = 0; i < BossCanEnter.Length; i++)
        {
            ObscuredPrefs.SetString("BossCanEnter" + i, BossCanEnter[i] + "");
        }
        for (int i = 0; i < BossLock.Length; i++)
        {
            ObscuredPrefs.SetString("BossLock" + i, BossLock[i] + "");
        }


        ObscuredPrefs.SetString("PowerLevelDamage", PowerLevelDamage + "");
        ObscuredPrefs.SetString("PowerLevelDamageRuby", PowerLevelDamageRuby + "");
        ObscuredPrefs.SetString("PowerLevelCriPersent", PowerLevelCriPersent + "");
        ObscuredPrefs.SetString("PowerLevelCriPersentRuby", PowerLevelCriPersentRuby + "");
        ObscuredPrefs.SetString("PowerLevelCriDamage", PowerLevelCriDamage + "");
        ObscuredPrefs.SetString("PowerLevelCriDamageRuby", PowerLevelCriDamageRuby + "");
        ObscuredPrefs.SetString("PowerLevelGetMoney", PowerLevelGetMoney + "");
        ObscuredPrefs.SetString("PowerLevelGetMoneyRuby", PowerLevelGetMoneyRuby + "");


        ObscuredPrefs.SetString("rubyYoubuy", rubyYoubuy + "");
        ObscuredPrefs.SetString("rubyYouget", rubyYouget + "");
        ObscuredPrefs.SetString("rubyYouUse", rubyYouUse + "");


        for (int i = 0; i < storyOpen.Length; i++)
        {
            ObscuredPrefs.SetString("storyOpen" + i, storyOpen[i] + "");
        }
        ObscuredPrefs.SetString("PowerLevelAutoAttackBouse", PowerLevelAutoAttackBouse + "");
        ObscuredPrefs.SetString("PowerLevelAutoAttack", PowerLevelAutoAttack + "");
        ObscuredPrefs.SetString("AutoAttack", AutoAttack + "");


        ObscuredPrefs.SetString("MaxStage", MaxStage + "");
        ObscuredPrefs.SetString("AutoBoneGenerator", AutoBoneGenerator + "");
        ObscuredPrefs.SetString("AutoCombine", AutoCombine + "");
        ObscuredPrefs.SetString("AutoGeneratorLevel", AutoGeneratorLevel + "");
        ObscuredPrefs.SetString("AutoCombineLevel", AutoCombineLevel + "");
    }


    /// <summary>
    /// Stores 1 under every BoneNum key, whatever the counts in memory are. It also stores the
    /// current money, ruby and bone-type values, then opens the lobby. The in-memory BoneNum counts
    /// stay unchanged until LoadData reads the stored ones back.
    /// </summary>
    public void EditData()
    {
        for (int i = 0; i < BoneNum.Length; i++)
        {
            ObscuredPrefs.SetString("BoneNum" + i, 1 + "");
        }

        ObscuredPrefs.SetString("Money", Money + "");

        ObscuredPrefs.SetString("Ruby", Ruby + "");


        for (int i = 0; i < TypeLevelBone.Length; i++)
        {
            ObscuredPrefs.SetString("TypeLevelBone" + i, TypeLevelBone[i] + "");
        }
        for (int i = 0; i < TypeGetBone.Length; i++)
        {
            ObscuredPrefs.SetString("TypeGetBone" + i, TypeGetBone[i] + "");
        }



        SceneManager.LoadScene("Loby");
    }






    /// <summary>
    /// Rebuilds every locally saved field from prefs. A missing key uses the default in the call,
    /// so on a first run the numbers are 0, the flags are false, AutoAttack is true and the player
    /// ID is the default text. Stored text that cannot be parsed throws and stops the load at that
    /// field. This method also starts the per-second loop, so it should run only once.
    /// </summary>
    public void LoadData()
    {
        for (int i = 0; i < BoneNum.Length; i++)
        {
            BoneNum[i] = int.Parse(ObscuredPrefs.GetString("BoneNum" + i, 0 + ""));
        }
        // Money is read back as the double it is saved as, so large sums keep every digit.
        Money = double.Parse(ObscuredPrefs.GetString("Money", 0 + ""));
        Ruby = int.Parse(ObscuredPrefs.GetString("Ruby", 0 + ""));
        BoneMaxLevel = int.Parse(ObscuredPrefs.GetString("BoneMaxLevel", 0 + ""));
        for (int i = 0; i < TypeLevelBone.Length; i++)
        {
            TypeLevelBone[i] = int.Parse(ObscuredPrefs.GetString("TypeLevelBone" + i, 0 + ""));
        }
        for (int i = 0; i < TypeGetBone.Length; i++)
        {
            TypeGetBone[i] = bool.Parse(ObscuredPrefs.GetString("TypeGetBone" + i, false + ""));
        }

        for (int i = 0; i < GetFirstBouseRuby.Length; i++)
        {
            GetFirstBouseRuby[i] = bool.Parse(ObscuredPrefs.GetString("GetFirstBouseRuby" + i, false + ""));
        }
        for (int i = 0; i < NumFreeBouseCheck.Length; i++)
        {
            NumFreeBouseCheck[i] = int.Parse(ObscuredPrefs.GetString("NumFreeBouseCheck" + i, 0 + ""));
        }
        for (int i = 0; i < PowerLevelCreateBone.Length; i++)
        {
            PowerLevelCreateBone[i] = int.Parse(ObscuredPrefs.GetString("PowerLevelCreateBone" + i, 0 + ""));
        }
        for (int i = 0; i < ArtifactLevel.Length; i++)
        {
            ArtifactLevel[i] = int.Parse(ObscuredPrefs.GetString("ArtifactLevel" + i, 0 + ""));
        }
        for (int i = 0; i < EnterCoolTime.Length; i++)
        {
            EnterCoolTime[i] = float.Parse(ObscuredPrefs.GetString("EnterCoolTime" + i, 0 + ""));
        }
        for (int i = 0; i < BossCanEnter.Length; i++)
        {
            BossCanEnter[i] = bool.Parse(ObscuredPrefs.GetString("BossCanEnter" + i, false + ""));
        }
        for (int i = 0; i < BossLock.Length; i++)
        {
            BossLock[i] = bool.Parse(ObscuredPrefs.GetString("BossLock" + i, false + ""));
        }
        for (int i = 0; i < storyOpen.Length; i++)
        {
            storyOpen[i] = bool.Parse(ObscuredPrefs.GetString("storyOpen" + i, false + ""));
        }
        PowerLevelDamage = int.Parse(ObscuredPrefs.GetString("PowerLevelDamage", 0 + ""));
        PowerLevelDamageRuby = int.Parse(ObscuredPrefs.GetString("PowerLevelDamageRuby", 0 + ""));
        PowerLevelCriPersent = int.Parse(ObscuredPrefs.GetString("PowerLevelCriPersent", 0 + ""));
        PowerLevelCriPersentRuby = int.Parse(ObscuredPrefs.GetString("PowerLevelCriPersentRuby", 0 + ""));
        PowerLevelCriDamage = int.Parse(ObscuredPrefs.GetString("PowerLevelCriDamage", 0 + ""));
        PowerLevelCriDamageRuby = int.Parse(ObscuredPrefs.GetString("PowerLevelCriDamageRuby", 0 + ""));
        PowerLevelGetMoney = int.Parse(ObscuredPrefs.GetString("PowerLevelGetMoney", 0 + ""));
        PowerLevelGetMoneyRuby = int.Parse(ObscuredPrefs.GetString("PowerLevelGetMoneyRuby", 0 + ""));


        rubyYoubuy = float.Parse(ObscuredPrefs.GetString("rubyYoubuy", 0 + ""));
        rubyYouget = float.Parse(ObscuredPrefs.GetString("rubyYouget", 0 + ""));
        rubyYouUse = float.Parse(ObscuredPrefs.GetString("rubyYouUse", 0 + ""));

        PowerLevelAutoAttackBouse = int.Parse(ObscuredPrefs.GetString("PowerLevelAutoAttackBouse", 0 + ""));
        PowerLevelAutoAttack = int.Parse(ObscuredPrefs.GetString("PowerLevelAutoAttack", 0 + ""));
        AutoAttack = bool.Parse(ObscuredPrefs.GetString("AutoAttack", true + ""));

        PlayTime = float.Parse(ObscuredPrefs.GetString("PlayTime", 0 + ""));

        MaxStage = int.Parse(ObscuredPrefs.GetString("MaxStage", 0 + ""));
        AutoBoneGenerator = bool.Parse(ObscuredPrefs.GetString("AutoBoneGenerator", false + ""));
        AutoCombine = bool.Parse(ObscuredPrefs.GetString("AutoCombine", false + ""));
        AutoGeneratorLevel = int.Parse(ObscuredPrefs.GetString("AutoGeneratorLevel", 0 + ""));
        AutoCombineLevel = int.Parse(ObscuredPrefs.GetString("AutoCombineLevel", 0 + ""));

        // The loop starts before PlayerShowID is read; the ID does not affect the loop.
        StartTimeBouse();
        PlayerShowID = ObscuredPrefs.GetString("PlayerShowID", "이름없음");
    }
    /// <summary>
    /// Kept apart from SaveData, so changing a sound toggle writes only these two keys.
    /// </summary>
    public void SoundSave()
    {
        ObscuredPrefs.SetString("EffectSound", EffectSound + "");
        ObscuredPrefs.SetString("BackSound", BackSound + "");
    }

    /// <summary>
    /// A missing key turns both sounds on.
    /// </summary>
    public void SoundLoad()
    {
        EffectSound = bool.Parse(ObscuredPrefs.GetString("EffectSound", true + ""));
        BackSound = bool.Parse(ObscuredPrefs.GetString("BackSound", true + ""));
    }


    /// <summary>
    /// Sums, over all 35 bone types, the type's point value from CalculatorSCD multiplied by the
    /// count held. For example, if type 0 is worth 1 with 3 held and type 1 is worth 2 with 4 held,
    /// and every other count is 0, the score is 3 + 8 = 11.
    /// </summary>
    public float GetBonePoint()
    {
        BonePoint = 0;
        for (int i = 0; i < BoneNum.Length; i++)
        {
            BonePoint += Singleton<CalculatorSCD>.Instance.GetPoint( i) * BoneNum[i];
        }

        return BonePoint;
    }
}
