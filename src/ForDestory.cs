/*
 * Marker component: InAppButtonCreater finds it on static rows and destroys them before
 * rebuilding.
 */
using UnityEngine;

public class ForDestory : MonoBehaviour
{
    public void DesThisObj()
    {
        Destroy(this.gameObject);
    }
}
