/*
 * Declares an empty OnEnable handler, so enabling the object does nothing here.
 */
using UnityEngine;

public class AnchorOnEnable : MonoBehaviour {
	
	void OnEnable () {
        
    }
}
