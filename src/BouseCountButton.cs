/*
 * Repeatable reward row driven by a progress counter. SetBouse shows
 * ManagerSaveLoad.NumFreeBouseCheck[bouseNum] against maxCount. If the asset sets AutoChangeText,
 * it also starts a coroutine that refreshes the count text every second. GetRuby pays out when the
 * counter reaches maxCount: it subtracts maxCount, adds the ruby to both the balance and the
 * rubyYouget tally, redraws through SetBouse and saves.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine.UI;



public class BouseCountButton : MonoBehaviour
{
    /// <summary>
    /// Kept so GetRuby can call SetBouse again with the same asset after a claim.
    /// </summary>
    CountBouseNum bouseObj;

    int bouseNum;
    string title;
    string des;
    int getRuby;

    int maxCount;


    [SerializeField]
    Transform RubyStartTr;

    [SerializeField]
    Image titleImage;
    [SerializeField]
    Text titleText;
    [SerializeField]
    Text desText;
    [SerializeField]
    Text countText;
    [SerializeField]
    Image countImage;

    [SerializeField]
    Text rubyText;

    [SerializeField]
    Image tochangeImage;


    public void SetBouse(CountBouseNum bouse)
    {
        bouseObj = bouse;

        bouseNum = bouse.bouseNum;
        titleImage.sprite = bouse.bouseImage;
        title = bouse.title;
        des = bouse.des;
        getRuby = bouse.getRuby;

        maxCount = bouse.maxCount;

        titleText.text = title + string.Empty;
        desText.text = des + string.Empty;
        rubyText.text = getRuby + string.Empty;

        // Shown as counter/maximum, for example 7/5 when progress has passed the target.
        countText.text = ManagerSaveLoad.NumFreeBouseCheck[bouseNum] + "/" + maxCount;

        countImage.fillAmount = (ManagerSaveLoad.NumFreeBouseCheck[bouseNum] / maxCount);


        if(bouse.AutoChangeText)
        {

            // Each SetBouse call with AutoChangeText starts another loop, including the call made
            // inside GetRuby; Unity stops the loops when this object is destroyed.
            StartCoroutine(TimeBouseCo());


        }
        

    }

    /// <summary>
    /// Refreshes only the count text, not the fill image, once per second.
    /// </summary>
    IEnumerator TimeBouseCo()
    {
        while (true)
        {
            yield return new WaitForSeconds(1f);

            countText.text = ManagerSaveLoad.NumFreeBouseCheck[bouseNum] + "/" + maxCount;

        }
       
    }
   
    


    public void GetRuby()
    {

        if (ManagerSaveLoad.NumFreeBouseCheck[bouseNum] >= maxCount)
        {
            Singleton<MakeMoneyMove>.Instance.MakeRuby(RubyStartTr);
            Singleton<ManagerEffectSound>.Instance.PlayGoodSound();
            // Subtracting instead of resetting keeps surplus progress: a counter of 12 with
            // maxCount 5 drops to 7 and can still be claimed again.
            ManagerSaveLoad.NumFreeBouseCheck[bouseNum] -= maxCount;
            ManagerSaveLoad.Ruby += getRuby;
            ManagerSaveLoad.rubyYouget += getRuby;
            Singleton<UIShow>.Instance.AllUIReset(true);
            SetBouse(bouseObj);

            countImage.fillAmount = (ManagerSaveLoad.NumFreeBouseCheck[bouseNum] / maxCount);

            Singleton<ManagerSaveLoad>.Instance.SaveData();
        }
        else
        {
            Singleton<ManagerEffectSound>.Instance.PlayFailSound();
            Singleton<MsgBox>.Instance.MsgShow("조건을 달성하지 못했습니다");

        }



    }



    public void BouseButtonDes()
    {
        Destroy(this.gameObject);
    }



}
