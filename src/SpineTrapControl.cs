using UnityEngine;

/// <summary>
/// Moves the spines up and down along local Y.
/// </summary>
public class SpineTrapControl : MonoBehaviour {

	Vector3 initLoc;


	// Update is called once per frame
	void Update () {
		// The sine times 6 minus 6 spans -12 to 0, so the spines only sink below their rest point
		// and return to it, twice as fast as the other timed traps.
		transform.localPosition = Vector3.up*(Mathf.Sin(Time.time*2f)*6f-6f);

	}

	void Active(){
	}
}
