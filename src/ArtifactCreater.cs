/*
 * Lists and sells artifacts. Each time the panel is enabled, ResetButton destroys the existing
 * buttons under _content and creates one for every artifact whose saved level is above zero.
 * BuyArtifact spends a fixed ruby price, raises slot 0 and one randomly picked artifact that is
 * still below its level cap, shows the drawn sprite, rebuilds the list and saves. ArtifactObj
 * index i is read together with ManagerSaveLoad.ArtifactLevel[i], so the two arrays must line up.
 */
using System.Collections.Generic;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine.UI;

public class ArtifactCreater : MonoBehaviour
{
    public GameObject ArtifactObjButton;
    public Transform _content;
    [SerializeField]
    private ArtifactInfoObj[] ArtifactObj;
    [SerializeField]
    private GameObject EffectPanel;
    /// <summary>
    /// Ruby cost of one draw; the same amount is also added to rubyYouUse.
    /// </summary>
    private const int Price = 200;
    /// <summary>
    /// Scratch list reused by GetArtiNum and cleared at the start of each call.
    /// </summary>
    private List<ArtifactInfoObj> artiNumcheck = new List<ArtifactInfoObj>();
    [SerializeField]
    private Image ArtiResultImage;
    private void OnEnable()
    {
        ResetButton();
    }
    public void MakeArtiButton(GameObject artiPrefab,ArtifactInfoObj _artInfo)
    {
        GameObject art = Instantiate(artiPrefab);
        art.transform.SetParent(_content);
        art.GetComponent<ArtifactButton>().SetArtInfo(_artInfo);
    }
    public void ResetButton()
    {
        ArtifactButton[] children = _content.GetComponentsInChildren<ArtifactButton>();
        foreach (ArtifactButton child in children)
        {
            child.ArtifactButtonDes();
        }
        // Assumes ArtifactLevel holds at least ArtifactObj.Length entries.
        for (int i = 0; i < ArtifactObj.Length; i++)
        {
            if (ManagerSaveLoad.ArtifactLevel[i] > 0)
            {
                Debug.Log(i +  "아태팩트 소환   ");
                MakeArtiButton(ArtifactObjButton, ArtifactObj[i]);
            }
        }
    }
    public void BuyArtifact()
    {
        if (ManagerSaveLoad.Ruby >= Price)
        {
            SetEffectPanel(true);
            ManagerSaveLoad.Ruby -= Price;
            ManagerSaveLoad.rubyYouUse += Price;
            int artiNum = GetArtiNum();
            // Slot 0 rises on every purchase; when GetArtiNum returns 0 (no artifact left below
            // its cap), the next line raises slot 0 again, so it gains two.
            ManagerSaveLoad.ArtifactLevel[0]++;
            ManagerSaveLoad.ArtifactLevel[artiNum]++;
            ArtiResultImage.sprite = ArtifactObj[artiNum].Image;
            Singleton<UIShow>.Instance.AllUIReset(true);
            ResetButton();
            Singleton<ManagerSaveLoad>.Instance.SaveData();
        }
        else
        {
            Singleton<MsgBox>.Instance.MsgShow("보석이 부족합니다.");
        }
    }


    public void SetEffectPanel(bool _value)
    {
        EffectPanel.SetActive(_value);
    }

    /// <summary>
    /// Collects the indices from 1 upward whose level is below maxLevel and picks one at random,
    /// returning that asset's artiNum rather than the array index, or 0 when none qualify. Example:
    /// levels 3 and 5 against a cap of 5 for indices 1 and 2 leave only index 1 as a candidate.
    /// </summary>
    public int GetArtiNum()
    {
        artiNumcheck.Clear();
        for(int i = 1; i < ArtifactObj.Length; i++)
        {
            if(ManagerSaveLoad.ArtifactLevel[i] >= ArtifactObj[i].maxLevel)
            {
                continue;
            }
            else
            {
                artiNumcheck.Add(ArtifactObj[i]);
            }            
        }
        if (artiNumcheck.Count >= 1) 
        {
            // The integer overload of Random.Range excludes the upper bound, so the result is from
            // 0 to Count-1.
            int artiNum = Random.Range(0, artiNumcheck.Count);
            artiNum = artiNumcheck[artiNum].artiNum;
            return artiNum;
        }
        else
        {
            return 0;
        }
        
    }

}
