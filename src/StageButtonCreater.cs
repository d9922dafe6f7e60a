/*
 * Rebuilds the stage list each time the panel is enabled. It destroys the existing StageButton
 * children, then creates one prefab copy per StageObj in array order.
 */
using UnityEngine;

public class StageButtonCreater : MonoBehaviour
{
    public GameObject StageButton;
    public Transform _content;

    [SerializeField]
    StageObj[] bouse;

    void OnEnable()
    {

        // Old rows are removed first because OnEnable runs on every show.
        StageButton[] stageButtons = _content.GetComponentsInChildren<StageButton>();

        foreach(var _stg in stageButtons)
        {
            _stg.DesThisObj();
        }




        for (int i = 0; i < bouse.Length; i++)
        {


            MakeButton(StageButton, bouse[i]);
        }
    }


    public void MakeButton(GameObject stagePrefab, StageObj _stage)
    {


        GameObject copyStage = Instantiate(stagePrefab);
        copyStage.transform.SetParent(_content);

        copyStage.GetComponent<StageButton>().SetButton(_stage);


    }

}
