/*
 * Two state sets: a body idles or attacks, and legs idle or walk.
 */
using UnityEngine;
public enum BodyState
{
    idle,
    attack
}
public enum LegState
{
    idle,
    walk
}
