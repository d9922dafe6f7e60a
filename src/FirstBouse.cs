/*
 * Data asset for a one-off reward: id, title, description and rubies granted.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "FirstBouse", menuName = "FirstBouse")]
public class FirstBouse : ScriptableObject
{
    public int bouseNum;
    public string title;
    public string des;
    public int getRuby;
    
}
