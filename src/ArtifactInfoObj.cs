/*
 * Data asset for one artifact: its id, level cap, icon sprite, title and description.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "ArtifactInfoObj", menuName = "ArtifactInfoObj")]
public class ArtifactInfoObj : ScriptableObject
{
    public int artiNum;
    public int maxLevel;
    public Sprite Image;
    public string title;
    public string des;

   
}
