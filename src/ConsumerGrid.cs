/*
 * Holds a prefab reference; its Start and Update are empty.
 */
using UnityEngine;

public class ConsumerGrid : MonoBehaviour {
    public GameObject prefab;

	void Start () {
	
	}
	
	void Update () {
	
	}
}
