/*
 * Declares a MonoBehaviour with no members, so it adds no behaviour to its GameObject.
 */
using UnityEngine;
using DG.Tweening;
public class SwordEffectAni : MonoBehaviour
{
}
