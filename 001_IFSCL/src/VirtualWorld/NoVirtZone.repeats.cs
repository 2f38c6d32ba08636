/*
 * Five static factories each clone a loaded prefab under the given parent transform, take its
 * NoVirtZone component, and fill in the linked element, element type and territoire before
 * returning it. They differ in the loader and asset used, the element type set, the territoire
 * call made, and whether the clone ends up active. Elevator and virt zones are switched on at
 * once. Closed, marked and posted zones start inactive, so a caller must activate them before they
 * take part in the scene.
 */
using System.Collections.Generic;
using UnityEngine;

namespace IFSCL.VirtualWorld
{
    /// <summary>
    /// A zone is a LyokoElement placed in a territoire, with a radius taken from its own scale.
    /// Whether it applies depends on the state of linkedElement at the moment of the query, not at
    /// creation, so a tower changing sides takes effect at the next query without rebuilding the
    /// zone.
    /// </summary>
    public class NoVirtZone : LyokoElement
    {
        public static NoVirtZone CreateElevator(Transform attachTo, Territoire t, LyokoElement _linked)
        {
            // The asset is cast with as and the clone is queried with GetComponent, so the asset
            // must be a GameObject that carries a NoVirtZone component. The clone becomes a child
            // of attachTo.
            NoVirtZone noVirtZone = UnityEngine.Object.Instantiate<GameObject>(GameSceneData.LoadAsset("ShouldTheElevatorMove") as GameObject, attachTo).GetComponent<NoVirtZone>();
            noVirtZone.linkedElement = _linked;
            noVirtZone.elementType = ElementTypes.platform;
            // Each factory makes a different territoire call here (Assign, Apply, Bind or Set), so
            // changing one of them leaves the other paths unchanged.
            noVirtZone.AssignTerritoire(t);
            noVirtZone.gameObject.SetActive(true);
            return noVirtZone;
        }
        public static NoVirtZone CreateVirt(Transform attachTo, Territoire t, LyokoElement _linked)
        {
            NoVirtZone noVirtZone = UnityEngine.Object.Instantiate<GameObject>(GameSceneData.LoadObject("virt") as GameObject, attachTo).GetComponent<NoVirtZone>();
            noVirtZone.linkedElement = _linked;
            noVirtZone.elementType = ElementTypes.Tour;
            noVirtZone.AssignTerritoire(t);
            noVirtZone.gameObject.SetActive(true);
            return noVirtZone;
        }
        public static NoVirtZone CreateClosed(Transform attachTo, Territoire t, LyokoElement _linked)
        {
            NoVirtZone noVirtZone = UnityEngine.Object.Instantiate<GameObject>(GameSceneData.LoadResource("OnMcDoorsClosed_IfNoHumanRemaining") as GameObject, attachTo).GetComponent<NoVirtZone>();
            noVirtZone.linkedElement = _linked;
            noVirtZone.elementType = ElementTypes.platform;
            noVirtZone.ApplyTerritoire(t);
            noVirtZone.gameObject.SetActive(false);
            return noVirtZone;
        }
        public static NoVirtZone CreateMarked(Transform attachTo, Territoire t, LyokoElement _linked)
        {
            NoVirtZone noVirtZone = UnityEngine.Object.Instantiate<GameObject>(GameSceneData.LoadResource("[X]") as GameObject, attachTo).GetComponent<NoVirtZone>();
            noVirtZone.linkedElement = _linked;
            // Only the marked zone is typed as time. The others are platform, or Tour for the virt
            // zone.
            noVirtZone.elementType = ElementTypes.time;
            noVirtZone.BindTerritoire(t);
            noVirtZone.gameObject.SetActive(false);
            return noVirtZone;
        }
        public static NoVirtZone CreatePosted(Transform attachTo, Territoire t, LyokoElement _linked)
        {
            NoVirtZone noVirtZone = UnityEngine.Object.Instantiate<GameObject>(GameSceneData.LoadPrefab("POST") as GameObject, attachTo).GetComponent<NoVirtZone>();
            noVirtZone.linkedElement = _linked;
            noVirtZone.elementType = ElementTypes.platform;
            noVirtZone.SetTerritoire(t);
            noVirtZone.gameObject.SetActive(false);
            return noVirtZone;
        }
    }
}
