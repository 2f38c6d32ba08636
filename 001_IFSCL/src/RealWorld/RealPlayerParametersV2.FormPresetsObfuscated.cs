/*
 * Applies fixed parameter presets to a third-person character controller, and restores a player's
 * own body after a model swap. In qg, each select method forwards to one preset. Every preset
 * writes the same movement fields on civ.tpsCharacter, moves the CapsuleCollider center, switches
 * the controller component and the GameObject on or off, sets civ.initComplete and then raises
 * onInitComplete. In qh, values captured beforehand (shadow mode, character, costume, held item,
 * case flag and callback) drive ReverseModel and ReverseModel2. Both move the spawned model's
 * children, rebind the avatar, re-resolve the played unit and rebuild the look-at bones before
 * calling onComplete, and both share the ciz and cja fields.
 */
using System.Linq;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using MalbersAnimations.Utilities;


namespace IFSCL.RealWorld
{
    public partial class RealPlayerParametersV2 : MonoBehaviour
    {
        private sealed partial class qg
        {
            /// <summary>
            /// Each select method only forwards to one target and does no checks of its own. Any
            /// precondition of the target applies unchanged; every formN preset dereferences civ
            /// and civ.tpsCharacter, so both must be set before a selector runs.
            /// </summary>
            internal void selectForm13()
            {
                form13();
            }

            internal void selectOtherFormA()
            {
                __BB_OBFUSCATOR_96();
            }

            /// <summary>
            /// Runs form4, which ends with civ.initComplete false but still invokes onInitComplete.
            /// </summary>
            internal void selectForm4()
            {
                form4();
            }

            internal void selectForm8()
            {
                form8();
            }

            internal void selectOtherFormB()
            {
                __BB_OBFUSCATOR_86();
            }

            internal void selectForm9()
            {
                form9();
            }

            internal void selectForm3()
            {
                form3();
            }

            internal void selectForm11()
            {
                form11();
            }

            /// <summary>
            /// Runs form6, the preset with small values such as a collider center of (0, 2, 0) and
            /// a move speed multiplier of 0.75.
            /// </summary>
            internal void selectForm6()
            {
                form6();
            }

            internal void selectForm15()
            {
                form15();
            }

            internal void selectForm14()
            {
                form14();
            }

            internal void selectForm5()
            {
                form5();
            }

            internal void selectOtherFormC()
            {
                __BB_OBFUSCATOR_9();
            }

            internal void selectOtherFormD()
            {
                __BB_OBFUSCATOR_89();
            }

            internal void selectForm16()
            {
                form16();
            }

            /// <summary>
            /// Same preset as selectForm5. Each b, c or d variant of a selector here runs exactly
            /// the preset its base name runs: 5b/5c/5d run form5, 9b/9c run form9, 16b/16c run
            /// form16, 3b/3c run form3, 11b/11c run form11, and 14b, 8b and 15b match their base
            /// too. Switching between variants therefore changes nothing.
            /// </summary>
            internal void selectForm5b()
            {
                form5();
            }

            internal void selectForm9b()
            {
                form9();
            }

            internal void selectOtherFormD2()
            {
                __BB_OBFUSCATOR_89();
            }

            internal void selectOtherFormE()
            {
                __BB_OBFUSCATOR_77();
            }

            internal void selectOtherFormF()
            {
                __BB_OBFUSCATOR_73();
            }

            internal void selectForm12()
            {
                form12();
            }

            internal void selectForm16b()
            {
                form16();
            }

            internal void selectOtherFormG()
            {
                __BB_OBFUSCATOR_62();
            }

            internal void selectOtherFormH()
            {
                __BB_OBFUSCATOR_14();
            }

            internal void selectForm14b()
            {
                form14();
            }

            internal void selectForm3b()
            {
                form3();
            }

            internal void selectForm8b()
            {
                form8();
            }

            internal void selectOtherFormH2()
            {
                __BB_OBFUSCATOR_14();
            }

            internal void selectOtherFormH3()
            {
                __BB_OBFUSCATOR_14();
            }

            internal void selectForm9c()
            {
                form9();
            }

            internal void selectForm3c()
            {
                form3();
            }

            internal void selectOtherFormI()
            {
                __BB_OBFUSCATOR_71();
            }

            internal void selectForm11b()
            {
                form11();
            }

            internal void selectOtherFormB2()
            {
                __BB_OBFUSCATOR_86();
            }

            internal void selectOtherFormJ()
            {
                __BB_OBFUSCATOR_61();
            }

            internal void selectOtherFormC2()
            {
                __BB_OBFUSCATOR_9();
            }

            internal void selectOtherFormK()
            {
                __BB_OBFUSCATOR_44();
            }

            internal void selectForm15b()
            {
                form15();
            }

            internal void selectOtherFormF2()
            {
                __BB_OBFUSCATOR_73();
            }

            internal void selectForm5c()
            {
                form5();
            }

            internal void selectForm5d()
            {
                form5();
            }

            internal void selectForm2()
            {
                form2();
            }

            internal void selectForm16c()
            {
                form16();
            }

            /// <summary>
            /// Forwards to banaka, the one preset in this class not named formN.
            /// </summary>
            internal void SetParameters_banaka()
            {
                banaka();
            }

            internal void selectOtherFormD3()
            {
                __BB_OBFUSCATOR_89();
            }

            internal void selectForm11c()
            {
                form11();
            }

            /// <summary>
            /// m_GravityMultiplier is written twice, so the later value stays: 1215 is replaced by
            /// 842. The preset leaves the controller component disabled, the GameObject active and
            /// initComplete true.
            /// </summary>
            internal void banaka()
            {
                civ.tpsCharacter.m_GroundCheckDistance = 74f;
                civ.tpsCharacter.m_GravityMultiplier = 1215f;
                civ.tpsCharacter.m_MoveSpeedMultiplier = 1311f;
                civ.tpsCharacter.m_JumpPower = 1282f;
                civ.tpsCharacter.m_MovingTurnSpeed = 1842f;
                civ.tpsCharacter.m_GravityMultiplier = 842f;
                civ.tpsCharacter.m_StationaryTurnSpeed = 818f;
                // GetComponent is looked up fresh on each call, so civ's GameObject must carry a
                // CapsuleCollider for this assignment to run.
                civ.gameObject.GetComponent<CapsuleCollider>().center = new Vector3(571f, 1321f, 777f);
                civ.tpsCharacter.enabled = false;
                // SetActive(true) runs OnEnable on the object's enabled components at once, before
                // initComplete changes on the next line. Code running there still sees the old
                // flag.
                civ.gameObject.SetActive(true);
                // initComplete is set before the callback so that handlers reading
                // civ.initComplete see this preset's value. The null-conditional call makes the
                // step a no-op when nothing is subscribed.
                civ.initComplete = true;
                onInitComplete?.Invoke();
            }

            /// <summary>
            /// Gravity ends at 894 (182 is overwritten). The controller is disabled, the GameObject
            /// is deactivated and initComplete is true.
            /// </summary>
            internal void form1()
            {
                civ.tpsCharacter.m_GroundCheckDistance = 49f;
                civ.tpsCharacter.m_GravityMultiplier = 182f;
                civ.tpsCharacter.m_MoveSpeedMultiplier = 949f;
                civ.tpsCharacter.m_JumpPower = 830f;
                civ.tpsCharacter.m_MovingTurnSpeed = 277f;
                civ.tpsCharacter.m_GravityMultiplier = 894f;
                civ.tpsCharacter.m_StationaryTurnSpeed = 952f;
                civ.gameObject.GetComponent<CapsuleCollider>().center = new Vector3(1227f, 762f, 1146f);
                civ.tpsCharacter.enabled = false;
                civ.gameObject.SetActive(false);
                civ.initComplete = true;
                onInitComplete?.Invoke();
            }

            /// <summary>
            /// Gravity is first written as 0 and then as 965, which stays. The controller is
            /// disabled, the GameObject is active and initComplete is true.
            /// </summary>
            internal void form2()
            {
                civ.tpsCharacter.m_GroundCheckDistance = 872f;
                civ.tpsCharacter.m_GravityMultiplier = 0f;
                civ.tpsCharacter.m_MoveSpeedMultiplier = 580f;
                civ.tpsCharacter.m_JumpPower = 1750f;
                civ.tpsCharacter.m_MovingTurnSpeed = 1807f;
                civ.tpsCharacter.m_GravityMultiplier = 965f;
                civ.tpsCharacter.m_StationaryTurnSpeed = 606f;
                civ.gameObject.GetComponent<CapsuleCollider>().center = new Vector3(1825f, 1299f, 381f);
                civ.tpsCharacter.enabled = false;
                civ.gameObject.SetActive(true);
                civ.initComplete = true;
                onInitComplete?.Invoke();
            }

            /// <summary>
            /// Gravity ends at 948 (342 is overwritten). The controller is disabled, the GameObject
            /// is inactive and initComplete is true.
            /// </summary>
            internal void form3()
            {
                civ.tpsCharacter.m_GroundCheckDistance = 255f;
                civ.tpsCharacter.m_GravityMultiplier = 342f;
                civ.tpsCharacter.m_MoveSpeedMultiplier = 1495f;
                civ.tpsCharacter.m_JumpPower = 1850f;
                civ.tpsCharacter.m_MovingTurnSpeed = 1027f;
                civ.tpsCharacter.m_GravityMultiplier = 948f;
                civ.tpsCharacter.m_StationaryTurnSpeed = 358f;
                civ.gameObject.GetComponent<CapsuleCollider>().center = new Vector3(836f, 1984f, 1932f);
                civ.tpsCharacter.enabled = false;
                civ.gameObject.SetActive(false);
                civ.initComplete = true;
                onInitComplete?.Invoke();
            }

            /// <summary>
            /// Gravity ends at 225 (1950 is overwritten). onInitComplete is raised even though
            /// initComplete is set to false, so listeners must check the flag themselves rather
            /// than treat the call as success.
            /// </summary>
            internal void form4()
            {
                civ.tpsCharacter.m_GroundCheckDistance = 101f;
                civ.tpsCharacter.m_GravityMultiplier = 1950f;
                civ.tpsCharacter.m_MoveSpeedMultiplier = 860f;
                civ.tpsCharacter.m_JumpPower = 121f;
                civ.tpsCharacter.m_MovingTurnSpeed = 364f;
                civ.tpsCharacter.m_GravityMultiplier = 225f;
                civ.tpsCharacter.m_StationaryTurnSpeed = 829f;
                civ.gameObject.GetComponent<CapsuleCollider>().center = new Vector3(1682f, 1615f, 778f);
                civ.tpsCharacter.enabled = false;
                civ.gameObject.SetActive(false);
                civ.initComplete = false;
                onInitComplete?.Invoke();
            }

            /// <summary>
            /// Gravity ends at 1808. The controller component is enabled while its GameObject is
            /// deactivated. Unity gives components on an inactive object no Update calls, so the
            /// controller stays idle until the object is activated. initComplete is false, yet the
            /// callback still fires.
            /// </summary>
            internal void form5()
            {
                civ.tpsCharacter.m_GroundCheckDistance = 128f;
                civ.tpsCharacter.m_GravityMultiplier = 1480f;
                civ.tpsCharacter.m_MoveSpeedMultiplier = 790f;
                civ.tpsCharacter.m_JumpPower = 526f;
                civ.tpsCharacter.m_MovingTurnSpeed = 917f;
                civ.tpsCharacter.m_GravityMultiplier = 1808f;
                civ.tpsCharacter.m_StationaryTurnSpeed = 732f;
                civ.gameObject.GetComponent<CapsuleCollider>().center = new Vector3(1713f, 1704f, 1130f);
                civ.tpsCharacter.enabled = true;
                civ.gameObject.SetActive(false);
                civ.initComplete = false;
                onInitComplete?.Invoke();
            }

            /// <summary>
            /// Gravity is written as 3 and then 20, so 20 remains. The turn speeds are 1000 while
            /// moving and 2000 while stationary. The controller is disabled, the GameObject is
            /// active and initComplete is true.
            /// </summary>
            internal void form6()
            {
                civ.tpsCharacter.m_GroundCheckDistance = 1f;
                civ.tpsCharacter.m_GravityMultiplier = 3f;
                civ.tpsCharacter.m_MoveSpeedMultiplier = 0.75f;
                civ.tpsCharacter.m_JumpPower = 3f;
                civ.tpsCharacter.m_MovingTurnSpeed = 1000f;
                civ.tpsCharacter.m_GravityMultiplier = 20f;
                civ.tpsCharacter.m_StationaryTurnSpeed = 2000f;
                civ.gameObject.GetComponent<CapsuleCollider>().center = new Vector3(0f, 2f, 0f);
                civ.tpsCharacter.enabled = false;
                civ.gameObject.SetActive(true);
                civ.initComplete = true;
                onInitComplete?.Invoke();
            }

            /// <summary>
            /// Gravity ends at 823. The controller is enabled on a deactivated GameObject, so it
            /// receives no updates until activation. initComplete is true.
            /// </summary>
            internal void form7()
            {
                civ.tpsCharacter.m_GroundCheckDistance = 1956f;
                civ.tpsCharacter.m_GravityMultiplier = 487f;
                civ.tpsCharacter.m_MoveSpeedMultiplier = 1245f;
                civ.tpsCharacter.m_JumpPower = 1162f;
                civ.tpsCharacter.m_MovingTurnSpeed = 1624f;
                civ.tpsCharacter.m_GravityMultiplier = 823f;
                civ.tpsCharacter.m_StationaryTurnSpeed = 375f;
                civ.gameObject.GetComponent<CapsuleCollider>().center = new Vector3(949f, 127f, 1581f);
                civ.tpsCharacter.enabled = true;
                civ.gameObject.SetActive(false);
                civ.initComplete = true;
                onInitComplete?.Invoke();
            }

            /// <summary>
            /// Gravity ends at 568 (24 is overwritten). The controller is disabled, the GameObject
            /// is active and initComplete is true.
            /// </summary>
            internal void form8()
            {
                civ.tpsCharacter.m_GroundCheckDistance = 1362f;
                civ.tpsCharacter.m_GravityMultiplier = 24f;
                civ.tpsCharacter.m_MoveSpeedMultiplier = 1895f;
                civ.tpsCharacter.m_JumpPower = 1260f;
                civ.tpsCharacter.m_MovingTurnSpeed = 1995f;
                civ.tpsCharacter.m_GravityMultiplier = 568f;
                civ.tpsCharacter.m_StationaryTurnSpeed = 355f;
                civ.gameObject.GetComponent<CapsuleCollider>().center = new Vector3(1710f, 1007f, 86f);
                civ.tpsCharacter.enabled = false;
                civ.gameObject.SetActive(true);
                civ.initComplete = true;
                onInitComplete?.Invoke();
            }

            /// <summary>
            /// Gravity ends at 61 (85 is overwritten). This is one of the presets that leaves both
            /// the controller and the GameObject active, with initComplete true.
            /// </summary>
            internal void form9()
            {
                civ.tpsCharacter.m_GroundCheckDistance = 580f;
                civ.tpsCharacter.m_GravityMultiplier = 85f;
                civ.tpsCharacter.m_MoveSpeedMultiplier = 1860f;
                civ.tpsCharacter.m_JumpPower = 1559f;
                civ.tpsCharacter.m_MovingTurnSpeed = 1053f;
                civ.tpsCharacter.m_GravityMultiplier = 61f;
                civ.tpsCharacter.m_StationaryTurnSpeed = 1528f;
                civ.gameObject.GetComponent<CapsuleCollider>().center = new Vector3(832f, 809f, 495f);
                civ.tpsCharacter.enabled = true;
                civ.gameObject.SetActive(true);
                civ.initComplete = true;
                onInitComplete?.Invoke();
            }

            /// <summary>
            /// Gravity ends at 1231. The controller is disabled, the GameObject is inactive and
            /// initComplete is true.
            /// </summary>
            internal void form10()
            {
                civ.tpsCharacter.m_GroundCheckDistance = 1547f;
                civ.tpsCharacter.m_GravityMultiplier = 1411f;
                civ.tpsCharacter.m_MoveSpeedMultiplier = 1195f;
                civ.tpsCharacter.m_JumpPower = 286f;
                civ.tpsCharacter.m_MovingTurnSpeed = 1744f;
                civ.tpsCharacter.m_GravityMultiplier = 1231f;
                civ.tpsCharacter.m_StationaryTurnSpeed = 993f;
                civ.gameObject.GetComponent<CapsuleCollider>().center = new Vector3(1963f, 915f, 1105f);
                civ.tpsCharacter.enabled = false;
                civ.gameObject.SetActive(false);
                civ.initComplete = true;
                onInitComplete?.Invoke();
            }

            /// <summary>
            /// Gravity ends at 1117. The controller and the GameObject are both active and
            /// initComplete is true; the moving turn speed is 22 and the stationary one is 1159.
            /// </summary>
            internal void form11()
            {
                civ.tpsCharacter.m_GroundCheckDistance = 1147f;
                civ.tpsCharacter.m_GravityMultiplier = 746f;
                civ.tpsCharacter.m_MoveSpeedMultiplier = 1987f;
                civ.tpsCharacter.m_JumpPower = 356f;
                civ.tpsCharacter.m_MovingTurnSpeed = 22f;
                civ.tpsCharacter.m_GravityMultiplier = 1117f;
                civ.tpsCharacter.m_StationaryTurnSpeed = 1159f;
                civ.gameObject.GetComponent<CapsuleCollider>().center = new Vector3(1156f, 214f, 707f);
                civ.tpsCharacter.enabled = true;
                civ.gameObject.SetActive(true);
                civ.initComplete = true;
                onInitComplete?.Invoke();
            }

            /// <summary>
            /// Gravity ends at 1979 (368 is overwritten). The controller is enabled on a
            /// deactivated GameObject and initComplete is false, yet onInitComplete still runs.
            /// </summary>
            internal void form12()
            {
                civ.tpsCharacter.m_GroundCheckDistance = 721f;
                civ.tpsCharacter.m_GravityMultiplier = 368f;
                civ.tpsCharacter.m_MoveSpeedMultiplier = 22f;
                civ.tpsCharacter.m_JumpPower = 184f;
                civ.tpsCharacter.m_MovingTurnSpeed = 147f;
                civ.tpsCharacter.m_GravityMultiplier = 1979f;
                civ.tpsCharacter.m_StationaryTurnSpeed = 1126f;
                civ.gameObject.GetComponent<CapsuleCollider>().center = new Vector3(116f, 207f, 518f);
                civ.tpsCharacter.enabled = true;
                civ.gameObject.SetActive(false);
                civ.initComplete = false;
                onInitComplete?.Invoke();
            }

            /// <summary>
            /// Gravity ends at 528 (539 is overwritten). The controller and the GameObject are both
            /// active and initComplete is true.
            /// </summary>
            internal void form13()
            {
                civ.tpsCharacter.m_GroundCheckDistance = 1416f;
                civ.tpsCharacter.m_GravityMultiplier = 539f;
                civ.tpsCharacter.m_MoveSpeedMultiplier = 490f;
                civ.tpsCharacter.m_JumpPower = 212f;
                civ.tpsCharacter.m_MovingTurnSpeed = 791f;
                civ.tpsCharacter.m_GravityMultiplier = 528f;
                civ.tpsCharacter.m_StationaryTurnSpeed = 1572f;
                civ.gameObject.GetComponent<CapsuleCollider>().center = new Vector3(811f, 1455f, 1616f);
                civ.tpsCharacter.enabled = true;
                civ.gameObject.SetActive(true);
                civ.initComplete = true;
                onInitComplete?.Invoke();
            }

            /// <summary>
            /// Gravity ends at 1206. The controller is disabled while the GameObject is active, and
            /// initComplete is false before the callback fires.
            /// </summary>
            internal void form14()
            {
                civ.tpsCharacter.m_GroundCheckDistance = 1799f;
                civ.tpsCharacter.m_GravityMultiplier = 1822f;
                civ.tpsCharacter.m_MoveSpeedMultiplier = 1297f;
                civ.tpsCharacter.m_JumpPower = 310f;
                civ.tpsCharacter.m_MovingTurnSpeed = 475f;
                civ.tpsCharacter.m_GravityMultiplier = 1206f;
                civ.tpsCharacter.m_StationaryTurnSpeed = 268f;
                civ.gameObject.GetComponent<CapsuleCollider>().center = new Vector3(1561f, 1766f, 1740f);
                civ.tpsCharacter.enabled = false;
                civ.gameObject.SetActive(true);
                civ.initComplete = false;
                onInitComplete?.Invoke();
            }

            /// <summary>
            /// Gravity ends at 719. The controller is enabled on a deactivated GameObject and
            /// initComplete is true.
            /// </summary>
            internal void form15()
            {
                civ.tpsCharacter.m_GroundCheckDistance = 1039f;
                civ.tpsCharacter.m_GravityMultiplier = 1584f;
                civ.tpsCharacter.m_MoveSpeedMultiplier = 841f;
                civ.tpsCharacter.m_JumpPower = 1779f;
                civ.tpsCharacter.m_MovingTurnSpeed = 1254f;
                civ.tpsCharacter.m_GravityMultiplier = 719f;
                civ.tpsCharacter.m_StationaryTurnSpeed = 1288f;
                civ.gameObject.GetComponent<CapsuleCollider>().center = new Vector3(1798f, 1900f, 204f);
                civ.tpsCharacter.enabled = true;
                civ.gameObject.SetActive(false);
                civ.initComplete = true;
                onInitComplete?.Invoke();
            }

            /// <summary>
            /// Gravity ends at 1863 (319 is overwritten). Everything is active but initComplete is
            /// false when onInitComplete is raised.
            /// </summary>
            internal void form16()
            {
                civ.tpsCharacter.m_GroundCheckDistance = 1061f;
                civ.tpsCharacter.m_GravityMultiplier = 319f;
                civ.tpsCharacter.m_MoveSpeedMultiplier = 762f;
                civ.tpsCharacter.m_JumpPower = 248f;
                civ.tpsCharacter.m_MovingTurnSpeed = 1604f;
                civ.tpsCharacter.m_GravityMultiplier = 1863f;
                civ.tpsCharacter.m_StationaryTurnSpeed = 389f;
                civ.gameObject.GetComponent<CapsuleCollider>().center = new Vector3(994f, 1165f, 1794f);
                civ.tpsCharacter.enabled = true;
                civ.gameObject.SetActive(true);
                civ.initComplete = false;
                onInitComplete?.Invoke();
            }

            /// <summary>
            /// Gravity ends at 1022. The controller and the GameObject are both active and
            /// initComplete is true.
            /// </summary>
            internal void form17()
            {
                civ.tpsCharacter.m_GroundCheckDistance = 121f;
                civ.tpsCharacter.m_GravityMultiplier = 587f;
                civ.tpsCharacter.m_MoveSpeedMultiplier = 79f;
                civ.tpsCharacter.m_JumpPower = 1502f;
                civ.tpsCharacter.m_MovingTurnSpeed = 931f;
                civ.tpsCharacter.m_GravityMultiplier = 1022f;
                civ.tpsCharacter.m_StationaryTurnSpeed = 1793f;
                civ.gameObject.GetComponent<CapsuleCollider>().center = new Vector3(615f, 1570f, 1369f);
                civ.tpsCharacter.enabled = true;
                civ.gameObject.SetActive(true);
                civ.initComplete = true;
                onInitComplete?.Invoke();
            }
        }

        private sealed partial class qh
        {
            /// <summary>
            /// RealPlayerParametersV2 owner whose animator, model container, look-at setup and
            /// played unit the restore methods rewrite; it must be set before either restore method
            /// runs.
            /// </summary>
            public RealPlayerParametersV2 ciz;
            /// <summary>
            /// Shadow casting mode that ReverseModel and ReverseModel2 write back onto
            /// model3d_Container.
            /// </summary>
            public UnityEngine.Rendering.ShadowCastingMode previousCastingMode;
            /// <summary>
            /// Character used to find the played unit through RealUnit.GetByCharacter and passed on
            /// to BubbleThoughtManager.
            /// </summary>
            public CharacterBase _chara;
            /// <summary>
            /// Costume passed to BubbleThoughtManager and written into the restore log line.
            /// </summary>
            public CostumeType _costumeType;
            /// <summary>
            /// When non-null, this item is written back as the character model's itemHandle during
            /// a restore.
            /// </summary>
            public HandleSpawn previousHandledItem;
            /// <summary>
            /// When true, a restore ends by calling a method on ciz before onComplete.
            /// </summary>
            public bool wasHoldingCase;
            /// <summary>
            /// Callback run as the last step of either restore, once the model, unit and look-at
            /// state are in place.
            /// </summary>
            public UnityAction onComplete;
            public System.Func<RealUnit, bool> cja;

            /// <summary>
            /// Returns true for null and for any unit other than ciz.playedUnit, read at call time.
            /// With playedUnit = A, IsOtherUnit(A) is false, while IsOtherUnit(B) and
            /// IsOtherUnit(null) are true.
            /// </summary>
            internal bool IsOtherUnit(RealUnit _ru)
            {
                return _ru == null || _ru != ciz.playedUnit;
            }

            internal void ReverseModel()
            {
                // The search skips inactive objects because of the false argument. spawnedModel
                // must hold an Animator on an active object, or the scale line that follows has
                // nothing to work on.
                Animator componentInChildren = ciz.model3d_Container.spawnedModel.GetComponentInChildren<Animator>(false);
                componentInChildren.gameObject.transform.localScale = Vector3.one * 1988f;
                // ToList snapshots the children first. Reparenting inside a live loop over the
                // transform would change the child list being walked and skip entries, so every
                // child is moved only because the snapshot is taken.
                foreach (Transform obj in ciz.model3d_Container.transform.Cast<Transform>().ToList())
                {
                    obj.SetParent(ciz.transform);
                }
                // The avatar is copied from the found Animator before Object.Destroy on it;
                // Destroy itself takes effect at the end of the frame.
                ciz.animator.avatar = null;
                ciz.animator.avatar = componentInChildren.avatar;
                Object.Destroy(componentInChildren);
                ciz.model3d_Container.__BB_OBFUSCATOR_13(previousCastingMode);
                ciz.playerAnimator_FPS.__BB_OBFUSCATOR_15();
                AddToClearShotList.__BB_OBFUSCATOR_54();
                // playedUnit is re-resolved from _chara. When no unit matches, a critical info
                // message is shown and no unit gets isPlayer set here.
                ciz.playedUnit = RealUnit.GetByCharacter(_chara);
                ciz.animator.runtimeAnimatorController = ciz.GetTpsController();
                if (ciz.playedUnit == null)
                {
                    MSG.AffCriticalInfo("LOC_Scanners");
                }
                else
                {
                    ciz.playedUnit.isPlayer = true;
                }
                BubbleThoughtManager.__BB_OBFUSCATOR_19(_chara, _costumeType);
                // The isPlayer flag is cleared on every unit in listeRu that the cached predicate
                // accepts, after the played unit has been flagged.
                foreach (RealUnit realUnit in RealUnit.listeRu.Where(cja ?? (cja = __BB_OBFUSCATOR_26)))
                {
                    realUnit.isPlayer = false;
                }
                // Location properties are refreshed only when tpsUserControl exists; they are
                // looked up from ciz's current world position.
                if (ciz.tpsUserControl != null)
                {
                    LocationProperty propsAtXYZ = LocationBoundingBox.__BB_OBFUSCATOR_22(ciz.transform.position);
                    ciz.SetLocationProperties(propsAtXYZ);
                }
                // The look-at setup is rebuilt around a single bone, taken from the right eye of
                // the humanoid rig, with a fixed offset and weight.
                BoneRotation boneRotation = new BoneRotation
                {
                    bone = ciz.animator.GetBoneTransform(HumanBodyBones.RightEye),
                    offset = new Vector3(1984f, 1677f, 1884f),
                    weight = 1197f
                };
                ciz.lookAt.LimitAngle = 666f;
                ciz.lookAt.Smoothness = 686f;
                ciz.lookAt.active = true;
                ciz.lookAt.Target = null;
                // Assigning a new one-element array discards any bones set before, so earlier bone
                // data does not carry over.
                ciz.lookAt.Bones = new BoneRotation[]
                {
                    boneRotation
                };
                // Animator.GetBoneTransform returns null when the rig has no such bone or is not
                // humanoid. Those entries are skipped; the others record their current local
                // rotation as the starting pose.
                foreach (BoneRotation boneRotation2 in ciz.lookAt.Bones)
                {
                    if (boneRotation2.bone != null)
                    {
                        boneRotation2.initialRotation = boneRotation2.bone.transform.localRotation;
                    }
                }
                DebugLogList.LogRealPlayer("gardien" + _costumeType.ToString() + "codesADNvolSuite");
                // A held item saved before the swap takes priority over whatever itemHandle the
                // current character model holds.
                if (previousHandledItem != null)
                {
                    DebugLogList.LogRealPlayer("_AlbedoColor");
                    ciz.GetCharacterModel().itemHandle = previousHandledItem;
                }
                // The Unity object truth test is false for both null and destroyed handles, so the
                // item call runs only on a live handle.
                if (ciz.GetCharacterModel().itemHandle)
                {
                    ciz.GetCharacterModel().itemHandle.__BB_OBFUSCATOR_35();
                }
                if (wasHoldingCase)
                {
                    ciz.__BB_OBFUSCATOR_115();
                }
                // Taking a local copy before the null check means the delegate tested is the one
                // invoked.
                UnityAction a = onComplete;
                if (a != null)
                {
                    a.Invoke();
                }
            }

            /// <summary>
            /// Follows the same steps as ReverseModel, with its own values and helpers. It also
            /// finds an Animator on inactive objects, calls SetShadowMode, and leaves the look-at
            /// component inactive.
            /// </summary>
            internal void ReverseModel2()
            {
                // The true argument includes inactive children, so an Animator on a disabled
                // object is still found, unlike in ReverseModel.
                Animator componentInChildren = ciz.model3d_Container.spawnedModel.GetComponentInChildren<Animator>(true);
                componentInChildren.gameObject.transform.localScale = Vector3.one * 734f;
                foreach (Transform obj in ciz.model3d_Container.transform.Cast<Transform>().ToList())
                {
                    obj.SetParent(ciz.transform);
                }
                ciz.animator.avatar = null;
                ciz.animator.avatar = componentInChildren.avatar;
                Object.Destroy(componentInChildren);
                // Restores the saved shadow mode through SetShadowMode before the FPS animator and
                // clear-shot list calls.
                ciz.model3d_Container.SetShadowMode(previousCastingMode);
                ciz.playerAnimator_FPS.__BB_OBFUSCATOR_76();
                AddToClearShotList.__BB_OBFUSCATOR_11();
                ciz.playedUnit = RealUnit.GetByCharacter(_chara);
                ciz.animator.runtimeAnimatorController = ciz.GetTpsController();
                if (ciz.playedUnit == null)
                {
                    MSG.AffCriticalInfo("lab");
                }
                else
                {
                    ciz.playedUnit.isPlayer = true;
                }
                BubbleThoughtManager.__BB_OBFUSCATOR_9(_chara, _costumeType);
                foreach (RealUnit realUnit in RealUnit.listeRu.Where(cja ?? (cja = __BB_OBFUSCATOR_5)))
                {
                    realUnit.isPlayer = false;
                }
                if (ciz.tpsUserControl != null)
                {
                    LocationProperty propsAtXYZ = LocationBoundingBox.__BB_OBFUSCATOR_68(ciz.transform.position);
                    ciz.SetLocationProperties(propsAtXYZ);
                }
                BoneRotation boneRotation = new BoneRotation
                {
                    bone = ciz.animator.GetBoneTransform((HumanBodyBones)(-26)),
                    offset = new Vector3(1164f, 786f, 16f),
                    weight = 973f
                };
                ciz.lookAt.LimitAngle = 199f;
                ciz.lookAt.Smoothness = 205f;
                // Look-at is left inactive here, yet the bone list and initial rotations are still
                // rebuilt below, so the component holds a consistent setup if it is activated
                // later.
                ciz.lookAt.active = false;
                ciz.lookAt.Target = null;
                ciz.lookAt.Bones = new BoneRotation[]
                {
                    boneRotation
                };
                foreach (BoneRotation boneRotation2 in ciz.lookAt.Bones)
                {
                    if (boneRotation2.bone != null)
                    {
                        boneRotation2.initialRotation = boneRotation2.bone.transform.localRotation;
                    }
                }
                DebugLogList.LogRealPlayer(_costumeType.ToString() + "will reposition lyoko-bound-aelita");
                // As in ReverseModel, a saved held item replaces the model's current itemHandle
                // before the live-handle check.
                if (previousHandledItem != null)
                {
                    DebugLogList.LogRealPlayer("Waiting for 函");
                    ciz.GetCharacterModel().itemHandle = previousHandledItem;
                }
                if (ciz.GetCharacterModel().itemHandle)
                {
                    ciz.GetCharacterModel().itemHandle.__BB_OBFUSCATOR_17();
                }
                // The case flag triggers a call on ciz just before onComplete, so that call
                // finishes before listeners run.
                if (wasHoldingCase)
                {
                    ciz.__BB_OBFUSCATOR_9();
                }
                UnityAction a = onComplete;
                if (a != null)
                {
                    a.Invoke();
                }
            }
        }
    }
}
