/*
 * Runs the first free bonus check through ManagerSaveLoad and shows the marker object only when
 * that bonus is still to be collected.
 */
using UnityEngine;

public class FreeBouseFirstCheck : Singleton<FreeBouseFirstCheck>
{
    [SerializeField] GameObject ChekerObj;
    void Start()
    {
        
    }

    public void BouseCheck()
    {
        Singleton<ManagerSaveLoad>.Instance.FreeBouseCheckFirst();
        if (ManagerSaveLoad.FreeBouseFirstToGet)
        {
            ChekerObj.SetActive(true);
        }
        else
        {
            ChekerObj.SetActive(false);
        }
    }
}
