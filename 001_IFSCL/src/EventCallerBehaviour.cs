/*
 * Timeline behaviour whose only data is a CineEvent held by its playable.
 */
using System;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Timeline;

namespace IFSCL
{
    [Serializable]
    public class EventCallerBehaviour : PlayableBehaviour
    {
        public CineEvent cineEvent;
    }
}
