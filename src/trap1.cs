using UnityEngine;

public class trap1 : MonoBehaviour {

	void Start()
    {
        gameObject.SetActiveRecursively(false);
    }

    // Update is called once per frame
    void Update()
    {

	}
}
