/*
 * Named input gestures: four directions, a click, and none.
 */
using UnityEngine;

public enum Gesture {
    none,
    up,
    down,
    left,
    right,
    click
}
