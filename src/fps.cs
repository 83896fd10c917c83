/*
 * Draws an averaged frame rate at a fixed screen position, recomputed about every half second from
 * per-frame samples.
 */
using UnityEngine;

public class fps : MonoBehaviour {
    static float accum = 0;

    static float frames = 0;
    static float timeleft; 
    float nowframe;

    void printFrame()
    {
        // 减去上次update方法和这次update方法之间相隔的时间
        timeleft -= Time.deltaTime;

        // Each sample is timeScale divided by deltaTime, e.g. 1 / 0.02 = 50; the guard skips the
        // division while paused, when deltaTime is 0.
        accum += Time.timeScale > 0f ? Time.timeScale / Time.deltaTime : 0f;

        // 帧数自增
        frames++;

        if (timeleft <= 0.0)
        {
            nowframe = accum / frames;

            // 倒计时
            timeleft = 0.5f;
            accum = 0.0f;
            frames = 0.0f;
        }
    }

    void Update() {
        printFrame();

    }

    void OnGUI (){
        GUI.Label(new Rect(100, 10,100,100) , "" +nowframe.ToString("f2"));
    }
}
