/*
 * Counts the bone objects under this object by level, writes those counts into
 * ManagerSaveLoad.BoneNum, and shows the total against the creation cap. FindBone lists bones of
 * one level for the merge code, and CountBoneNum can schedule a save.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BoneCountLoby : Singleton<BoneCountLoby>
{
    public static int BoneCount;
    List<BoneLoby> BoneList = new List<BoneLoby>();
    public Text AllItemNumText;

    /// <summary>
    /// Clears and refills one shared list on every call, so a list returned earlier changes with
    /// the next call.
    /// </summary>
    public List<BoneLoby> FindBone(int _findLevel)
    {
        BoneList.Clear();
        BoneLoby[] boneCount = GetComponentsInChildren<BoneLoby>();

        for (int x = 0; x < boneCount.Length; x++)
        {
            if (boneCount[x].GetBoneLevel() == _findLevel)
            {
                BoneList.Add(boneCount[x]);
            }
        }

        return BoneList;
    }


    /// <summary>
    /// Example: children at levels 0, 0 and 2 give counts [2, 0, 1, ...], and every level with no
    /// bones is written back as zero.
    /// </summary>
    public void CountBoneNum(bool save = true)
    {
        BoneLoby[] boneCount = GetComponentsInChildren<BoneLoby>();
        BoneCount = boneCount.Length;

        // One slot per saved count; a child bone of level BoneNum.Length or more would throw here.
        int[] boneint = new int[ManagerSaveLoad.BoneNum.Length];
        for (int i = 0; i < boneCount.Length; i++)
        {

            boneint[boneCount[i].GetBoneLevel()] += 1;

        }

        for (int i = 0; i < boneint.Length; i++)
        {

            ManagerSaveLoad.BoneNum[i] = boneint[i];
        }

        if (AllItemNumText != null)
        {
            AllItemNumText.text = BoneCount + "/" + Singleton<CalculatorSCD>.Instance.GetBoneCreateMaxNum(ManagerSaveLoad.PowerLevelCreateBone[0]);
        }

        // The save runs 1 s later through Invoke, which calls methods by name.
        if (save) Invoke("Save", 1f);

    }

    public void Save()
    {
        Singleton<ManagerSaveLoad>.Instance.SaveData();
    }
    /// <summary>
    /// Delays the recount by 0.1 s because Destroy takes effect only at the end of the frame, so a
    /// bone removed just now would still be counted.
    /// </summary>
    public void CountBoneDealy()
    {
        Invoke("CountBoneNumSave", 0.1f);
    }

    // Invoke calls only a method without parameters.
    void CountBoneNumSave()
    {
        CountBoneNum();
    }
}
