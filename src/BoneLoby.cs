/*
 * Drives one lobby bone: its level and image come from a BoneStat, and it can be dragged within
 * the SC bounds and dropped to merge or delete it. On beginDrag, all bones tagged Bone get their
 * colliders enabled and this bone's own collider is switched off, so the drop box only finds other
 * objects. The dragged bone goes first into the static bonelist. On drop, same-level bones under
 * the box are added after it, and the first two entries are passed to CombineLoby. Dropping onto
 * an itemdelet object removes this bone instead.
 */
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.UI;

public class BoneLoby : MonoBehaviour
{
    public BoneStat bone;
    private int boneLevel;
    private string boneName;
    public Image BoneImage;
    [SerializeField] private GameObject boneImageObj;
    private bool boneRotate;
    /// <summary>
    /// Static and shared by every bone; index 0 is the dragged bone and index 1 is the merge
    /// target.
    /// </summary>
    public static List<GameObject> bonelist = new List<GameObject>();

    Vector2 boxSize = new Vector2(0.3f, 1f);
    private Collider2D objCol;
    public bool dragging = false;

    public int GetBoneLevel() { return boneLevel; }

    private void Awake()
    {
        objCol = GetComponent<Collider2D>();
        Init();
    }

    /// <summary>
    /// Init must run again here because Awake already set up the bone from the stat it had then.
    /// </summary>
    public void SetBoneStat(BoneStat stat)
    {
        bone = stat;
        Init();
    }

    public void Init()
    {
        boneName = bone.name;
        boneLevel = bone.BoneNum;
        BoneImage.sprite = bone.BoneSprite;
        boneRotate = bone.ImageRotate;
        if (boneRotate)
        {
            boneImageObj.transform.rotation = Quaternion.identity;
        }
    }

    /// <summary>
    /// Records that a bone of this level has been obtained; boneLevel must be a valid index of
    /// TypeGetBone.
    /// </summary>
    public void Start()
    {
        if(ManagerSaveLoad.TypeGetBone[boneLevel] == false)
        {
            ManagerSaveLoad.TypeGetBone[boneLevel] = true;
        }
    }

    #region Drag

    public void beginDrag()
    {
        bonelist.Add(this.gameObject);
        dragging = true;
        SeacrchItemOnCollider();
        objCol.enabled = false;
    }

    /// <summary>
    /// Re-enables every Bone-tagged collider, including one a previous drag left off; this bone's
    /// own collider is switched off right after.
    /// </summary>
    public void SeacrchItemOnCollider()
    {
        GameObject[] boneObj = GameObject.FindGameObjectsWithTag("Bone");
        for (int i = 0; i < boneObj.Length; i++)
        {
            boneObj[i].GetComponent<Collider2D>().enabled = true;
        }
    }

    public void drag()
    {
        // Follows the pointer in screen coordinates, so the SC bounds are compared against mouse
        // positions. The checks below clamp x first and then y.
        transform.position = Input.mousePosition;

        if (transform.position.x > SC.maxX)
        {
            transform.position = new Vector2(SC.maxX, Input.mousePosition.y);
            if (Input.mousePosition.y > SC.maxY)
            {
                transform.position = new Vector2(SC.maxX, SC.maxY);
            }
            else if (Input.mousePosition.y < SC.minY)
            {
                transform.position = new Vector2(SC.maxX, SC.minY);
            }
        }
        else if (transform.position.x < SC.minX)
        {
            transform.position = new Vector2(SC.minX, Input.mousePosition.y);
            if (Input.mousePosition.y > SC.maxY)
            {
                transform.position = new Vector2(SC.minX, SC.maxY);
            }
            else if (Input.mousePosition.y < SC.minY)
            {
                transform.position = new Vector2(SC.minX, SC.minY);
            }
        }

        // Runs after the x checks and builds its position from the raw mouse x. For that reason
        // each branch clamps x again. Example: a pointer beyond both maxX and maxY ends at (maxX,
        // maxY).
        if (Input.mousePosition.y > SC.maxY)
        {
            transform.position = new Vector2(Input.mousePosition.x, SC.maxY);
            if (Input.mousePosition.x > SC.maxX)
            {
                transform.position = new Vector2(SC.maxX, SC.maxY);
            }
            else if (Input.mousePosition.x < SC.minX)
            {
                transform.position = new Vector2(SC.minX, SC.maxY);
            }
        }
        else if (Input.mousePosition.y < SC.minY)
        {
            transform.position = new Vector2(Input.mousePosition.x, SC.minY);
            if (Input.mousePosition.x > SC.maxX)
            {
                transform.position = new Vector2(SC.maxX, SC.minY);
            }
            else if (Input.mousePosition.x < SC.minX)
            {
                transform.position = new Vector2(SC.minX, SC.minY);
            }
        }
    }

    public void drop()
    {
        dragging = false;
        // The box is centred on the capsule collider's offset and scaled by 100 to a 30 by 100
        // area.
        Collider2D[] colliderList = Physics2D.OverlapBoxAll(transform.position + new Vector3(0f, GetComponent<CapsuleCollider2D>().offset.y),
            boxSize * 100, 0f);
        foreach (Collider2D c in colliderList)
        {
            if (c.gameObject.tag == "Bone" && c.gameObject.GetComponent<BoneLoby>().boneLevel == boneLevel)
            {
                bonelist.Add(c.gameObject);

            }

            // Dropping on an itemdelet object removes this bone and ends the drop with no merge.
            if (c.gameObject.tag == "itemdelet")
            {
                Destroy(this.gameObject);
                Singleton<BoneCountLoby>.Instance.CountBoneDealy();
                bonelist.Clear();
                break;
            }
        }

        // Merges at the target bone's position; when no other bone matched, the list holds only
        // the dragged bone and nothing happens.
        if (bonelist.Count > 1)
        {
            Singleton<CombineLoby>.Instance.CombineGameobj(bonelist[0], bonelist[1], bonelist[1].transform.position, boneLevel);
        }
        ResetBoneList();
    }

    public void ResetBoneList()
    {
        if (bonelist.Count > 0)
        {
            bonelist.Clear();
        }
    }

    private void OnDrawGizmosSelected()
    {
        Gizmos.color = Color.green;
        Gizmos.DrawLine(new Vector3(SC.minX, SC.minY, 0), new Vector3(SC.maxX, SC.maxY, 0));
        if (dragging)
        {
            Gizmos.color = Color.red;
            Gizmos.DrawCube(transform.position + new Vector3(0f, GetComponent<CapsuleCollider2D>().offset.y), boxSize * 100);
        }
    }

    #endregion
    /// <summary>
    /// Does nothing at the last level in ListBoneStat. Example: with 10 stats, a level 9 bone
    /// returns early.
    /// </summary>
    public void CombineGameobj(GameObject obj)
    {
        if(Singleton<ListBoneLoby>.Instance.ListBoneStat.Length == boneLevel + 1)
        {
            Debug.Log("max level");
            return;
        }

        // Spawns the next level at this bone's position before both objects are destroyed.
        Singleton<SummonBoneLoby>.Instance.SummonFix( Singleton<ListBoneLoby>.Instance.BonePrefab , transform.position, Singleton<ListBoneLoby>.Instance.ListBoneStat[boneLevel + 1]);
        ResetBoneList();
        Destroy(obj);
        Destroy(this.gameObject);
    }
}
