using UnityEngine;

/// <summary>
/// Rocks back and forth around local Z while the actived flag is set.
/// </summary>
public class RoundStoneControl : MonoBehaviour {

    bool actived = true;


    // Use this for initialization
    void Start() {

    }


    // Update is called once per frame
    void Update() {
        // Driven by absolute Time.time, so every stone swings in phase: plus or minus 20 degrees,
        // one full cycle about every 6.28 seconds.
        if(actived)
        transform.localRotation = Quaternion.Euler(0, 0, 20*Mathf.Sin(Time.time));
    }
}
