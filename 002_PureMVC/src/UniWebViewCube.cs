/*
 * Measures the time from Start to each collision with an object named "Target" and shows it in a
 * web view alert; firstHit is true only for the first such hit.
 */
using UnityEngine;

public class UniWebViewCube : MonoBehaviour {
    public UniWebDemo webViewDemo;

    private float startTime;
    private bool firstHit = true;

    void Start()
    {
        startTime = Time.time;
    }

    void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.name == "Target")
        {
            webViewDemo.ShowAlertInWebview(Time.time - startTime, firstHit);
            firstHit = false;
        }
    }
}
