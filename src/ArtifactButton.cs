/*
 * Shows one artifact as a UI entry: SetArtInfo copies the given ArtifactInfoObj's sprite, title
 * and description, plus its saved level, into the inspector-assigned Image and Text fields, and
 * ArtifactButtonDes removes the entry.
 */
using UnityEngine;
using UnityEngine.UI;

public class ArtifactButton : MonoBehaviour
{
    ArtifactInfoObj ArtifactObj;
    Sprite artSprite;
    int artiNum;
    int artiLevel;
    string title;
    string des;
    string totalDes;

    [SerializeField]
    Image artImage;
    [SerializeField]
    Text levelText;
    [SerializeField]
    Text titleText;
    [SerializeField]
    Text desText;
    [SerializeField]
    Text totalDesText;

    public void ArtifactButtonDes()
    {
        // Destroys the whole GameObject, not only this component.
        Destroy(gameObject);
    }


    public void SetArtInfo(ArtifactInfoObj _art)
    {
        ArtifactObj = _art;
        artSprite = ArtifactObj.Image;
        artiNum = ArtifactObj.artiNum;
        // artiNum indexes the saved level table directly, so it must be within
        // ManagerSaveLoad.ArtifactLevel's bounds.
        artiLevel = ManagerSaveLoad.ArtifactLevel[artiNum];
        title = ArtifactObj.title;
        des = ArtifactObj.des;
        totalDes = des;

        artImage.sprite = artSprite;
        // Appending an empty string turns the int into text, so level 3 shows as "3".
        levelText.text = artiLevel + "";
        titleText.text = title + "";
        desText.text = des + "";
        totalDesText.text = totalDes + "";
    }
}
