/*
 * Endpoint modes: AUTO, AUTOCLOSED and EXPLICIT.
 */
using UnityEngine;

public enum eEndPointsMode
{
    AUTO,
    AUTOCLOSED,
    EXPLICIT
}
