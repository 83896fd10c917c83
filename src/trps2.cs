/*
 * Random.Range(0, 10) yields 0 to 9, none below -1, so Awake always deactivates the traps object.
 */
using UnityEngine;

public class trps2 : MonoBehaviour {

    public GameObject traps;

    void Awake()
    {
        if (Random.Range(0, 10) < -1)
            traps.SetActiveRecursively(true);
        else
            traps.SetActiveRecursively(false);
    }
    
    // Update is called once per frame
    void Update()
    {
	}
}
