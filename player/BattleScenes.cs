using UnityEngine;
using static Build;

public static partial class Scenes
{
    private static void Battle() { }
    private static void Boss() { }
    private static void MiniGame() { }
}
