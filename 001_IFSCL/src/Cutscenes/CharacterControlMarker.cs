using System.ComponentModel;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Timeline;

namespace IFSCL.Cutscenes
{
    [DisplayName("IFSCL/CharacterControl"), CustomStyle("CharacterControl")]
    public class CharacterControlMarker : Marker, INotification, INotificationOptionProvider
    {
        [HideInInspector] public bool emitOnce = false;
        [HideInInspector] public bool emitInEditor = false;

        public CharacterControlAction actionType = CharacterControlAction.LOOK;
        public bool fromPlayer = false;
        public string fromCharacter = "";
        public Transform fromTransform;
        public bool toPlayer = false;
        public string toObject = "";
        public Transform toTransform;

        /// <summary>
        /// Assignates the from something transform name 
        /// </summary>
        public void AssignFromTransformName()
        {
            // We assign the exact name in fromCharacter variable, just in case we want to search that object somehow later
            fromCharacter = fromTransform.name;
            // We set to empty the transfom in order to empty some memory
            fromTransform = null;
        }

        /// <summary>
        /// Assignates the To transorm name.
        /// </summary>
        public void AssignToTransformName()
        {
            // Only the object's name is kept, so the target is found again by name later; the
            // transform reference is cleared and it becomes the target only through toObject.
            toObject = toTransform.name;
            toTransform = null;
        }


        /// <summary>
        /// Emptys the fromTransform field and makes fromPlayer = false, fromCharacter ""
        /// </summary>
        public void DeleteFrom()
        {
            fromPlayer = false;
            fromCharacter = "";
            fromTransform = null;
        }

        /// <summary>
        /// Emptys the toSomething fields and makes toPlayer = false, toObject ""
        /// </summary>
        public void DeleteTo()
        {
            toPlayer = false;
            toObject = "";
            toTransform = null;
        }

        /// <summary>
        /// If action has no name, or no transform, we return false
        /// </summary>
        /// <returns></returns>
        public bool HasAllParams()
        {
            // If the "from something" has no name nor transform, it is useless (because it will be always neccesary) so we return false
            if (!fromPlayer && fromCharacter.Length == 0 && fromTransform == null)
                return false;

            // If is a LOOK, and it has no name or transform, we just can unlook, and it is useless, then we return false
            if (actionType == CharacterControlAction.LOOK && !toPlayer && toObject.Length == 0 && toTransform == null)
                return false;

            return true;
        }

        /// <summary>
        /// Returns if we have to show the From fields for the editor. True unless the player is the source
        /// </summary>
        /// <returns></returns>
        public bool ShowFromCharacters()
        {
            return !fromPlayer;
        }

        /// <summary>
        /// Returns if we have to show the To fields for the editor. True unless the player is the target
        /// </summary>
        /// <returns></returns>
        public bool ShowToObjects()
        {
            return !toPlayer;
        }

        /// <summary>
        /// The To fields matter only for LOOK, matching the check in HasAllParams and the wipe in
        /// OnControlChanged.
        /// </summary>
        public bool ShowToDestination()
        {
            return actionType == CharacterControlAction.LOOK;
        }

        /// <summary>
        /// STOPLOOK must carry no target, so the To side is wiped whenever the action changes to
        /// it; switching back to LOOK leaves it empty and HasAllParams returns false until a target
        /// is set again.
        /// </summary>
        public void OnControlChanged()
        {
            // If it has a STOPLOOK, you cannot not look to anyone (otherwise the do not stop looking: they don't look)
            if (actionType == CharacterControlAction.STOPLOOK)
            {
                toPlayer = false;
                toTransform = null;
                toObject = "";
            }
        }

        #region INotificationOptionProvider
        /// <summary>
        /// Each flag maps to one Timeline option and both can combine; with both false no flags are
        /// set, so the marker fires on every pass and only in play mode.
        /// </summary>
        NotificationFlags INotificationOptionProvider.flags { get => (emitOnce ? NotificationFlags.TriggerOnce : 0) | (emitInEditor ? NotificationFlags.TriggerInEditMode : 0); }
        #endregion

        #region Custom Style
        /// <summary>
        /// PropertyName() is the default value, so every marker of this type shares the same
        /// notification id and receivers must tell them apart by type, not id.
        /// </summary>
        private readonly PropertyName bod = new PropertyName(); // default

        public PropertyName id { get => bod; }
        #endregion
    }
}
