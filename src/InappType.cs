/*
 * Six kinds numbered explicitly one through six, so zero names no member.
 */
using UnityEngine;

public enum InappType
{
    one = 1,
    two = 2,
    three = 3,
    four = 4,
    five = 5,
    six = 6
}
