/*
 * On the first trigger contact, starts the linked StubControl and eases this object up to 0.3
 * local units; enabling resets it.
 */
using UnityEngine;

public class StubTrigger : MonoBehaviour {

	public StubControl stubController;

	bool actived = false;
	float startTime;
	Vector3 targetPos = new Vector3(0, 0.3f, 0);
	
	void OnEnable(){
		transform.localPosition = Vector3.zero;
		actived = false;
	}
	
	
	// Update is called once per frame
	void Update () {
		if(!actived)
			return;

		startTime += Time.deltaTime*5f;

		// The blend factor grows by 5 per second, so Lerp reaches the target after 0.2 s.
		transform.localPosition = Vector3.Lerp(transform.localPosition, targetPos, startTime);
	}
	
	void OnTriggerEnter(){
		if(actived)
			return;
		actived = true;
		startTime = 0f;
		stubController.Active();
	}
}
