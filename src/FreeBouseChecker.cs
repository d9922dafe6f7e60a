/*
 * Polls ManagerSaveLoad.FreeBouseTimeToGet once per second and shows ChekerObj while it is true.
 * The wait comes before each check, so the first update happens one second after Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class FreeBouseChecker : MonoBehaviour
{
    [SerializeField] GameObject ChekerObj;
   
    void Start()
    {
        StartCoroutine(CheckCo());
        
    }

    IEnumerator CheckCo()
    {
        
        while (true)
        {
            yield return new WaitForSeconds(1f);

            if (ManagerSaveLoad.FreeBouseTimeToGet)
            {
                ChekerObj.SetActive(true);

            }
            else
            {
                ChekerObj.SetActive(false);

            }
        }


    }


    
}
