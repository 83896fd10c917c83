using UnityEngine;
using System.Collections;

/// <summary>
/// Samples the frame rate every `frequency` seconds and publishes it in the static fps string.
/// </summary>
public class FPSCounter : MonoBehaviour {
    public static string fps;
    public float frequency = 0.5f;

    public int FramesPerSec { get; protected set; }

    void Start() {
        fps = "";
        StartCoroutine(FPS());
    }

    IEnumerator FPS() {
        while (true) {
            int lastFrameCount = Time.frameCount;
            float lastTime = Time.realtimeSinceStartup;
            while (Time.realtimeSinceStartup - lastTime < frequency) {
                yield return null;
            }

            // Real time is used so the reading stays right when timeScale changes, even at 0; e.g. 30
            // frames over 0.5 s gives 60 fps.
            float timeSpan = Time.realtimeSinceStartup - lastTime;
            int frameCount = Time.frameCount - lastFrameCount;

            FramesPerSec = Mathf.RoundToInt(frameCount / timeSpan);
            fps = FramesPerSec.ToString() + " fps";
        }
    }
}
