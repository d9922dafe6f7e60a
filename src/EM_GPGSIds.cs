/*
 * Holds one constant achievement identifier string.
 */
using UnityEngine;

public static class EM_GPGSIds
{
    public const string achievement = "ACHIEVEMENT_ID_PLACEHOLDER";

}
