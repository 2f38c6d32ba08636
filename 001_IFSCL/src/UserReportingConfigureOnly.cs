/*
 * Configures the user reporting client at start, but only when no current client exists yet.
 */
using Translations;
using UnityEngine;
using Unity.Cloud.UserReporting.Plugin;

// ReSharper disable once CheckNamespace
public class UserReportingConfigureOnly : MonoBehaviour {

    void Start() {
        if (UnityUserReporting.CurrentClient == null) {
            UnityUserReporting.Configure();
        }

    }

}
