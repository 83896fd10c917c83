/*
 * Two orientation modes, named NODE and TANGENT.
 */
using UnityEngine;

public enum eOrientationMode
{
    NODE,
    TANGENT
}
