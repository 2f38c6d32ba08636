/*
 * Core element on the virtual map. Init links the minimap card, finds the owning Territoire, and
 * hooks click-follow to the map's RTS camera. Hovering and starting a follow both refresh and show
 * the minimap card. A left click makes the map camera follow the core and centers the SC VMap
 * program on it.
 */
using IFSCL.UI;
using UnityEngine;
using RTSCam;
using UnityEngine.Serialization;
using IFSCL.Programs;

namespace IFSCL.VirtualWorld
{

    //Commun à toutes les cartes ; Core
    public class CarthageCore : CarthageElement
    {

        [FormerlySerializedAs("miniCarteC")]
        public MiniCarteCore miniCarte;
        [FormerlySerializedAs("coreRegenFX")]
        public GameObject regenFX;


        public override void Init()
        {
            miniCarte.Setup(this);

            // The search includes inactive objects. If neither search finds a Territoire, none is
            // set.
            if (GetComponentInParent<Territoire>(true) != null)
            {
                SetTerritoire(GetComponentInParent<Territoire>(true));
            }
            else
            {
                if (transform.parent.GetComponentInParent<Territoire>(true) != null)
                {
                    SetTerritoire(transform.parent.GetComponentInParent<Territoire>(true));
                }
            }

            // Needs a FollowOnClick component here and an existing VmapCam instance. base.Init
            // runs only after this wiring is done.
            GetComponent<FollowOnClick>().SetRtsCamera(VmapCam.instance.rtCam.GetComponent<RtsCamera>());


            base.Init();
        }

        public override void OnMouseOverRaycast()
        {
            base.OnMouseOverRaycast();
            miniCarte.UpdateArt();
            miniCarte.Appear(false);
        }
        public override void OnMouseDownRaycast(bool isDoubleClick, bool isRight, bool isLeft)
        {
            if (isLeft)
            {

                // Follows the core transform held in VarG.carthageParam, not this object's own
                // transform.
                VmapCam.DoFollow(VarG.carthageParam.core.transform, true);
                ProgramsF.GetAByOS<PrgVMap>(OSTarget.SC).Centrer(this);

            }
        }
        /// <summary>
        /// Virtual; the base version returns the position relative to the parent.
        /// </summary>
        public virtual Vector3 GetPosToVirt()
        {
            return transform.localPosition;
        }
        public override void OnFollowStart()
        {
            base.OnFollowStart();
            miniCarte.UpdateArt();
            miniCarte.Appear(false);
        }
    }
}
