/*
 * Sets shared game state for Ch00_Steps, either a start state through CallInit or one of 35
 * numbered states through CallStep. Both methods are static and act only through singletons:
 * LabLocManager's damaged look, PupitreSc's manualShutdownForbidden flag, a VideoDiaryFile
 * unlocked by key, the energy boost on VarG.otherData, and the three SupercCircuitsManager configs
 * with their required-config spawn. Every call writes the damaged look, the shutdown flag and all
 * three config enabled flags, so those values are exactly what the last call wrote, whatever ran
 * before. Inside each call the enabled flags are written before SpawnRequiredConfig runs. Where
 * SetRequiredConfig appears, it sits between the flag writes and the spawn and names
 * config_sc_prologueStart.
 */
using DG.Tweening;
using IFSCL.RealWorld;
using UnityEngine;

namespace IFSCL
{
    public partial class Ch00_Steps : ChapterManager
    {
        #region Steps actions

        /// <summary>
        /// Builds the start state: damaged look off, manual shutdown forbidden, the DF_day4500
        /// diary unlocked, and an energy boost of 4000, far above any step's value, which run from
        /// -199 to 168. prologueStart and antiXanaMk13 are enabled and normal is disabled, then
        /// prologueStart is named as required and spawned with true.
        /// </summary>
        public static void CallInit()
        {
            #region 4500a

            LabLocManager.instance.SetupDamagedLook(false);
            // CallInit and every step write this flag, so after any call it holds the value that
            // call wrote.
            PupitreSc.instance.manualShutdownForbidden = true;

            VideoDiaryFile.GetDiary("DF_day4500").Unlock();
            VarG.otherData.SetEnergyBoost(4000);

            SupercCircuitsManager.Instance.config_sc_prologueStart.enabled = true;
            SupercCircuitsManager.Instance.config_sc_antiXanaMk13.enabled = true;
            SupercCircuitsManager.Instance.config_sc_normal.enabled = false;
            // The enabled flags are written first and the required config is named next, so the
            // spawn on the following line runs after both are in place.
            SupercCircuitsManager.Instance.SetRequiredConfig(SupercCircuitsManager.Instance.config_sc_prologueStart);
            SupercCircuitsManager.SpawnRequiredConfig(true);

            #endregion
        }

        /// <summary>
        /// Applies the state of one step, picked by stepNum through the switch. Case numbers mostly
        /// run one above their region labels: case 2 is region 1 and case 34 is region 33. Every
        /// case follows the same order: damaged look, shutdown flag, diary unlock, energy boost,
        /// the three enabled flags, an optional SetRequiredConfig, then the spawn. Several cases
        /// repeat the same values, for example 2 and 14, 24 and 33, and 11, 15 and 35.
        /// </summary>
        public static async void CallStep(int stepNum, bool asDebug)
        {
            // There is no default branch, so a stepNum outside 1 to 35, such as 0 or 36, matches
            // no case and leaves every value as it was.
            switch (stepNum)
            {
                // Turns the damaged look on, forbids manual shutdown, unlocks the combo diary and
                // passes 133. prologueStart is disabled while antiXanaMk13 and normal are enabled,
                // and prologueStart is then named as required before a spawn with true. Cases 11,
                // 15 and 35 repeat these values but spawn with false.
                case 1:
                    // SC debug
                    #region 0 sc debug

                    LabLocManager.instance.SetupDamagedLook(true);
                    PupitreSc.instance.manualShutdownForbidden = true;

                    VideoDiaryFile.GetDiary("combo").Unlock();
                    VarG.otherData.SetEnergyBoost(133);

                    SupercCircuitsManager.Instance.config_sc_prologueStart.enabled = false;
                    SupercCircuitsManager.Instance.config_sc_antiXanaMk13.enabled = true;
                    SupercCircuitsManager.Instance.config_sc_normal.enabled = true;
                    // SetRequiredConfig takes the config object itself, and each call in this
                    // switch passes config_sc_prologueStart, whatever its enabled flag was set to
                    // just above.
                    SupercCircuitsManager.Instance.SetRequiredConfig(SupercCircuitsManager.Instance.config_sc_prologueStart);
                    SupercCircuitsManager.SpawnRequiredConfig(true);

                    #endregion

                    break;
                // Enables only prologueStart among the three configs, unlocks the virt diary and
                // passes a negative boost of -129. Case 14 repeats every value here, including the
                // spawn with true.
                case 2:
                    // Virt in prologue
                    #region 1 - virt in prologue

                    LabLocManager.instance.SetupDamagedLook(true);
                    PupitreSc.instance.manualShutdownForbidden = true;

                    VideoDiaryFile.GetDiary("virt").Unlock();
                    VarG.otherData.SetEnergyBoost(-129);

                    SupercCircuitsManager.Instance.config_sc_prologueStart.enabled = true;
                    SupercCircuitsManager.Instance.config_sc_antiXanaMk13.enabled = false;
                    SupercCircuitsManager.Instance.config_sc_normal.enabled = false;
                    SupercCircuitsManager.Instance.SetRequiredConfig(SupercCircuitsManager.Instance.config_sc_prologueStart);
                    SupercCircuitsManager.SpawnRequiredConfig(true);

                    #endregion

                    break;
                // Only antiXanaMk13 is enabled, and the spawn runs with false after prologueStart
                // is named as required. Case 16 passes the same diary key and the same boost of
                // 142 but skips SetRequiredConfig.
                case 3:
                    #region 2 : step

                    LabLocManager.instance.SetupDamagedLook(true);
                    PupitreSc.instance.manualShutdownForbidden = true;

                    VideoDiaryFile.GetDiary("missingMatercodesBypassedWithSkid").Unlock();
                    VarG.otherData.SetEnergyBoost(142);

                    SupercCircuitsManager.Instance.config_sc_prologueStart.enabled = false;
                    SupercCircuitsManager.Instance.config_sc_antiXanaMk13.enabled = true;
                    SupercCircuitsManager.Instance.config_sc_normal.enabled = false;
                    SupercCircuitsManager.Instance.SetRequiredConfig(SupercCircuitsManager.Instance.config_sc_prologueStart);
                    SupercCircuitsManager.SpawnRequiredConfig(false);

                    #endregion

                    break;
                // All three configs end disabled. This step names no required config, so
                // SpawnRequiredConfig runs right after the flag writes. Its boost of -58 matches
                // case 31.
                case 4:
                    // Devirt
                    #region 3 - devirt

                    LabLocManager.instance.SetupDamagedLook(true);
                    PupitreSc.instance.manualShutdownForbidden = true;

                    VideoDiaryFile.GetDiary("devirt").Unlock();
                    VarG.otherData.SetEnergyBoost(-58);

                    SupercCircuitsManager.Instance.config_sc_prologueStart.enabled = false;
                    SupercCircuitsManager.Instance.config_sc_antiXanaMk13.enabled = false;
                    SupercCircuitsManager.Instance.config_sc_normal.enabled = false;
                    SupercCircuitsManager.Instance.config_sc_prologueStart.enabled = false;
                    SupercCircuitsManager.SpawnRequiredConfig(false);

                    #endregion

                    break;
                // antiXanaMk13 is the only config left enabled. The boost is -199, the lowest any
                // step passes, and the spawn runs with true with no SetRequiredConfig call in this
                // step.
                case 5:
                    // Notifications on prologueScc
                    #region 4 - Notifications on prologueScc

                    LabLocManager.instance.SetupDamagedLook(true);
                    PupitreSc.instance.manualShutdownForbidden = true;

                    VideoDiaryFile.GetDiary("NotificationGraph").Unlock();
                    VarG.otherData.SetEnergyBoost(-199);

                    SupercCircuitsManager.Instance.config_sc_prologueStart.enabled = false;
                    SupercCircuitsManager.Instance.config_sc_antiXanaMk13.enabled = true;
                    SupercCircuitsManager.Instance.config_sc_normal.enabled = false;
                    SupercCircuitsManager.Instance.config_sc_prologueStart.enabled = false;
                    SupercCircuitsManager.SpawnRequiredConfig(true);

                    #endregion

                    break;
                // This is one of four steps, with 19, 21 and 22, that turn the damaged look off.
                // It is also one of seven steps that allow manual shutdown: 6, 7, 10, 17, 18, 29
                // and 34.
                case 6:
                    // teleport a la maison virt
                    #region 5 - Teleport a la maison virt

                    LabLocManager.instance.SetupDamagedLook(false);
                    PupitreSc.instance.manualShutdownForbidden = false;

                    VideoDiaryFile.GetDiary("runtime").Unlock();
                    VarG.otherData.SetEnergyBoost(-26);

                    SupercCircuitsManager.Instance.config_sc_prologueStart.enabled = true;
                    SupercCircuitsManager.Instance.config_sc_antiXanaMk13.enabled = false;
                    SupercCircuitsManager.Instance.config_sc_normal.enabled = false;
                    // This later write overrides the true written two lines above, so all three
                    // configs end disabled before the spawn with false.
                    SupercCircuitsManager.Instance.config_sc_prologueStart.enabled = false;
                    SupercCircuitsManager.SpawnRequiredConfig(false);

                    #endregion

                    break;
                // Keeps the damaged look on but allows manual shutdown. antiXanaMk13 and normal
                // are enabled, and prologueStart is disabled yet named as required before a spawn
                // with true.
                case 7:
                    // retour labIntro
                    #region 6 - Retour labIntro

                    LabLocManager.instance.SetupDamagedLook(true);
                    PupitreSc.instance.manualShutdownForbidden = false;

                    VideoDiaryFile.GetDiary("sps_AelitaPapers_studentCard").Unlock();
                    VarG.otherData.SetEnergyBoost(-61);

                    SupercCircuitsManager.Instance.config_sc_prologueStart.enabled = false;
                    SupercCircuitsManager.Instance.config_sc_antiXanaMk13.enabled = true;
                    SupercCircuitsManager.Instance.config_sc_normal.enabled = true;
                    SupercCircuitsManager.Instance.SetRequiredConfig(SupercCircuitsManager.Instance
                        .config_sc_prologueStart);
                    SupercCircuitsManager.SpawnRequiredConfig(true);

                    #endregion

                    break;
                // Passes 168, the highest boost any step passes. prologueStart is written true and
                // then false, so only antiXanaMk13 stays enabled. No required config is named and
                // the spawn runs with true.
                case 8:
                    #region 7

                    LabLocManager.instance.SetupDamagedLook(true);
                    PupitreSc.instance.manualShutdownForbidden = true;

                    VideoDiaryFile.GetDiary("open").Unlock();
                    VarG.otherData.SetEnergyBoost(168);

                    SupercCircuitsManager.Instance.config_sc_prologueStart.enabled = true;
                    SupercCircuitsManager.Instance.config_sc_antiXanaMk13.enabled = true;
                    SupercCircuitsManager.Instance.config_sc_normal.enabled = false;
                    SupercCircuitsManager.Instance.config_sc_prologueStart.enabled = false;
                    SupercCircuitsManager.SpawnRequiredConfig(true);

                    #endregion

                    break;
                // Only the normal config is enabled. prologueStart is named as required and the
                // spawn runs with false, with a boost of -109.
                case 9:
                    #region 8 -

                    LabLocManager.instance.SetupDamagedLook(true);
                    PupitreSc.instance.manualShutdownForbidden = true;

                    VideoDiaryFile.GetDiary("AelitaScc").Unlock();
                    VarG.otherData.SetEnergyBoost(-109);

                    SupercCircuitsManager.Instance.config_sc_prologueStart.enabled = false;
                    SupercCircuitsManager.Instance.config_sc_antiXanaMk13.enabled = false;
                    SupercCircuitsManager.Instance.config_sc_normal.enabled = true;
                    SupercCircuitsManager.Instance.SetRequiredConfig(SupercCircuitsManager.Instance
                        .config_sc_prologueStart);
                    SupercCircuitsManager.SpawnRequiredConfig(false);

                    #endregion

                    break;
                // Allows manual shutdown while keeping the damaged look on and passes -199 like
                // case 5. It enables prologueStart and antiXanaMk13, then names prologueStart as
                // required and spawns with false.
                case 10:
                    #region 9 - CartStt

                    LabLocManager.instance.SetupDamagedLook(true);
                    PupitreSc.instance.manualShutdownForbidden = false;

                    VideoDiaryFile.GetDiary("seedeater").Unlock();
                    VarG.otherData.SetEnergyBoost(-199);

                    SupercCircuitsManager.Instance.config_sc_prologueStart.enabled = true;
                    SupercCircuitsManager.Instance.config_sc_antiXanaMk13.enabled = true;
                    SupercCircuitsManager.Instance.config_sc_normal.enabled = false;
                    SupercCircuitsManager.Instance.SetRequiredConfig(SupercCircuitsManager.Instance
                        .config_sc_prologueStart);
                    SupercCircuitsManager.SpawnRequiredConfig(false);

                    #endregion

                    break;
                // Same values as case 1 except the spawn argument, which is false here. Cases 15
                // and 35 match this case exactly.
                case 11:
                    #region 10

                    LabLocManager.instance.SetupDamagedLook(true);
                    PupitreSc.instance.manualShutdownForbidden = true;

                    VideoDiaryFile.GetDiary("combo").Unlock();
                    VarG.otherData.SetEnergyBoost(133);

                    SupercCircuitsManager.Instance.config_sc_prologueStart.enabled = false;
                    SupercCircuitsManager.Instance.config_sc_antiXanaMk13.enabled = true;
                    SupercCircuitsManager.Instance.config_sc_normal.enabled = true;
                    SupercCircuitsManager.Instance.SetRequiredConfig(SupercCircuitsManager.Instance
                        .config_sc_prologueStart);
                    SupercCircuitsManager.SpawnRequiredConfig(false);

                    #endregion

                    break;
                // Only antiXanaMk13 ends enabled, as in case 5, but with a boost of -148 and its
                // own diary key. No required config is named before the spawn with true.
                case 12:
                    #region 11 

                    LabLocManager.instance.SetupDamagedLook(true);
                    PupitreSc.instance.manualShutdownForbidden = true;

                    VideoDiaryFile.GetDiary("insidetrigger of elevator should never be disabled").Unlock();
                    VarG.otherData.SetEnergyBoost(-148);

                    SupercCircuitsManager.Instance.config_sc_prologueStart.enabled = false;
                    SupercCircuitsManager.Instance.config_sc_antiXanaMk13.enabled = true;
                    SupercCircuitsManager.Instance.config_sc_normal.enabled = false;
                    SupercCircuitsManager.Instance.config_sc_prologueStart.enabled = false;
                    SupercCircuitsManager.SpawnRequiredConfig(true);

                    #endregion

                    break;
                // Step 13 is the only step that spawns the required config with an explicit false.
                case 13:
                    #region 12

                    LabLocManager.instance.SetupDamagedLook(true);
                    PupitreSc.instance.manualShutdownForbidden = true;

                    VideoDiaryFile.GetDiary("redpill").Unlock();
                    VarG.otherData.SetEnergyBoost(-101);

                    SupercCircuitsManager.Instance.config_sc_prologueStart.enabled = false;
                    SupercCircuitsManager.Instance.config_sc_antiXanaMk13.enabled = true;
                    SupercCircuitsManager.Instance.config_sc_normal.enabled = true;
                    SupercCircuitsManager.Instance.SetRequiredConfig(SupercCircuitsManager.Instance
                        .config_sc_prologueStart);
                    SupercCircuitsManager.SpawnRequiredConfig(false);

                    #endregion

                    break;
                // Identical to case 2 in every value: damaged look, shutdown flag, virt diary,
                // -129 boost, prologueStart alone enabled, required config and a spawn with true.
                case 14:
                    #region 13

                    LabLocManager.instance.SetupDamagedLook(true);
                    PupitreSc.instance.manualShutdownForbidden = true;

                    VideoDiaryFile.GetDiary("virt").Unlock();
                    VarG.otherData.SetEnergyBoost(-129);

                    SupercCircuitsManager.Instance.config_sc_prologueStart.enabled = true;
                    SupercCircuitsManager.Instance.config_sc_antiXanaMk13.enabled = false;
                    SupercCircuitsManager.Instance.config_sc_normal.enabled = false;
                    SupercCircuitsManager.Instance.SetRequiredConfig(SupercCircuitsManager.Instance
                        .config_sc_prologueStart);
                    SupercCircuitsManager.SpawnRequiredConfig(true);

                    #endregion

                    break;
                // Repeats case 11 exactly, including the spawn argument false.
                case 15:
                    #region 14

                    LabLocManager.instance.SetupDamagedLook(true);
                    PupitreSc.instance.manualShutdownForbidden = true;

                    VideoDiaryFile.GetDiary("combo").Unlock();
                    VarG.otherData.SetEnergyBoost(133);

                    SupercCircuitsManager.Instance.config_sc_prologueStart.enabled = false;
                    SupercCircuitsManager.Instance.config_sc_antiXanaMk13.enabled = true;
                    SupercCircuitsManager.Instance.config_sc_normal.enabled = true;
                    SupercCircuitsManager.Instance.SetRequiredConfig(SupercCircuitsManager.Instance
                        .config_sc_prologueStart);
                    SupercCircuitsManager.SpawnRequiredConfig(false);

                    #endregion

                    break;
                // Matches case 3 in diary key, boost and enabled flags, but names no required
                // config, so only the spawn call follows the flag writes.
                case 16:
                    #region 15 - bypass communicator download with skid

                    LabLocManager.instance.SetupDamagedLook(true);
                    PupitreSc.instance.manualShutdownForbidden = true;

                    VideoDiaryFile.GetDiary("missingMatercodesBypassedWithSkid").Unlock();
                    VarG.otherData.SetEnergyBoost(142);

                    SupercCircuitsManager.Instance.config_sc_prologueStart.enabled = false;
                    SupercCircuitsManager.Instance.config_sc_antiXanaMk13.enabled = true;
                    SupercCircuitsManager.Instance.config_sc_normal.enabled = false;
                    SupercCircuitsManager.Instance.config_sc_prologueStart.enabled = false;
                    SupercCircuitsManager.SpawnRequiredConfig(false);

                    #endregion

                    break;
                // Allows manual shutdown and passes -143. antiXanaMk13 and normal are enabled and
                // prologueStart is written false twice. The spawn runs with true without a
                // SetRequiredConfig call.
                case 17:
                    #region 16

                    LabLocManager.instance.SetupDamagedLook(true);
                    PupitreSc.instance.manualShutdownForbidden = false;

                    VideoDiaryFile.GetDiary("").Unlock();
                    VarG.otherData.SetEnergyBoost(-143);

                    SupercCircuitsManager.Instance.config_sc_prologueStart.enabled = false;
                    SupercCircuitsManager.Instance.config_sc_antiXanaMk13.enabled = true;
                    SupercCircuitsManager.Instance.config_sc_normal.enabled = true;
                    SupercCircuitsManager.Instance.config_sc_prologueStart.enabled = false;
                    SupercCircuitsManager.SpawnRequiredConfig(true);

                    #endregion

                    break;
                // Only normal is enabled, manual shutdown is allowed and the boost is -95. No
                // required config is named before the spawn with false.
                case 18:
                    #region 17

                    LabLocManager.instance.SetupDamagedLook(true);
                    PupitreSc.instance.manualShutdownForbidden = false;

                    VideoDiaryFile.GetDiary("_TintColor").Unlock();
                    VarG.otherData.SetEnergyBoost(-95);

                    SupercCircuitsManager.Instance.config_sc_prologueStart.enabled = false;
                    SupercCircuitsManager.Instance.config_sc_antiXanaMk13.enabled = false;
                    SupercCircuitsManager.Instance.config_sc_normal.enabled = true;
                    SupercCircuitsManager.Instance.config_sc_prologueStart.enabled = false;
                    SupercCircuitsManager.SpawnRequiredConfig(false);

                    #endregion

                    break;
                // Turns the damaged look off while forbidding manual shutdown. prologueStart is
                // written true then false, which leaves all three configs disabled before the
                // spawn with true. The boost is 82.
                case 19:
                    #region 18

                    LabLocManager.instance.SetupDamagedLook(false);
                    PupitreSc.instance.manualShutdownForbidden = true;

                    VideoDiaryFile.GetDiary("previousFollowTarget = none").Unlock();
                    VarG.otherData.SetEnergyBoost(82);

                    SupercCircuitsManager.Instance.config_sc_prologueStart.enabled = true;
                    SupercCircuitsManager.Instance.config_sc_antiXanaMk13.enabled = false;
                    SupercCircuitsManager.Instance.config_sc_normal.enabled = false;
                    SupercCircuitsManager.Instance.config_sc_prologueStart.enabled = false;
                    SupercCircuitsManager.SpawnRequiredConfig(true);

                    #endregion

                    break;
                // Keeps the damaged look on and passes 155. prologueStart is written true then
                // false, so all three configs end disabled. The spawn runs with true without a
                // required config being named.
                case 20:
                    #region 19

                    LabLocManager.instance.SetupDamagedLook(true);
                    PupitreSc.instance.manualShutdownForbidden = true;

                    VideoDiaryFile.GetDiary("sw_02_backup_02.destinationFromResurectionTrigger").Unlock();
                    VarG.otherData.SetEnergyBoost(155);

                    SupercCircuitsManager.Instance.config_sc_prologueStart.enabled = true;
                    SupercCircuitsManager.Instance.config_sc_antiXanaMk13.enabled = false;
                    SupercCircuitsManager.Instance.config_sc_normal.enabled = false;
                    SupercCircuitsManager.Instance.config_sc_prologueStart.enabled = false;
                    SupercCircuitsManager.SpawnRequiredConfig(true);

                    #endregion

                    break;
                // Differs from case 20 only in turning the damaged look off and in its diary key.
                // The boost of 155 and every config write are the same.
                case 21:
                    #region 20

                    LabLocManager.instance.SetupDamagedLook(false);
                    PupitreSc.instance.manualShutdownForbidden = true;

                    VideoDiaryFile.GetDiary("TerminerInit ").Unlock();
                    VarG.otherData.SetEnergyBoost(155);

                    SupercCircuitsManager.Instance.config_sc_prologueStart.enabled = true;
                    SupercCircuitsManager.Instance.config_sc_antiXanaMk13.enabled = false;
                    SupercCircuitsManager.Instance.config_sc_normal.enabled = false;
                    SupercCircuitsManager.Instance.config_sc_prologueStart.enabled = false;
                    SupercCircuitsManager.SpawnRequiredConfig(true);

                    #endregion

                    break;
                // Enables all three configs, as case 30 does, and names prologueStart as required.
                // It also turns the damaged look off, passes 16 and spawns with false.
                case 22:
                    #region 21 - bypass lab 0 to 1

                    LabLocManager.instance.SetupDamagedLook(false);
                    PupitreSc.instance.manualShutdownForbidden = true;

                    VideoDiaryFile.GetDiary("aelita_scc").Unlock();
                    VarG.otherData.SetEnergyBoost(16);

                    SupercCircuitsManager.Instance.config_sc_prologueStart.enabled = true;
                    SupercCircuitsManager.Instance.config_sc_antiXanaMk13.enabled = true;
                    SupercCircuitsManager.Instance.config_sc_normal.enabled = true;
                    SupercCircuitsManager.Instance.SetRequiredConfig(SupercCircuitsManager.Instance
                        .config_sc_prologueStart);
                    SupercCircuitsManager.SpawnRequiredConfig(false);

                    #endregion

                    break;
                // Enables prologueStart and normal with antiXanaMk13 off, an end state no other
                // step reaches. The boost is -112 and the spawn runs with false.
                case 23:
                    #region 22

                    LabLocManager.instance.SetupDamagedLook(true);
                    PupitreSc.instance.manualShutdownForbidden = true;

                    VideoDiaryFile.GetDiary("inputsettings").Unlock();
                    VarG.otherData.SetEnergyBoost(-112);

                    SupercCircuitsManager.Instance.config_sc_prologueStart.enabled = true;
                    SupercCircuitsManager.Instance.config_sc_antiXanaMk13.enabled = false;
                    SupercCircuitsManager.Instance.config_sc_normal.enabled = true;
                    SupercCircuitsManager.Instance.SetRequiredConfig(SupercCircuitsManager.Instance
                        .config_sc_prologueStart);
                    SupercCircuitsManager.SpawnRequiredConfig(false);

                    #endregion

                    break;
                // Enables antiXanaMk13 and normal and writes prologueStart false twice. It passes
                // 80 and spawns with true without naming a required config. Case 33 repeats every
                // value here.
                case 24:
                    #region 23

                    LabLocManager.instance.SetupDamagedLook(true);
                    PupitreSc.instance.manualShutdownForbidden = true;

                    VideoDiaryFile.GetDiary("cEX_fqRetrieveLaptop").Unlock();
                    VarG.otherData.SetEnergyBoost(80);

                    SupercCircuitsManager.Instance.config_sc_prologueStart.enabled = false;
                    SupercCircuitsManager.Instance.config_sc_antiXanaMk13.enabled = true;
                    SupercCircuitsManager.Instance.config_sc_normal.enabled = true;
                    SupercCircuitsManager.Instance.config_sc_prologueStart.enabled = false;
                    SupercCircuitsManager.SpawnRequiredConfig(true);

                    #endregion

                    break;
                // Only antiXanaMk13 is enabled and the boost is 97. prologueStart is named as
                // required and the spawn runs with true.
                case 25:
                    #region 24

                    LabLocManager.instance.SetupDamagedLook(true);
                    PupitreSc.instance.manualShutdownForbidden = true;

                    VideoDiaryFile.GetDiary("overvehicle.isovervehicle(newvalue '', forcecomputevelocity: false);")
                        .Unlock();
                    VarG.otherData.SetEnergyBoost(97);

                    SupercCircuitsManager.Instance.config_sc_prologueStart.enabled = false;
                    SupercCircuitsManager.Instance.config_sc_antiXanaMk13.enabled = true;
                    SupercCircuitsManager.Instance.config_sc_normal.enabled = false;
                    SupercCircuitsManager.Instance.SetRequiredConfig(SupercCircuitsManager.Instance
                        .config_sc_prologueStart);
                    SupercCircuitsManager.SpawnRequiredConfig(true);

                    #endregion

                    break;
                // Same enabled flags as case 25, with only antiXanaMk13 on, but with a boost of
                // 137 and the spawn argument false.
                case 26:
                    #region 25

                    LabLocManager.instance.SetupDamagedLook(true);
                    PupitreSc.instance.manualShutdownForbidden = true;

                    VideoDiaryFile.GetDiary("ae.cv").Unlock();
                    VarG.otherData.SetEnergyBoost(137);

                    SupercCircuitsManager.Instance.config_sc_prologueStart.enabled = false;
                    SupercCircuitsManager.Instance.config_sc_antiXanaMk13.enabled = true;
                    SupercCircuitsManager.Instance.config_sc_normal.enabled = false;
                    SupercCircuitsManager.Instance.SetRequiredConfig(SupercCircuitsManager.Instance
                        .config_sc_prologueStart);
                    SupercCircuitsManager.SpawnRequiredConfig(false);

                    #endregion

                    break;
                // Enables antiXanaMk13 and normal, disables prologueStart and names it as
                // required, then spawns with false. The boost of -195 is the second lowest any
                // step passes.
                case 27:
                    #region 26

                    LabLocManager.instance.SetupDamagedLook(true);
                    PupitreSc.instance.manualShutdownForbidden = true;

                    VideoDiaryFile.GetDiary("_InvMaxX").Unlock();
                    VarG.otherData.SetEnergyBoost(-195);

                    SupercCircuitsManager.Instance.config_sc_prologueStart.enabled = false;
                    SupercCircuitsManager.Instance.config_sc_antiXanaMk13.enabled = true;
                    SupercCircuitsManager.Instance.config_sc_normal.enabled = true;
                    SupercCircuitsManager.Instance.SetRequiredConfig(SupercCircuitsManager.Instance
                        .config_sc_prologueStart);
                    SupercCircuitsManager.SpawnRequiredConfig(false);

                    #endregion

                    break;
                // All three configs are written true, then prologueStart is written false, so
                // antiXanaMk13 and normal end enabled. No required config is named and the spawn
                // runs with false. The boost of 16 matches cases 22 and 30.
                case 28:
                    #region 27

                    LabLocManager.instance.SetupDamagedLook(true);
                    PupitreSc.instance.manualShutdownForbidden = true;

                    VideoDiaryFile.GetDiary("RealGuide_ObjectifAtteint ").Unlock();
                    VarG.otherData.SetEnergyBoost(16);

                    SupercCircuitsManager.Instance.config_sc_prologueStart.enabled = true;
                    SupercCircuitsManager.Instance.config_sc_antiXanaMk13.enabled = true;
                    SupercCircuitsManager.Instance.config_sc_normal.enabled = true;
                    SupercCircuitsManager.Instance.config_sc_prologueStart.enabled = false;
                    SupercCircuitsManager.SpawnRequiredConfig(false);

                    #endregion

                    break;
                // Allows manual shutdown with the damaged look on. antiXanaMk13 and normal are
                // enabled, prologueStart is named as required, the boost is -62 and the spawn runs
                // with false.
                case 29:
                    #region //step 28

                    LabLocManager.instance.SetupDamagedLook(true);
                    PupitreSc.instance.manualShutdownForbidden = false;

                    VideoDiaryFile.GetDiary("oo.ft").Unlock();
                    VarG.otherData.SetEnergyBoost(-62);

                    SupercCircuitsManager.Instance.config_sc_prologueStart.enabled = false;
                    SupercCircuitsManager.Instance.config_sc_antiXanaMk13.enabled = true;
                    SupercCircuitsManager.Instance.config_sc_normal.enabled = true;
                    SupercCircuitsManager.Instance.SetRequiredConfig(SupercCircuitsManager.Instance
                        .config_sc_prologueStart);
                    SupercCircuitsManager.SpawnRequiredConfig(false);

                    #endregion

                    break;
                // Like case 22, it enables all three configs, names prologueStart as required,
                // passes 16 and spawns with false, but it keeps the damaged look on.
                case 30:
                    #region 29 -

                    LabLocManager.instance.SetupDamagedLook(true);
                    PupitreSc.instance.manualShutdownForbidden = true;

                    VideoDiaryFile.GetDiary(" objectif_RealGuide_AlternatifAtteint: ").Unlock();
                    VarG.otherData.SetEnergyBoost(16);

                    SupercCircuitsManager.Instance.config_sc_prologueStart.enabled = true;
                    SupercCircuitsManager.Instance.config_sc_antiXanaMk13.enabled = true;
                    SupercCircuitsManager.Instance.config_sc_normal.enabled = true;
                    SupercCircuitsManager.Instance.SetRequiredConfig(SupercCircuitsManager.Instance
                        .config_sc_prologueStart);
                    SupercCircuitsManager.SpawnRequiredConfig(false);

                    #endregion

                    break;
                // Only antiXanaMk13 is enabled, with a boost of -58 as in case 4. prologueStart is
                // named as required and the spawn runs with true.
                case 31:
                    #region 30

                    LabLocManager.instance.SetupDamagedLook(true);
                    PupitreSc.instance.manualShutdownForbidden = true;

                    VideoDiaryFile.GetDiary("hoversounddistance = hoverexosettings.chocsound.maxdistance;").Unlock();
                    VarG.otherData.SetEnergyBoost(-58);

                    SupercCircuitsManager.Instance.config_sc_prologueStart.enabled = false;
                    SupercCircuitsManager.Instance.config_sc_antiXanaMk13.enabled = true;
                    SupercCircuitsManager.Instance.config_sc_normal.enabled = false;
                    SupercCircuitsManager.Instance.SetRequiredConfig(SupercCircuitsManager.Instance
                        .config_sc_prologueStart);
                    SupercCircuitsManager.SpawnRequiredConfig(true);

                    #endregion

                    break;
                // Enables antiXanaMk13 and normal, names prologueStart as required, passes -108
                // and spawns with false.
                case 32:
                    #region 31

                    LabLocManager.instance.SetupDamagedLook(true);
                    PupitreSc.instance.manualShutdownForbidden = true;

                    VideoDiaryFile.GetDiary("").Unlock();
                    VarG.otherData.SetEnergyBoost(-108);

                    SupercCircuitsManager.Instance.config_sc_prologueStart.enabled = false;
                    SupercCircuitsManager.Instance.config_sc_antiXanaMk13.enabled = true;
                    SupercCircuitsManager.Instance.config_sc_normal.enabled = true;
                    SupercCircuitsManager.Instance.SetRequiredConfig(SupercCircuitsManager.Instance
                        .config_sc_prologueStart);
                    SupercCircuitsManager.SpawnRequiredConfig(false);

                    #endregion

                    break;
                // Labelled new 31 rather than 32, this case repeats case 24 value for value,
                // including the spawn with true and no SetRequiredConfig call.
                case 33:
                    #region new 31

                    LabLocManager.instance.SetupDamagedLook(true);
                    PupitreSc.instance.manualShutdownForbidden = true;

                    VideoDiaryFile.GetDiary("cEX_fqRetrieveLaptop").Unlock();
                    VarG.otherData.SetEnergyBoost(80);

                    SupercCircuitsManager.Instance.config_sc_prologueStart.enabled = false;
                    SupercCircuitsManager.Instance.config_sc_antiXanaMk13.enabled = true;
                    SupercCircuitsManager.Instance.config_sc_normal.enabled = true;
                    SupercCircuitsManager.Instance.config_sc_prologueStart.enabled = false;
                    SupercCircuitsManager.SpawnRequiredConfig(true);

                    #endregion

                    break;
                // The last of the seven steps that allow manual shutdown. Only normal is enabled,
                // as in case 9, with a boost of 5. prologueStart is named as required and the
                // spawn runs with false.
                case 34:
                    #region 33 - teleport a la maison non virt

                    LabLocManager.instance.SetupDamagedLook(true);
                    PupitreSc.instance.manualShutdownForbidden = false;

                    VideoDiaryFile.GetDiary("replika").Unlock();
                    VarG.otherData.SetEnergyBoost(5);

                    SupercCircuitsManager.Instance.config_sc_prologueStart.enabled = false;
                    SupercCircuitsManager.Instance.config_sc_antiXanaMk13.enabled = false;
                    SupercCircuitsManager.Instance.config_sc_normal.enabled = true;
                    SupercCircuitsManager.Instance.SetRequiredConfig(
                        SupercCircuitsManager.Instance.config_sc_prologueStart);
                    SupercCircuitsManager.SpawnRequiredConfig(false);

                    #endregion

                    break;
                // Repeats cases 11 and 15 exactly: the combo diary, a boost of 133, antiXanaMk13
                // and normal on, prologueStart named as required, and a spawn with false.
                case 35:
                    #region 34

                    LabLocManager.instance.SetupDamagedLook(true);
                    PupitreSc.instance.manualShutdownForbidden = true;

                    VideoDiaryFile.GetDiary("combo").Unlock();
                    VarG.otherData.SetEnergyBoost(133);

                    SupercCircuitsManager.Instance.config_sc_prologueStart.enabled = false;
                    SupercCircuitsManager.Instance.config_sc_antiXanaMk13.enabled = true;
                    SupercCircuitsManager.Instance.config_sc_normal.enabled = true;
                    SupercCircuitsManager.Instance.SetRequiredConfig(SupercCircuitsManager.Instance
                        .config_sc_prologueStart);
                    SupercCircuitsManager.SpawnRequiredConfig(false);

                    #endregion

                    break;
            }
        }

        #endregion
    }
}
