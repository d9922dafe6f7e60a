/*
 * Sets up the lobby: it fixes the resolution, loads the save and rebuilds every saved bone, then
 * applies the saved auto toggles, the free bonus marker and the first story popup.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using EasyMobile;

namespace EasyMobile
{
    public class GameManagerLoby : MonoBehaviour
    {
        private void Awake()
        {
            Screen.SetResolution(720, 1280, true);
        }
        void Start()
        {
            LobyStart();
            // Set before the auto buttons apply their flags, because their loops run only while
            // the place is the lobby.
            ManagerSaveLoad.nowPlace = NowPlace.Loby;
            Singleton<AutoGeneratorButton>.Instance.SetAutoGenerator();
            Singleton<AutuCombineButton>.Instance.SetAutoCombine();
            Singleton<FreeBouseFirstCheck>.Instance.BouseCheck();
            Singleton<MsgBox>.Instance.OpenStory(1); 
        }
        public void LobyStart()
        {
            Singleton<ManagerSaveLoad>.Instance.LoadData();

            
            // num is a running slot index across all levels. Example: counts {2, 1} place level 0
            // bones in slots 0 and 1 and a level 1 bone in slot 2.
            int num = 0;
            for (int i = 0; i < ManagerSaveLoad.BoneNum.Length; i++)
            {
                for (int j = 0; j < ManagerSaveLoad.BoneNum[i]; j++)
                {
                    Singleton<SummonBoneLoby>.Instance.SummonFix(Singleton<ListBoneLoby>.Instance.BonePrefab, Singleton<SummonBoneLoby>.Instance.SetFirstPositionSummon(num), Singleton<ListBoneLoby>.Instance.ListBoneStat[i]);
                    num++;
                }
            }

            Singleton<UIShow>.Instance.AllUIReset(false);
        }
    }
}
