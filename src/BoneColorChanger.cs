/*
 * Hides a bone image by setting its alpha to zero, then makes it opaque again after 0.5 s and
 * recounts the lobby bones without saving.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BoneColorChanger : MonoBehaviour
{
    private Image boneImage;
    private Color startColor = new Color(1f, 1f, 1f, 0f);
    private Color oriColor = new Color(1f, 1f, 1f, 1f);

    private void Awake()
    {
        boneImage = GetComponent<Image>();
    }

    public void FadeInBone()
    {
        boneImage.color = startColor;
        StartCoroutine(SetOriColor(0.5f));
    }

    IEnumerator SetOriColor(float _time)
    {
        yield return new WaitForSeconds(_time);
        boneImage.color = oriColor;
        Singleton<BoneCountLoby>.Instance.CountBoneNum(false);
    }
}
