/*
 * Marks a scene point that, when Call runs with a warrior target set, spawns copies of the chosen
 * life form on territory t near the marker and orders them to harass that target; in the editor it
 * renames itself after its settings.
 */
using UnityEngine;
using LanvoVo;

namespace IFSCL.VirtualWorld
{
    public class SpawnPointVirtual : LanvoVo.TargetMarker
    {
        public TerritoireChoix t;
        public RefLyokoLife spawnType;
        public int copies;
        public RefLyokoLife warriorTarget;

        public override void Start()
        {
            this.gameObject.SetLayer(IFSCL.LayerMaskParameterList.instance.triggerLayerID, true);
        }

        public void Call()
        {
            if (warriorTarget != null)
            {
                Vector3 realPos_ = this.gameObject.transform.InverseTransformPoint(Territoire.GetByName(t.ToString()).gameObject.transform.position);
                Debug.Log("localPos=" + realPos_.ToString());
                // Negates x and z but keeps y, so a local offset of (2,1,-3) becomes (-2,1,3)
                // before CRDManager.C uses it.
                realPos_ = new Vector3(realPos_.x * -1, realPos_.y, realPos_.z * -1);
                Debug.Log("localPosFixed=" + realPos_.ToString());
                LyokoGuide.Create(spawnType.nom, CRDManager.C(Territoire.GetByName(t.ToString()), realPos_, false),
                    copies, false, false, false, null,null).GiveHarassOrder(warriorTarget.nom);
            }
        }

        public void OnValidate()
        {
            // Skips renaming when the object's scene has no name.
            if (this.gameObject.scene.name == null)
            {
                return;
            }
            this.name = "SPV_" + spawnType.nom+"_"+copies.ToString();
        }
    }
}
