using UnityEngine;

public class trap1 : MonoBehaviour {

	void start()
    {
        gameObject.SetActiveRecursively(false);
    }

    // Update is called once per frame
    void Update()
    {

	}
}
