/*
 * Unity component that exposes two public integer fields, which Unity serializes and shows in the
 * Inspector.
 */
using UnityEngine;

namespace LanvoVo;

public class FrameLimiter : MonoBehaviour {
    public int latestVsync;
    /// <summary>
    /// Starts at -1 unless a saved scene or prefab sets another value.
    /// </summary>
    public int latestFrameRateTarget = -1;

    private void OnEnable() {
        _ = this.gameObject.activeSelf;
    }

    private void OnDisable() {
        _ = this.gameObject.activeSelf;
    }
}
