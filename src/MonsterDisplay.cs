using System;
using UnityEngine;
using UnityEngine.UI;

// 이 스크립트는 몬스터 스텟을 바탕으로 UI 작동을 하기 위한 용도 
public class MonsterDisplay : MonoBehaviour
{
    // UI 각각을 표시할 몬스터 스탯을 담고있음
    public MonsterStat monster;
    MonsterState monsterState;
    // 몬스터 화면에 표시할 몬스터 image
    public Image MonImage;
    // 몬스터 애니메이션
    public Animator animator;
    // 몬스터 속도 이미지
    public Image SpeedImage;
    [SerializeField]
    Color SlowColor;
    [SerializeField]
    Color NomalColor;
    [SerializeField]
    Color FastColor;

    // 이 몬스터의 가장 낮은 속도
    float speedMin;
    // 이 몬스터의 가장 빠른 속도 
    float speedMax;
    // speedMax , speedMin 에 두값 사이의 속도를 랜덤으로 얻는다
    float resultSpeed;

    [SerializeField]
    float slowSpeed;
    [SerializeField]
    float normalSpeed;

    // 몬스터 이름 ui텍스트
    string name;

    int Money;
    float Health;
    int Ruby;

    // 몬스터 앞에 표시할 이미지 텍스트
    Sprite MonSprite;

    private void Awake()
    {
    }
    /// <summary>
    /// The stat must be assigned before Init, because Init reads every field from monster.
    /// </summary>
    public void SetMonsterStat(MonsterStat monStat)
    {
        monster = monStat;
        Init();
    }
    // 초기화 함수를 실행시켜 몬스터 스탯정보를 기반으로 몬스터 ui를 생성할 수 있도록 함
    public void Init()
    {
        // 모든 값 초기화
        name = monster.MonsterName;
        Money = monster.Money;
        Ruby = monster.Ruby;
        speedMin = monster.MoveSpeedMin;
        speedMax = monster.MoveSpeedMax;
        // Each spawn rolls a random speed, which becomes the animator speed and sets the speed
        // colour.
        resultSpeed = UnityEngine.Random.Range(speedMin, speedMax);
        Health = monster.Health;
        MonSprite = monster.MonSprite;

        MonImage.sprite = MonSprite;

        Singleton<MonsterHPShow>.Instance.SetMonsterName(name);

        // Picks a random animation. monster.ani must have at least one entry.
        int r = UnityEngine.Random.Range(0, monster.ani.Length);

        animator.runtimeAnimatorController = monster.ani[r];
        animator.speed = resultSpeed;
        animator.Play(0);

        if (SpeedImage != null)
        {
            // Colour bands: below slowSpeed shows SlowColor, below normalSpeed shows NomalColor,
            // anything else shows FastColor. Example: with thresholds 1 and 1.5, a speed of 1.2
            // shows NomalColor.
            if (resultSpeed < slowSpeed)
            {
                SpeedImage.color = SlowColor;
            }
            else if (slowSpeed <= resultSpeed && resultSpeed < normalSpeed)
            {
                SpeedImage.color = NomalColor;
            }
            else
            {
                SpeedImage.color = FastColor;
            }
        }

    }

    // getter setter
    public float GetHp()
    {
        return Health;
    }
    public int GetMoney()
    {
        return Money;
    }
    public int GetRuby()
    {
        return Ruby;
    }

    public void SetScalePlus()
    {
        transform.localScale = new Vector3(1, 1, 1);
    }
    public void SetScaleMinus()
    {
        transform.localScale = new Vector3(-1, 1, 1);
    }
    public void SetAniChange()
    {
        int r = UnityEngine.Random.Range(0, monster.ani.Length);

        animator.runtimeAnimatorController = monster.ani[r];
        // The speed is rolled again in the monster's range, and the speed colour follows it.
        resultSpeed = UnityEngine.Random.Range(speedMin, speedMax);
        animator.speed = resultSpeed;
        SetSpeedColorInit();
        animator.Play(0);
    }


    public void AniEnd()
    {
        int r = UnityEngine.Random.Range(0, monster.ani.Length);

        // Switches the animation but leaves the animator speed unchanged.
        animator.runtimeAnimatorController = monster.ani[r];
    }

    public MonsterState GetMonsterState()
    {
        return monsterState;
    }

    public void WeaponBreak()
    {
        Singleton<AttackButtonAdd>.Instance.WeaponBreak();
    }

    public void ChangeState(MonsterState state)
    {

        monsterState = state;
        // Keeps the monster state in MonsterHP in step with this one.
        GetComponent<MonsterHP>().SetMonsterState(state);
    }

    public void MonsterImageInit()
    {
        MonImage.color = Color.white;
    }

    public void SetSpeedColorInit()
    {
        if (SpeedImage != null)
        {
            if (resultSpeed < slowSpeed)
            {
                SpeedImage.color = SlowColor;
            }
            else if (slowSpeed <= resultSpeed && resultSpeed < normalSpeed)
            {
                SpeedImage.color = NomalColor;
            }
            else
            {
                SpeedImage.color = FastColor;
            }
        }
    }
}
