/*
 * Reward kinds for an ad; nothing is zero, so it is the default.
 */
using UnityEngine;

public enum ADRewardType
{
    nothing,
    one,
    two
}
