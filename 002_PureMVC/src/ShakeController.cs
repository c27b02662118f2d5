/*
 * While active, each frame sets shakeOffset to a random point in a sphere of radius intensity.
 * When attenuation is on, that radius fades linearly to zero over duration. Other code reads
 * shakeOffset and applies it; StartShake resets the timer.
 */
using System;
using UnityEngine;

public class ShakeController : MonoBehaviour
{
	private void Update()
	{
		if (!this.activated)
		{
			return;
		}
		float num = this.intensity;
		if (this.attenuation)
		{
			float num2 = this.timer / this.duration;
			// With intensity 0.7 and duration 2, at timer 1 the radius is 0.35.
			num = Mathf.Lerp(this.intensity, 0f, num2);
		}
		this.shakeOffset = UnityEngine.Random.insideUnitSphere * num;
		// While time is paused the offset is zeroed so the view holds still.
		if (Time.deltaTime == 0f)
		{
			this.shakeOffset = Vector3.zero;
		}
		// A duration of zero or less never ends on its own; only EndShake stops it.
		if (this.duration > 0f)
		{
			this.timer += Time.deltaTime;
			if (this.timer > this.duration)
			{
				this.EndShake();
			}
		}
	}

	public void EndShake()
	{
		this.activated = false;
		this.shakeOffset = Vector3.zero;
	}

	public void StartShake()
	{
		this.activated = true;
		this.timer = 0f;
		this.shakeOffset = Vector3.zero;
	}

	public float intensity = 0.7f;

	public bool attenuation = true;

	public float duration;

	private float timer;

	internal Vector3 shakeOffset;

	internal bool activated;
}
