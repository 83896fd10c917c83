using UnityEngine;

/// <summary>
/// Slides the door side to side along local X.
/// </summary>
public class SpineDoorControl : MonoBehaviour {

	// Update is called once per frame
	void Update () {
		// Position is set outright from Time.time, so the door ranges from -50 to 50 and every
		// door stays in phase.
		transform.localPosition = Vector3.right*Mathf.Sin(Time.time)*50f;
	}
}
