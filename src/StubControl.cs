/*
 * After Active is called, swings the object about its x axis from 0 to -180 degrees and back,
 * taking 1.8 seconds each way.
 */
using UnityEngine;

public class StubControl : MonoBehaviour {

	bool actived = false;
	float startTime;

	void OnEnable(){
		actived = false;
		transform.localRotation = Quaternion.identity;
	}
	
	// Update is called once per frame
	void Update () {
		if(!actived)
			return;
		startTime += Time.deltaTime * 100;
		transform.localRotation = Quaternion.Euler(-Mathf.PingPong(startTime, 180), 0, 0);
	}

	public void Active(){
		actived = true;
		startTime = 0f;
	}
}
