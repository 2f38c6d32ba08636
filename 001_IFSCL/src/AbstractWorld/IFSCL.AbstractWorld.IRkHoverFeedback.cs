/*
 * Interface for hover feedback: Init receives a Camera, and it shows a ReplikaFactoryElement on
 * map or on plan, or text at a Vector3, and can hide or deselect.
 */
using UnityEngine;

namespace IFSCL.AbstractWorld
{
    public interface IRkHoverFeedback
    {
        void Init(Camera _faceCam);
        void ShowOnMap(ReplikaFactoryElement _e);
        void ShowOnPlan(ReplikaFactoryElement _e);
        void Deselect();
        void OnUnlockingDoorsStarted();
        void Show(Vector3 _position, string _txt);
        void Hide(bool direct, bool fallBackToPrevious = false);
    }
}
