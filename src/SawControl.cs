using UnityEngine;

/// <summary>
/// Spins the saw around its local X axis every frame while the actived flag is set.
/// </summary>
public class SawControl : MonoBehaviour {

	bool actived = true;
	Vector3 axis = new Vector3(1, 0, 0);
	
	// Update is called once per frame
	void Update () {
		if(actived)
			transform.RotateAroundLocal(axis, Time.deltaTime*10);
	}
	
	void Active(){
	}
}
