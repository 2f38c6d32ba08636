/*
 * Shows a combat scene's battle guides as colored markers in a 3D view, and turns its
 * render-texture camera on or off depending on whether any active combat scene is a translated
 * fight. The class registers itself as the static instance in Awake before running the base setup.
 * UpdateBattleScenePoints hides every marker, then lights one marker per existing guide, split by
 * camp. TryEnableRtCam scans all combat scenes to decide between showing and hiding the view.
 */
using UnityEngine;
using IFSCL.VirtualWorld;

namespace IFSCL.AbstractWorld
{
    public class ReplikaFactoryBattle3D : Camera3D_Manager
    {
        /// <summary>
        /// The new keyword hides the base class's static instance. It is set in Awake, so callers
        /// reach this subclass through it.
        /// </summary>
        public static new ReplikaFactoryBattle3D instance;
        public Transform battleSceneCamPivot;
        public SpriteRenderer[] battleSceneXanaPoints;
        public SpriteRenderer[] battleSceneJeremyPoints;
        public override void Awake()
        {
            instance = this;
            base.Awake();
        }
        public void UpdateBattleScenePoints(CombatScene _cs)
        {
            // Every marker is reset first, so markers for guides that no longer exist do not stay
            // visible from the previous call.
            foreach (SpriteRenderer guide in battleSceneXanaPoints)
            {
                guide.enabled = false;
            }
            foreach (SpriteRenderer guide in battleSceneJeremyPoints)
            {
                guide.enabled = false;
            }
            // Each camp has its own counter, and each existing guide takes the next free marker of
            // its camp. For example, two Jeremie guides and one Xana guide light Jeremy markers 0
            // and 1 and Xana marker 0. An array with fewer markers than guides in that camp makes
            // the indexing throw.
            int xanaPointsPerso = 0;
            int jeremyPointsPerso = 0;
            foreach (BattleGuide guide in _cs.allBattleGuides)
            {
                if (guide.DoExists())
                {
                    if (guide.camp == Camp.JEREMIE)
                    {
                        battleSceneJeremyPoints[jeremyPointsPerso].enabled = true;
                        // The marker takes the plan sprite color of the ReplikaGuide found for the
                        // linked guide. It falls back to white when there is no link or no match.
                        if (guide.linkedGuide != null && ReplikaGuide.GetByLGuide(guide.linkedGuide) != null)
                        {
                            battleSceneJeremyPoints[jeremyPointsPerso].color = ReplikaGuide.GetByLGuide(guide.linkedGuide).planSprite.color;
                        }
                        else
                        {
                            battleSceneJeremyPoints[jeremyPointsPerso].color = Color.white;
                        }
                        jeremyPointsPerso++;
                    }
                    else if (guide.camp == Camp.XANA)
                    {
                        battleSceneXanaPoints[xanaPointsPerso].enabled = true;
                        if (guide.linkedGuide != null && ReplikaGuide.GetByLGuide(guide.linkedGuide) != null)
                        {
                            battleSceneXanaPoints[xanaPointsPerso].color = ReplikaGuide.GetByLGuide(guide.linkedGuide).planSprite.color;
                        }
                        else
                        {
                            battleSceneXanaPoints[xanaPointsPerso].color = Color.white;
                        }
                        xanaPointsPerso++;
                    }
                }
            }
        }

        public override void TryEnableRtCam()
        {
            // Without a render camera, the method returns before calling Show or Hide.
            if (rtCam == null)
                return;
            Debug.Log("ReplikaFactoryBattle3D TEST");
            foreach (CombatScene cs in CombatScene.liste)
            {
                // The first active translated fight is enough to enable the camera, show the view
                // and return. The camera is disabled and the view hidden only when no combat scene
                // matches.
                if (cs.translatedFight && cs.gameObject.activeSelf)
                {
                    rtCam.enabled = true;
                    Debug.Log("ReplikaFactoryBattle3D SHOW");
                    Show(true);
                    return;
                }
            }
            rtCam.enabled = false;
            Debug.Log("ReplikaFactoryBattle3D HIDE");
            Hide(true);
        }
    }
}
