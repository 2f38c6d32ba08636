/*
 * Triggers a report when the framerate stays below a minimum for longer than a set duration.
 */
using UnityEngine;
using Unity.Cloud.UserReporting.Plugin;

public class FramerateMonitor : Unity.Cloud.UserReporting.Plugin.UserReportingMonitor {

	private float duration;
	public float MaximumDurationInSeconds;
	public float MinimumFramerate;

	public FramerateMonitor() {
		MaximumDurationInSeconds = 10.0f;
		MinimumFramerate = 15.0f;
	}

    // Update is called once per frame
    void Update() {
        var delta = Time.deltaTime;

		// Any single frame at or above the minimum resets the accumulated slow time.
		if (1.0f / delta < MinimumFramerate) duration += delta; else duration = 0.0f;
		if (duration > MaximumDurationInSeconds) { duration = 0.0f; Trigger(); }
    }

}
