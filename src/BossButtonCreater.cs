using UnityEngine;

/// <summary>
/// Rebuilds the boss list from the serialized asset array each time the panel is enabled.
/// </summary>
public class BossButtonCreater : MonoBehaviour
{
    public GameObject StageButton;
    public Transform _content;

    [SerializeField]
    BossInfoObj[] bouse;

    void OnEnable()
    {

        // Old buttons are removed first so re-enabling does not duplicate entries.
        BossButton[] stageButtons = _content.GetComponentsInChildren<BossButton>();

        foreach (var _stg in stageButtons)
        {
            _stg.DesThisObj();
        }




        for (int i = 0; i < bouse.Length; i++)
        {


            MakeButton(StageButton, bouse[i]);
        }
    }


    public void MakeButton(GameObject bousePrefab, BossInfoObj _bouse)
    {


        GameObject copyBouse = Instantiate(bousePrefab);
        copyBouse.transform.SetParent(_content);

        copyBouse.GetComponent<BossButton>().SetButton(_bouse);


    }

}
