/*
 * Shows the frame rate, refreshed every half second, as the floored average of timeScale/deltaTime
 * over the frames in each window.
 */
using UnityEngine;

public class Fps : MonoBehaviour
{
    // 计算fps数  
    float accum = 0.0f;
    float frames = 0;
    float timeleft = 0.0f;
    float result;

    private float updateInterval = 0.5f;

    // Use this for initialization  
    void Start()
    {
        timeleft = updateInterval;
    }

    // Update is called once per frame  
    void Update()
    {
        timeleft -= Time.deltaTime;
        // Example: 30 frames at deltaTime 1/60 with timeScale 1 sum to 1800, which gives 60.
        accum += Time.timeScale / Time.deltaTime;
        ++frames;
        if (timeleft <= 0.0)
        {
            result = Mathf.Floor(accum / frames);
            timeleft = updateInterval;
            accum = 0f;
            frames = 0;
        }

    }

    void OnGUI()
    {
        // Shows the value from the last completed window, which stays 0 until the first half
        // second ends.
        GUI.TextField(new Rect(0, 0, 100, 20), "FrameRate:" + result);
    }
}
