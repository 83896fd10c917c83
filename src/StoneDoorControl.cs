/*
 * Slides the object back and forth along its right axis, starting from where it sits when enabled.
 * It moves between 0 and 35 units and repeats every π seconds.
 */
using UnityEngine;

public class StoneDoorControl : MonoBehaviour {

	Vector3 initLoc;
	float startTime;

	void OnEnable(){
		transform.localPosition = Vector3.zero;
		initLoc = transform.position;
		startTime = 0f;
	}


	// Update is called once per frame
	void Update () {
		startTime += Time.deltaTime;
		transform.position = initLoc + transform.right * Mathf.Abs(Mathf.Sin(startTime) * 35f);
		
	}
}
