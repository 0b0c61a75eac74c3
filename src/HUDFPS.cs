/*
 * Shows a frame rate on a Text, recomputed about once a second from the frames counted over the
 * real time elapsed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;



public class HUDFPS : MonoBehaviour
{
    private  float timeA;
    public int fps;
    public Text fpsText;
    private  int   FramesPerSec;

    private float  frequency = 1.0f;

    void Start()
    {
        StartCoroutine(FPS());
    } 

    private  IEnumerator FPS()
    {
        for (;;)
        {
            int lastFrameCount = Time.frameCount;
            float lastTime = Time.realtimeSinceStartup;
            // WaitForSeconds uses scaled time, so at timeScale 0 the loop waits, while the divisor
            // uses real time. Example: 58 frames in 1.02 s shows 56.
            yield return new WaitForSeconds(frequency);

            float timeSpan = Time.realtimeSinceStartup - lastTime;
            int frameCount = Time.frameCount - lastFrameCount;

           fpsText.text=string.Format("FPS: {0}", (int)(frameCount / timeSpan));

        }
    }
}
