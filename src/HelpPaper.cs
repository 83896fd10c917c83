/*
 * Hides this object and all its children when it is clicked.
 */
using UnityEngine;

public class HelpPaper : MonoBehaviour {
    void OnClick() {
        gameObject.SetActiveRecursively(false);
    }
}
