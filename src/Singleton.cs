using UnityEngine;

/// <summary>
/// 씬에 하나뿐인 컴포넌트를 돌려주는 class. The cached instance is looked up again once it is
/// destroyed (a scene load destroys it, since nothing keeps it across scenes).
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T instance;

    public static T Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType<T>();
            }
            return instance;
        }
    }
}
