/*
 * Player lifecycle states with explicit values 0 to 4; PanelManager allows pausing only in normal.
 */
using UnityEngine;

public enum PlayerState {
    initing = 0,
    normal = 1,
    idle = 2,
    dead = 3,
    pause = 4,
}
