using LitJson;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 클라우드 저장 시간과 랭킹을 보여주는 class
/// </summary>
public class CloudRDragon : Singleton<CloudRDragon>
{
    [SerializeField] private Text SaveTimeText;
    [SerializeField] private Text MyRankText;
    [SerializeField] private Text RankListText;

    public void SetSaveTime(string _time)
    {
        SaveTimeText.text = "마지막 저장 : " + _time;
    }

    public void SetMyRank(string _rank)
    {
        MyRankText.text = "내 순위 : " + _rank;
    }

    /// <summary>
    /// rank's reply is a list of { name, point }, highest first.
    /// </summary>
    public void MappingCloudSaveToLocalRank(JsonData _rankData)
    {
        string list = string.Empty;
        for (int i = 0; i < _rankData.Count; i++)
        {
            list += (i + 1) + ". " + _rankData[i]["name"] + " : " + _rankData[i]["point"] + "\n";
        }
        RankListText.text = list;
    }
}
