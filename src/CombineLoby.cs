/*
 * Merges two bones into one bone of the next level.
 */
using UnityEngine;
using UnityEngine.UI;

public class CombineLoby : Singleton<CombineLoby>
{
    /// <summary>
    /// The new level is taken from obj; the bonelevel argument is not read. Example: two level 3
    /// bones give a level 4 bone at tr, and if BoneMaxLevel was 3 it becomes 4 and the popup shows
    /// the level 4 sprite. obj is still read after Destroy because destruction waits until the end
    /// of the frame.
    /// </summary>
    public void CombineGameobj(GameObject obj, GameObject obj2, Vector3 tr, int bonelevel)
    {
        if (Singleton<ListBoneLoby>.Instance.ListBoneStat.Length == obj.GetComponent<BoneLoby>().GetBoneLevel() + 1)
        {
            Debug.Log("max level");
            return;
        }

        if(ManagerSaveLoad.BoneMaxLevel < obj.GetComponent<BoneLoby>().GetBoneLevel() + 1)
        {
            ManagerSaveLoad.BoneMaxLevel = obj.GetComponent<BoneLoby>().GetBoneLevel() + 1;
            string msg;
            // Reaching level 5 shows a different message from other new levels.
            if (ManagerSaveLoad.BoneMaxLevel == 5)
            {
                msg = "새로운 강화법을 찾으셨습니다. 생산 탭을 눌러 확인해 주세여";
            }
            else
            {
                msg = "새 뼈를 획득하셨습니다 ";
            }
            Singleton<MsgBox>.Instance.OpenNewBone(Singleton<ListBoneLoby>.Instance.ListBoneStat[ManagerSaveLoad.BoneMaxLevel].BoneSprite, msg);
            Debug.Log("새삥 ");
        }

        Singleton<ManagerSaveLoad>.Instance.CombieBouse();
        Singleton<ManagerEffectSound>.Instance.PlayMakeBoneSound();
        GameObject go = Instantiate(Singleton<ListBoneLoby>.Instance.SummonEffect, tr, Quaternion.identity);
        // The effect is parented to the summoner and removed after 2 s.
        go.transform.SetParent(Singleton<SummonBoneLoby>.Instance.transform);
        Destroy(go, 2f);
        Destroy(obj);
        Destroy(obj2);

        Singleton<SummonBoneLoby>.Instance.SummonFix(Singleton<ListBoneLoby>.Instance.BonePrefab, tr , Singleton<ListBoneLoby>.Instance.ListBoneStat[obj.GetComponent<BoneLoby>().GetBoneLevel() + 1]);

        GetTypeBone();

        Singleton<BoneCountLoby>.Instance.CountBoneNum();
    }

    /// <summary>
    /// Marks every level below BoneMaxLevel as obtained, so earlier levels count as owned after a
    /// merge skips past them.
    /// </summary>
    public void GetTypeBone()
    {
        for (int i = 0; i < ManagerSaveLoad.BoneMaxLevel; i++)
        {
            if (ManagerSaveLoad.TypeGetBone[i] == false)
            {
                ManagerSaveLoad.TypeGetBone[i] = true;
            }
        }
    }
  
}
