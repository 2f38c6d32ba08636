/*
 * Shows a warning popup with the reason when the data privacy address cannot be fetched.
 */
using System;
using System.Linq;
using DG.Tweening;
using UnityEngine;

namespace IFSCL.UI {
    public partial class MenuBase : MonoBehaviour {
        public static void OnDPFailure(string reason) {
            PopupManager.DisplayWarning(TypePopup.warning, "Failed to get data privacy url: " + reason);
        }



        
    }
}
