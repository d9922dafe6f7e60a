/*
 * Data asset for one in-app offer: type, image, title, description, price and rubies granted.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "InAppObj", menuName = "InAppObj")]
public class InAppObj : ScriptableObject
{
    public InappType inappType;
    public Sprite inAppImage;
    public string inappTitle;
    public string inappDes;
    public int priceTobuy;
    public int getRuby;
}
