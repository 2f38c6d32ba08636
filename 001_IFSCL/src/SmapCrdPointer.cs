/*
 * Relays hover, exit and click events on this 3D element to the sea map program's graph, passing
 * its own game object to identify which item was touched.
 */
using UnityEngine;
using IFSCL.Programs;
namespace IFSCL
{
    public class SmapCrdPointer : UI3D_Element
    {
        public override void OnMouseOverRaycast() { base.OnMouseOverRaycast();  ProgramsF.GetA_SC<PrgSeaMap>().graph.OnOverObject(gameObject); }
        public override void OnMouseExitRaycast() { base.OnMouseExitRaycast();  ProgramsF.GetA_SC<PrgSeaMap>().graph.OnExitObject(gameObject); }
        /// <summary>
        /// Every button and click count selects the object alike, because the three flags are never
        /// read.
        /// </summary>
        public override void OnMouseDownRaycast(bool isDoubleClick, bool isRight, bool isLeft) { ProgramsF.GetA_SC<PrgSeaMap>().graph.OnSelectObject(gameObject); }
    }
}
