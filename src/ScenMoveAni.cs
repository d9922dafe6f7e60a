using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// 문 애니메이션과 함께 씬을 이동하는 class. The door's close clip ends with DoorAni.CloseEnd, which
/// loads the scene; in the new scene the door opens, and its open clip ends with DoorAni.OpenEnd.
/// </summary>
public class ScenMoveAni : Singleton<ScenMoveAni>
{
    [SerializeField] private GameObject AniObject;
    [SerializeField] private Animator DoorAnimator;
    private string scenName;

    void Start()
    {
        // 문이 닫힌 채로 넘어왔다면 새 씬에서 문을 연다
        if (SC.DoorOpen)
        {
            SC.DoorOpen = false;
            SetAniObject(true);
            DoorAnimator.Play("Open");
        }
    }

    public void MoveWithAni(string _scenName)
    {
        scenName = _scenName;
        SetAniObject(true);
        DoorAnimator.Play("Close");
    }

    public void SetAniObject(bool _on)
    {
        AniObject.SetActive(_on);
    }

    public void ChangeScen()
    {
        SceneManager.LoadScene(scenName);
    }
}
