/*
 * Base camera activation for a location: in play mode it logs the object's name, then shows this
 * location on the laptop when a LaptopDynamic instance is set.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Cinemachine;
using UnityEngine.Playables;
using UnityEngine.Serialization;
using IFSCL.Programs;
using IFSCL.Cutscenes;


namespace IFSCL.RealWorld
{
    public class LocManager : MonoBehaviour
    {
        public virtual void OnActiveCamera()
        {
            if (Application.isPlaying)
                DebugLogList.LogRealPlayer("missing" + name);

            if (LaptopDynamic.instance)
                LaptopDynamic.instance.OnDisplayLocation(locConfig.location);



        }
    }
}
