/*
 * Slides this panel between the right and left anchor transforms, taking about 0.2 s each way.
 * MoveLeft shows the back panel, moves from right to left, then hides the left panels. MoveRight
 * moves back, then hides the right panels and the back panel. Awake hides the right and back
 * panels so the left set shows first.
 */
using UnityEngine;
using System.Collections;

public class PanelInOut : MonoBehaviour {
    public Transform left;
    public Transform right;

    public bool moveLeft = false;
    public bool moveRight = false;

    public float startTime = 0;
    public GameObject leftPanels;
    public GameObject rightPanels;
    public GameObject backBookPanel;

    void Awake() {
        rightPanels.SetActiveRecursively(false);
        backBookPanel.SetActiveRecursively(false);
    }

    void DisablePanels() {
        // Deactivates every direct child together with its descendants.
        int childCount = transform.GetChildCount();
        for (int i = 0; i < childCount; ++i) {
            transform.GetChild(i).gameObject.SetActiveRecursively(false);
        }
    }

    void MoveLeft() {
        StartCoroutine(ExecuteMoveLeft());
    }

    IEnumerator ExecuteMoveLeft() {
        // Reset so each slide starts from its first anchor.
        startTime = 0;
        backBookPanel.SetActiveRecursively(true);
        while (startTime <= 1) {
            // At 5 per second the interpolation reaches 1 in about 0.2 s; the last step can pass
            // 1, which Vector3.Lerp clamps.
            startTime += (Time.deltaTime * 5);
            transform.position = Vector3.Lerp(right.position, left.position, startTime);
            yield return 1;
        }

        leftPanels.SetActiveRecursively(false);
    }

    void MoveRight() {
        StartCoroutine(ExecuteMoveRight());
    }

    IEnumerator ExecuteMoveRight() {
        startTime = 0;

        while (startTime <= 1) {
            startTime += (Time.deltaTime * 5);
            transform.position = Vector3.Lerp(left.position, right.position, startTime);
            yield return 1;
        }

        rightPanels.SetActiveRecursively(false);
        backBookPanel.SetActiveRecursively(false);
    }
}
