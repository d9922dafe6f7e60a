/*
 * Animation kinds, numbered from zero in declaration order.
 */
using UnityEngine;

public enum AniType
{
    ButtonClick,
    EnterAndOut,
    StartSizeChange,
    MoveUpDown,
    MoveDownUp
}
