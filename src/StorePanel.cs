/*
 * Holds a reference to the store's buy object; it has no behaviour of its own.
 */
using UnityEngine;

public class StorePanel : MonoBehaviour {
    public GameObject buyObj;
}
