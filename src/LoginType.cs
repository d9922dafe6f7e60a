/*
 * Two login kinds; Google is zero, so it is the default value.
 */
using UnityEngine;

public enum LoginType
{
    Google,
    Guest,
}
