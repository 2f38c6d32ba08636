/*
 * Shows a 3D model of the program stored on a CD inside a camera view tied to one target OS, and
 * keeps static references to its player instances. Awake stores the instance in a static slot
 * picked by its osTarget, then runs the base camera setup; GetByOS reads those slots back.
 * SetProgramVisual hides every program model and then shows the one that matches a CD content
 * type.
 */
using IFSCL.RealWorld;
using IFSCL.RealWorld.Inventory;
using UnityEngine;

namespace IFSCL.AbstractWorld {
    public class CdPlayer3D : Camera3D_Manager {

        public static CdPlayer3D PCPlayer3D;
        public static CdPlayer3D ScPlayer3D;
        public static CdPlayer3D LpPlayer3D;
        
        /// <summary>
        /// Set per instance; Awake reads it to choose which static slot this player fills.
        /// </summary>
        public OSTarget osTarget;
        public RenderTexture renderTexture;

        public GameObject skid;
        public GameObject dnaStrand;
        public GameObject reboot;
        public GameObject multiagent;
        public GameObject liberator;
        public GameObject fexpress;
        

        /// <summary>
        /// Returns the instance that Awake registered for the given target, or null for any other
        /// value or before that instance has awoken.
        /// </summary>
        public static CdPlayer3D GetByOS(OSTarget _os) {
            switch (_os) {
                case OSTarget.SC:
                    return PCPlayer3D;
                case OSTarget.SC:
                    return ScPlayer3D;
                case OSTarget.SC:
                    return LpPlayer3D;
                default:
                    return null;
            }
        }
        
        /// <summary>
        /// Registration happens before base.Awake, so the slot is filled even if the base setup
        /// goes wrong.
        /// </summary>
        public override void Awake() {
            
            switch (osTarget) {
                case OSTarget.SC:
                    PCPlayer3D = this;
                    break;
                case OSTarget.SC:
                    ScPlayer3D = this;
                    break;
                case OSTarget.SC:
                    LpPlayer3D = this;
                    break;
            }

            

            base.Awake();
        }

        /// <summary>
        /// Hiding all six models first leaves at most one visible; for example, supersonarMk2 turns
        /// off everything and then shows only skid. NONE leaves all six hidden.
        /// </summary>
        public void SetProgramVisual(CdContentType _standaloneProgram) {
            skid.SetActive(false);
            dnaStrand.SetActive(false);
            liberator.SetActive(false);
            reboot.SetActive(false);
            multiagent.SetActive(false);
            fexpress.SetActive(false);
            
             switch (_standaloneProgram) {
                  case CdContentType.supersonar:
                  case CdContentType.supersonarMk2:
                      skid.SetActive(true);
                      break;
                  
                  case CdContentType.reboot:
                      reboot.SetActive(true);
                      break;
                  
                  case CdContentType.antiXana:
                  case CdContentType.antiXanaMk2:
                  case CdContentType.antiXanaMk13:
                      multiagent.SetActive(true);
                      break;

                  case CdContentType.codeLiberator:
                      liberator.SetActive(true);
                      break;

                  case CdContentType.frontierExpress:
                      fexpress.SetActive(true);
                      break;

                  case CdContentType.NONE:
                      break;
                  
                  // Any other type shows the DNA strand only when InventoryUtils.IsMaterCd accepts
                  // it, and otherwise shows nothing.
                  default: {
                      if (InventoryUtils.IsMaterCd(_standaloneProgram))
                      {
                          dnaStrand.SetActive(true);
                      }
                  } break;
             }
             
        }
    }
}
