/*
 * Adds XR data to Unity user reports. At start it records the loaded XR device name as device
 * metadata. Each frame it samples dropped frames, presented frames and last-frame GPU time as
 * metrics, but only while an XR display subsystem is running.
 */
using System.Collections.Generic;
using Unity.Cloud.UserReporting.Plugin;
using UnityEngine;
using UnityEngine.XR;

public class UserReportingXRExtensions : MonoBehaviour
{
	void Start()
	{
		if (XRIsPresent())
			UnityUserReporting.CurrentClient.AddDeviceMetadata("XRDeviceModel", XRSettings.loadedDeviceName);
	}

	void Update()
	{
		if (XRIsPresent() )
		{
			int droppedFrameCount;
			// A metric is sampled only when its TryGet call succeeds, so stats the device cannot
			// supply add no samples.
			if (XRStats.TryGetDroppedFrameCount(out droppedFrameCount))
				UnityUserReporting.CurrentClient.SampleMetric("XR.DroppedFrameCount", droppedFrameCount);

			int framePresentCount;
			if (XRStats.TryGetFramePresentCount(out framePresentCount))
				UnityUserReporting.CurrentClient.SampleMetric("XR.FramePresentCount", framePresentCount);

			float gpuTimeLastFrame;
			if (XRStats.TryGetGPUTimeLastFrame(out gpuTimeLastFrame))
				UnityUserReporting.CurrentClient.SampleMetric("XR.GPUTimeLastFrame", gpuTimeLastFrame);
		}
	}

	static bool XRIsPresent()
	{
		// Update calls this every frame, so a new list is allocated each frame.
		List<XRDisplaySubsystem> displaySubsystems = new List<XRDisplaySubsystem>();
		SubsystemManager.GetInstances<XRDisplaySubsystem>(displaySubsystems);
		foreach (var displaySubsystem in displaySubsystems)
		{
			if (displaySubsystem.running)
				return true;
		}
		return false;
	}
}
