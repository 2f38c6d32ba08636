using UnityEngine;
using UnityEngine.UI;

namespace IFSCL {
    /// <summary>
    /// Represents any specific properties for an object in the Global Map View.<br/>
    /// This includes UI auxiliary behaviours, and Map related behaviours as well.<br/>
    /// </summary>
    public abstract class GmapObject : MonoBehaviour {
        /// <summary>
        /// Defines what type of an object this object is in the Global Map View system.<br/>
        /// </summary>
        public GlobalMapViewType gType;

        /// <summary>
        /// What happens when this object is clicked?<br/>
        /// </summary>
        public virtual void OnMouseDownRaycast(bool isDoubleClick, bool isRight, bool isLeft) {}

        /// <summary>
        /// Allows for changes in GUI that enclose whether or not the object is considered "selected".<br/>
        /// </summary>
        public virtual void SelectionFeedbackUpdate(bool forceFalse = false) {}
    }
}
