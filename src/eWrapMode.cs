/*
 * Two wrap modes: play ONCE or LOOP.
 */
using UnityEngine;

public enum eWrapMode
{
    ONCE,
    LOOP
}
