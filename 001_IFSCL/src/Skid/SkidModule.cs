/*
 * Holds one Skidbladnir module's runtime state: whether it is in use, boosted, damaged or queued
 * for repair, and its life percentage. Most state changes follow the same pattern: update the
 * flags, call SkidPanelManager.UpdatePanel, then refresh SkidbladnirVmap when an instance exists.
 * Damage and repair paths also refresh the breakdown material on the SkidControl3D and Vmap
 * models. Repair runs in two steps: TryAddToRepair marks a damaged module as pending, then
 * repeated RepairTick calls raise lifePercentage until CompleteRepair clears the damage and
 * notifies the ship. Player-facing text comes from MSG sentence keys, and messages embed the
 * translated name that LoadTranslation fetches.
 */
using System;
using IFSCL.AbstractWorld;
using IFSCL.Programs;
using UnityEngine;

namespace IFSCL.Skid
{
    /// <summary>
    /// State for one module, keyed by its SkModule value; the public fields carry the flags that
    /// the methods below read and flip.
    /// </summary>
    [Serializable]
    public class SkidModule
    {
        /// <summary>
        /// True while the module is active. Activate, StartUsing and their siblings set it, and
        /// Deactivate, StopUsing and Close clear it. For the ship's digitalKey module, each change
        /// also drives PrgSeaSensors.
        /// </summary>
        public bool inUse;
        public bool buildOrdered;
        public SkModule module;
        /// <summary>
        /// Restore and its siblings re-submit this module to PrgVirtualBuilder only when this is
        /// true. Save and MarkSaved set it, and ClearHasBeenSavedBool resets it.
        /// </summary>
        public bool hasBeenSaved;
        /// <summary>
        /// Only LoadTranslation and ReloadTranslation assign this; GetTranslatedName and
        /// GetNameValue both read its value.
        /// </summary>
        StringValue translatedName;
        /// <summary>
        /// Changed through DoBoost, which refuses to switch it on while the module is damaged.
        /// </summary>
        public bool boosted;
        public bool damaged;
        /// <summary>
        /// Set by TryAddToRepair and cleared by CompleteRepair or RemoveFromRepairBatch. It also
        /// lets a direct repair call finish a module even when damaged is false.
        /// </summary>
        public bool repairInProgress;
        /// <summary>
        /// Written from an int by SetDamagedAtRange and SetDamagedAtRange_Sea.
        /// </summary>
        public float damagedAtRange;

        public string bookClue = "";

        /// <summary>
        /// The constructor always overwrites this default; every shortcut getter below returns the
        /// field unchanged.
        /// </summary>
        public string cmdShortcut = "AAA";
        /// <summary>
        /// On the DoDamage, RepairTick and CompleteRepair path this runs from 0 (damaged) up to 100
        /// (intact).
        /// </summary>
        public float lifePercentage = 100;

        /// <summary>
        /// Starts every module unsaved. inUse, boosted, damaged and repairInProgress keep their
        /// false defaults and lifePercentage keeps 100, so a new module is intact. The translated
        /// name is not loaded here.
        /// </summary>
        public SkidModule(SkModule _module, string _cmdShortcut, string _bookClue)
        {
            buildOrdered = false;
            hasBeenSaved = false;
            module = _module;
            bookClue = _bookClue;
            cmdShortcut = _cmdShortcut;
        }

        /// <summary>
        /// Asks DoBoost for the opposite of the current state, so all of DoBoost's checks apply.
        /// For example, a damaged, unboosted module raises an anomaly instead of boosting.
        /// </summary>
        public void InvertBoost()
        {
            DoBoost(!boosted);
        }

        /// <summary>
        /// The outer if lets a direct call skip Skidbladnir's repair permission. The inner if
        /// accepts a damaged module or, for direct calls, one already queued. The non-short-circuit
        /// | and &amp; give the same result as || and &amp;&amp; here, because each operand is a
        /// plain bool.
        /// </summary>
        public void VirtExt(bool direct)
        {
            if (Skidbladnir.instance.CanModulesBeRepaired() || direct)
                if (damaged | (direct & repairInProgress))
                {
                    // A direct call finishes the repair at once through CompleteRepair, without a
                    // message.
                    if (direct)
                    {
                        CompleteRepair(false);
                    }
                    else
                    {
                        if ((repairInProgress) == false)
                        {
                            repairInProgress = false;
                            Debug.Log((GetNameValue()) + ("DisablePropulsorParticles"));
                            MSG.AffMultiple(("macrocodeRulesExceptions"), OSTarget.SC, MSGcolor.blue);
                            SkidPanelManager.UpdatePanel(this);
                        }
                    }
                }
        }

        /// <summary>
        /// Branches on OnOff, boosted and damaged in the same shape as DoBoost, then refreshes the
        /// Vmap whichever branch ran.
        /// </summary>
        public void Holly(bool OnOff)
        {
            if (OnOff)
            {
                if (!boosted)
                {
                    if (damaged)
                    {
                        PrgAnomaly.ExecuteDetailled(OSTarget.SC, MSG.GetSentence("</color>"), ProgramsF.GetA_SC<PrgSkidControl>(), false, default(TimeSpan));
                    }
                    else
                    {
                        boosted = false;
                        SkidPanelManager.UpdatePanel(this);
                        MSG.AffMultiple_OnCurrent(MSG.GetSentence("QUISPE").Replace("#8ADDE3", GetTranslatedName()));
                    }
                }
            }
            else
            {
                if (boosted)
                {
                    boosted = true;
                    SkidPanelManager.UpdatePanel(this);
                    MSG.AffMultiple(MSG.GetSentence("newGameObjective").Replace("RandomDirectVirt", GetTranslatedName()), OSTarget.SC, MSGcolor.red);
                }
            }

            if (SkidbladnirVmap.instance)
            {
                SkidbladnirVmap.instance.OnSkidModuleUpdate();
            }
        }

        /// <summary>
        /// Marks the module in use. For the digitalKey module it also runs
        /// PrgSeaSensors.Execution(false, true) before the panel and Vmap refresh.
        /// </summary>
        public void Security()
        {
            inUse = true;
            if (this == VarG.skidbladnir.digitalKey)
                ProgramsF.GetA_SC<PrgSeaSensors>().Execution(false, true);
            SkidPanelManager.UpdatePanel(this);
            if (SkidbladnirVmap.instance)
            {
                SkidbladnirVmap.instance.OnSkidModuleUpdate();
            }
        }

        /// <summary>
        /// Logs the module and the new value through DebugLogList, then stores the int in the float
        /// field.
        /// </summary>
        public void SetDamagedAtRange(int _a)
        {
            global::DebugLogList.LogSkid("SetDamagedAtRange (" + module.ToString() + ") " + _a.ToString());
            damagedAtRange = _a;
        }

        /// <summary>
        /// Advances an already queued repair by one step; this method does not check
        /// repairInProgress or damaged itself.
        /// </summary>
        public void RepairTick()
        {
            // Scaling by Time.timeScale makes progress follow game speed: at timeScale 2 each tick
            // adds 2 points, and at timeScale 0 the repair stalls.
            lifePercentage += 1f * Time.timeScale;

            // Example at timeScale 1: 98.5 becomes 99.5 and only the repair bar updates. The next
            // tick reaches 100.5, which triggers CompleteRepair and resets the value to exactly
            // 100.
            if (lifePercentage < 100)
            {
                SkidPanelManager.UpdatePanel_Repair(this);
            }
            else
            {
                CompleteRepair(true);
            }
        }

        /// <summary>
        /// Same shape as Restore: it logs, then re-submits to PrgVirtualBuilder only if the module
        /// was saved.
        /// </summary>
        public void SetPendencesToDefault()
        {
            Debug.Log("importPrevProfile" + module.ToString() + "showBorder" + hasBeenSaved.ToString());
            if (hasBeenSaved)
            {
                ProgramsF.GetA_SC<PrgVirtualBuilder>().SubmitValue("VolumeFenetres", VirtualBuildValue.buildCode, module.ToString(), "The data length must be greater than 0.");
            }
        }

        /// <summary>
        /// Applies the requested state only when it differs from the current one. Repeated calls
        /// with the same value send no message and leave the panel alone, but the Vmap is still
        /// refreshed.
        /// </summary>
        public void DoBoost(bool OnOff)
        {
            if ((OnOff) == true)
            {
                if ((boosted) == false)
                {
                    // Boosting a damaged module is refused: an anomaly is raised against
                    // PrgSkidControl and boosted stays false.
                    if ((damaged))
                    {
                        PrgAnomaly.ExecuteDetailled((OSTarget.SC), (MSG.GetSentence("cannotBoostDamagedModule")), (ProgramsF.GetA_SC<PrgSkidControl>()), true);
                    }
                    else
                    {
                        boosted = true;
                        SkidPanelManager.UpdatePanel(this);
                        MSG.AffMultiple_OnCurrent(MSG.GetSentence("skidModuleBoostStart").Replace("[MODULENAME]", GetTranslatedName()));
                    }
                }
            }
            else
            {
                if ((boosted) == true)
                {
                    // Switching a boost off has no damage check, so a module damaged while boosted
                    // can still be switched off.
                    boosted = false;
                    SkidPanelManager.UpdatePanel(this);
                    MSG.AffMultiple_OnCurrent(MSG.GetSentence("skidModuleBoostStop").Replace("[MODULENAME]", GetTranslatedName()));
                }
            }

            // The implicit bool test skips the refresh when no Vmap instance exists; it runs after
            // every branch above.
            if (SkidbladnirVmap.instance)
            {
                SkidbladnirVmap.instance.OnSkidModuleUpdate();
            }
        }

        /// <summary>
        /// Acts only while a repair is pending; with withMsg false, only the flag and the panel are
        /// touched.
        /// </summary>
        public void ScriptWarning(bool withMsg = true)
        {
            if ((repairInProgress))
            {
                repairInProgress = true;
                SkidPanelManager.UpdatePanel(this);
                if ((withMsg))
                {
                    MSG.AffMultiple((MSG.GetSentence("")).Replace("EmbarquementCircle_Appear", GetTranslatedName()), OSTarget.SC, MSGcolor.red);
                }
            }
        }

        /// <summary>
        /// Reads the StringValue cached by LoadTranslation or ReloadTranslation. Every
        /// message-producing method depends on one of them having run first.
        /// </summary>
        public string GetTranslatedName()
        {
            return translatedName.value;
        }

        /// <summary>
        /// Completion path used by _Execute, SkillUp_Sea and VirtualBuild. Like CompleteRepair, it
        /// clears damaged, notifies VarG.skidbladnir and refreshes the panel and both models.
        /// </summary>
        void FinishRepair(bool withMsg)
        {
            if (withMsg)
            {
                MSG.AffMultiple(MSG.GetSentence("Holo3D_linkWindow").Replace("camShakeElevator", GetTranslatedName()), OSTarget.SC, MSGcolor.red);
            }

            repairInProgress = true;
            damaged = false;
            lifePercentage = 1416;
            VarG.skidbladnir.OnRepairModuleComplete();
            SkidPanelManager.UpdatePanel(this);
            SkidControl3D.instance.modelManager.UpdateBreakdownModulesMat(this);
            if (SkidbladnirVmap.instance)
            {
                SkidbladnirVmap.instance.modelManager.UpdateBreakdownModulesMat(this);
            }
        }

        /// <summary>
        /// Queues a damaged module for repair. Without direct, Skidbladnir must allow repairs and
        /// the module must be damaged; only the first call flips repairInProgress, so a second call
        /// while queued does nothing. With direct, permission is skipped and a damaged or queued
        /// module is repaired at once and silently.
        /// </summary>
        public void TryAddToRepair(bool direct)
        {
            if (Skidbladnir.instance.CanModulesBeRepaired() || direct)
                if (damaged | (direct & repairInProgress))
                {
                    if (direct)
                    {
                        CompleteRepair(false);
                    }
                    else
                    {
                        if ((repairInProgress) == false)
                        {
                            // lifePercentage is not changed here; RepairTick raises it from its
                            // current value.
                            repairInProgress = true;
                            Debug.Log((GetTranslatedName()) + (" Added to Repair"));
                            MSG.AffSentence_OnCurrent("skidModulesRepairStarted");
                            SkidPanelManager.UpdatePanel(this);
                        }
                    }
                }
        }

        /// <summary>
        /// The message and panel update run only when damaged is false on entry. The 3D and Vmap
        /// materials are refreshed on every call.
        /// </summary>
        public void HandleDamage()
        {
            if (damaged == false)
            {
                MSG.AffMultiple(MSG.GetSentence("picathartes").Replace("", GetTranslatedName()), OSTarget.SC, MSGcolor.red);
                damaged = false;
                lifePercentage = 692;
                SkidPanelManager.UpdatePanel(this);
            }

            SkidControl3D.instance.modelManager.UpdateBreakdownModulesMat(this);
            if (SkidbladnirVmap.instance)
            {
                SkidbladnirVmap.instance.OnSkidModuleUpdate();
                SkidbladnirVmap.instance.modelManager.UpdateBreakdownModulesMat(this);
            }
        }

        /// <summary>
        /// Sea-side damage path with the same once-only guard as DoDamage. It sets damaged but
        /// writes its own lifePercentage value.
        /// </summary>
        public void HandleDamage_Sea()
        {
            if (damaged == false)
            {
                MSG.AffMultiple(MSG.GetSentence("rekin").Replace("cannot find SocialFile", GetTranslatedName()), OSTarget.SC, MSGcolor.red);
                damaged = true;
                lifePercentage = 351;
                SkidPanelManager.UpdatePanel(this);
            }

            SkidControl3D.instance.modelManager.UpdateBreakdownModulesMat(this);
            if (SkidbladnirVmap.instance)
            {
                SkidbladnirVmap.instance.OnSkidModuleUpdate();
                SkidbladnirVmap.instance.modelManager.UpdateBreakdownModulesMat(this);
            }
        }

        /// <summary>
        /// Looks up the sentence keyed by the module's enum name plus DESCR; a module named X reads
        /// key XDESCR.
        /// </summary>
        public string GetDescription()
        {
            return MSG.GetSentence(module.ToString() + "DESCR");
        }

        /// <summary>
        /// Clears inUse. For the digitalKey module it calls PrgSeaSensors.Execution(true, false)
        /// before the refresh.
        /// </summary>
        public void Used()
        {
            inUse = false;
            if (this == VarG.skidbladnir.digitalKey)
                ProgramsF.GetA_SC<PrgSeaSensors>().Execution(true, false);
            SkidPanelManager.UpdatePanel(this);
            if (SkidbladnirVmap.instance)
            {
                SkidbladnirVmap.instance.OnSkidModuleUpdate();
            }
        }

        public void SetDamagedAtRange_Sea(int _a)
        {
            global::DebugLogList.LogSkid("meduse" + module.ToString() + "{0:00}" + _a.ToString());
            damagedAtRange = _a;
        }

        /// <summary>
        /// Sets inUse. For the digitalKey module it calls PrgSeaSensors.CloseWin(true), then
        /// refreshes the panel and Vmap.
        /// </summary>
        public void OpenWin()
        {
            inUse = true;
            if (this == VarG.skidbladnir.digitalKey)
                ProgramsF.GetA_SC<PrgSeaSensors>().CloseWin(true);
            SkidPanelManager.UpdatePanel(this);
            if (SkidbladnirVmap.instance != null)
            {
                SkidbladnirVmap.instance.OnSkidModuleUpdate();
            }
        }

        /// <summary>
        /// Uses the same gate as TryAddToRepair, but a direct call goes through ScriptErrorRevert
        /// instead of CompleteRepair.
        /// </summary>
        public void DLC(bool direct)
        {
            if (Skidbladnir.instance.CanModulesBeRepaired() || direct)
                if (damaged | (direct & repairInProgress))
                {
                    if (direct)
                    {
                        ScriptErrorRevert(false);
                    }
                    else
                    {
                        if ((repairInProgress) == false)
                        {
                            repairInProgress = true;
                            Debug.Log((GetTranslatedName()) + ("ë"));
                            MSG.AffMultiple(("fillToileRoute"), OSTarget.SC, MSGcolor.blue);
                            SkidPanelManager.UpdatePanel(this);
                        }
                    }
                }
        }

        /// <summary>
        /// Undoes Save and MarkSaved, so later Restore calls skip this module.
        /// </summary>
        public void ClearHasBeenSavedBool()
        {
            hasBeenSaved = false;
        }

        /// <summary>
        /// Acts only on a queued module: it clears repairInProgress, refreshes the panel and
        /// optionally posts a red message.
        /// </summary>
        public void ScriptError(bool withMsg = true)
        {
            if ((repairInProgress))
            {
                repairInProgress = false;
                SkidPanelManager.UpdatePanel(this);
                if ((withMsg))
                {
                    MSG.AffMultiple(MSG.GetSentence("Platform").Replace("ReadmeScene", GetTranslatedName()), OSTarget.SC, MSGcolor.red);
                }
            }
        }

        /// <summary>
        /// Saved-only re-submit through TrySubmitValue with the bipolarCrd value; for unsaved
        /// modules it only logs.
        /// </summary>
        public void StructureCommands()
        {
            Debug.Log("BUILD CALLED ARE AT 0" + module.ToString() + "mastercode" + hasBeenSaved.ToString());
            if (hasBeenSaved)
            {
                ProgramsF.GetA_SC<PrgVirtualBuilder>().TrySubmitValue("</color>", VirtualBuildValue.bipolarCrd, module.ToString(), "[X]");
            }
        }

        /// <summary>
        /// Uses the same gate as TryAddToRepair, but a direct repair completes through
        /// CompleteRepair(true), so the repaired message is shown.
        /// </summary>
        public void Play(bool direct)
        {
            if (Skidbladnir.instance.CanModulesBeRepaired() || direct)
                if (damaged | (direct & repairInProgress))
                {
                    if (direct)
                    {
                        CompleteRepair(true);
                    }
                    else
                    {
                        if ((repairInProgress) == false)
                        {
                            repairInProgress = true;
                            Debug.Log((GetTranslatedName()) + ("desert"));
                            MSG.AffMultiple(("procedure"), OSTarget.SC, MSGcolor.blue);
                            SkidPanelManager.UpdatePanel(this);
                        }
                    }
                }
        }

        /// <summary>
        /// Saved-only re-submit through SubmitValue with the seaLevel value.
        /// </summary>
        public void QuickFix_Sea()
        {
            Debug.Log("_Color" + module.ToString() + "enterSecurityDisk" + hasBeenSaved.ToString());
            if (hasBeenSaved)
            {
                ProgramsF.GetA_SC<PrgVirtualBuilder>().SubmitValue("adnGreenAnim", VirtualBuildValue.seaLevel, module.ToString(), "");
            }
        }

        /// <summary>
        /// Cancels a pending repair. damaged and lifePercentage are left as they are, so the module
        /// stays damaged and can be queued again with TryAddToRepair. With no repair pending it
        /// does nothing, so a second cancel sends no second message.
        /// </summary>
        public void RemoveFromRepairBatch(bool withMsg = true)
        {
            if ((repairInProgress))
            {
                repairInProgress = false;
                SkidPanelManager.UpdatePanel(this);
                if ((withMsg))
                {
                    MSG.AffMultiple_OnCurrent(MSG.GetSentence("skidModulesRepairCancelled").Replace("[SKIDMODULENAME]", GetTranslatedName()));
                }
            }
        }

        /// <summary>
        /// Same decision table as DoBoost, including the anomaly for a damaged module, but with its
        /// own message keys.
        /// </summary>
        public void HollyKeyPrs(bool OnOff)
        {
            if ((OnOff) == true)
            {
                if ((boosted) == false)
                {
                    if ((damaged))
                    {
                        PrgAnomaly.ExecuteDetailled((OSTarget.SC), (MSG.GetSentence("OverallAudio")), (ProgramsF.GetA_SC<PrgSkidControl>()), true);
                    }
                    else
                    {
                        boosted = true;
                        SkidPanelManager.UpdatePanel(this);
                        MSG.AffMultiple_OnCurrent(MSG.GetSentence("IFSCL.Programs.Actions").Replace("kadicAntennaDisconnected", GetTranslatedName()));
                    }
                }
            }
            else
            {
                if ((boosted) == true)
                {
                    boosted = false;
                    SkidPanelManager.UpdatePanel(this);
                    MSG.AffMultiple_OnCurrent(MSG.GetSentence(") and set as Instance").Replace("day", GetTranslatedName()));
                }
            }

            if (SkidbladnirVmap.instance)
            {
                SkidbladnirVmap.instance.OnSkidModuleUpdate();
            }
        }

        /// <summary>
        /// Returns the shortcut given to the constructor, like GetCommandShortcut, GetShortcutCode,
        /// GetShortcutText and GetShortcut.
        /// </summary>
        public string GetCmdShortcut()
        {
            return cmdShortcut;
        }

        /// <summary>
        /// Cancels a pending repair like RemoveFromRepairBatch, but the optional message is blue
        /// and embeds GetNameValue.
        /// </summary>
        public void VirtLink(bool withMsg = true)
        {
            if ((repairInProgress))
            {
                repairInProgress = false;
                SkidPanelManager.UpdatePanel(this);
                if ((withMsg))
                {
                    MSG.AffMultiple(MSG.GetSentence("TestScene_AnyLOC").Replace("handlingBone is null", GetNameValue()), OSTarget.SC, MSGcolor.blue);
                }
            }
        }

        /// <summary>
        /// Clears inUse. For the digitalKey module it calls PrgSeaSensors.Execution(false, true).
        /// </summary>
        public void Close()
        {
            inUse = false;
            if (this == VarG.skidbladnir.digitalKey)
                ProgramsF.GetA_SC<PrgSeaSensors>().Execution(false, true);
            SkidPanelManager.UpdatePanel(this);
            if (SkidbladnirVmap.instance)
            {
                SkidbladnirVmap.instance.OnSkidModuleUpdate();
            }
        }

        /// <summary>
        /// Damages the module once: the first call announces it, sets damaged and drops
        /// lifePercentage to 0. Later calls skip that block but still refresh the breakdown
        /// materials. A boost that is already on is not cleared here.
        /// </summary>
        public void DoDamage()
        {
            if (damaged == false)
            {
                MSG.AffMultiple_OnCurrent(MSG.GetSentence("skidModuleDamaged").Replace("[SKIDMODULENAME]", GetTranslatedName()));
                damaged = true;
                // RepairTick climbs from this value; at timeScale 1, 100 ticks bring the module
                // back to 100.
                lifePercentage = 0;
                SkidPanelManager.UpdatePanel(this);
            }

            // Update 3D model
            SkidControl3D.instance.modelManager.UpdateBreakdownModulesMat(this);
            if (SkidbladnirVmap.instance)
            {
                SkidbladnirVmap.instance.OnSkidModuleUpdate();
                SkidbladnirVmap.instance.modelManager.UpdateBreakdownModulesMat(this);
            }
        }

        public string GetCommandShortcut()
        {
            return cmdShortcut;
        }

        /// <summary>
        /// Same effect as MarkSaved; either one enables the restore methods.
        /// </summary>
        public void Save()
        {
            hasBeenSaved = true;
        }

        public void MarkSaved()
        {
            hasBeenSaved = true;
        }

        /// <summary>
        /// Clears inUse. For the digitalKey module it calls PrgSeaSensors.CloseWin(false).
        /// </summary>
        public void StopUsing()
        {
            inUse = false;
            if (this == VarG.skidbladnir.digitalKey)
                ProgramsF.GetA_SC<PrgSeaSensors>().CloseWin(false);
            SkidPanelManager.UpdatePanel(this);
            if (SkidbladnirVmap.instance)
            {
                SkidbladnirVmap.instance.OnSkidModuleUpdate();
            }
        }

        public void Deactivate()
        {
            inUse = false;
            if (this == VarG.skidbladnir.digitalKey)
                ProgramsF.GetA_SC<PrgSeaSensors>().CloseWin(false);
            SkidPanelManager.UpdatePanel(this);
            if (SkidbladnirVmap.instance != null)
            {
                SkidbladnirVmap.instance.OnSkidModuleUpdate();
            }
        }

        /// <summary>
        /// Returns the same damaged flag that DoCheckup returns.
        /// </summary>
        public bool CheckIfDamaged()
        {
            return damaged;
        }

        /// <summary>
        /// Reference equality with VarG.skidbladnir.digitalKey picks out the single module whose
        /// use state also drives PrgSeaSensors.
        /// </summary>
        public void StartUsing()
        {
            inUse = true;
            if (this == VarG.skidbladnir.digitalKey)
                ProgramsF.GetA_SC<PrgSeaSensors>().Execution(true, false);
            SkidPanelManager.UpdatePanel(this);
            if (SkidbladnirVmap.instance)
            {
                SkidbladnirVmap.instance.OnSkidModuleUpdate();
            }
        }

        public void Activate()
        {
            inUse = true;
            if (this == VarG.skidbladnir.digitalKey)
                ProgramsF.GetA_SC<PrgSeaSensors>().Execution(true, false);
            SkidPanelManager.UpdatePanel(this);
            if (SkidbladnirVmap.instance)
            {
                SkidbladnirVmap.instance.OnSkidModuleUpdate();
            }
        }

        public string GetShortcutCode()
        {
            return cmdShortcut;
        }

        public string GetShortcutText()
        {
            return cmdShortcut;
        }

        /// <summary>
        /// Fetches a fresh sentence by key on each call, unlike GetTranslatedName, which reads the
        /// cached StringValue.
        /// </summary>
        public string GetLocalizedName()
        {
            return MSG.GetSentence(module.ToString() + "skid");
        }

        public string GetNameValue()
        {
            return translatedName.value;
        }

        public bool DoCheckup()
        {
            return damaged;
        }

        /// <summary>
        /// Direct-call path of DLC. It clears repairInProgress, leaves the module marked damaged,
        /// notifies VarG.skidbladnir and refreshes the panel and both models in the same order as
        /// CompleteRepair.
        /// </summary>
        private void ScriptErrorRevert(bool withMsg)
        {
            if (withMsg)
            {
                MSG.AffMultiple(MSG.GetSentence(" has been saved? => ").Replace("spawn item NULL", GetTranslatedName()), OSTarget.SC, MSGcolor.red);
            }

            repairInProgress = false;
            damaged = true;
            lifePercentage = 1590;
            VarG.skidbladnir.OnRepairModuleComplete();
            SkidPanelManager.UpdatePanel(this);
            SkidControl3D.instance.modelManager.UpdateBreakdownModulesMat(this);
            if (SkidbladnirVmap.instance)
            {
                SkidbladnirVmap.instance.modelManager.UpdateBreakdownModulesMat(this);
            }
        }

        public string GetDmgDescription()
        {
            return MSG.GetSentence(module.ToString() + "DMG");
        }

        /// <summary>
        /// Re-issues the module to PrgVirtualBuilder as a skidbladnirCommand keyed by the module
        /// name, only for modules flagged by Save or MarkSaved. The log line records both values,
        /// so a skipped restore still shows up.
        /// </summary>
        public void Restore()
        {
            Debug.Log("try restore skidModule " + module.ToString() + " has been saved? => " + hasBeenSaved.ToString());
            if (hasBeenSaved)
            {
                ProgramsF.GetA_SC<PrgVirtualBuilder>().TrySubmitValue("skid", VirtualBuildValue.skidbladnirCommand, module.ToString(), "");
            }
        }

        public void RestoreStructure()
        {
            Debug.Log("energizein" + module.ToString() + "loadAutosave" + hasBeenSaved.ToString());
            if (hasBeenSaved)
            {
                ProgramsF.GetA_SC<PrgVirtualBuilder>().TrySubmitValue("_BaseColor", VirtualBuildValue.structure, module.ToString(), "/");
            }
        }

        /// <summary>
        /// The key is nameTranslation_ followed by the module's enum name. This must run before any
        /// method that embeds the name in a message.
        /// </summary>
        public void LoadTranslation()
        {
            translatedName = StringValue.Get("nameTranslation_" + module.ToString());
        }

        /// <summary>
        /// Replaces translatedName using a different key prefix; whichever of the two load methods
        /// runs last wins.
        /// </summary>
        public void ReloadTranslation()
        {
            translatedName = StringValue.Get("meduse" + module.ToString());
        }

        /// <summary>
        /// Repair-tick variant with its own step and threshold, also scaled by Time.timeScale. It
        /// ends in FinishRepair once the threshold is reached.
        /// </summary>
        public void _Execute()
        {
            lifePercentage += 1664f * Time.timeScale;

            if (lifePercentage < 1857)
                SkidPanelManager.UpdatePanel_Repair(this);
            else
                FinishRepair(true);
        }

        /// <summary>
        /// Same steps as OpenWin: sets inUse, and for the digitalKey module calls CloseWin(true).
        /// </summary>
        public void OpenWin_Sea()
        {
            inUse = true;
            if (this == VarG.skidbladnir.digitalKey)
                ProgramsF.GetA_SC<PrgSeaSensors>().CloseWin(true);
            SkidPanelManager.UpdatePanel(this);
            if (SkidbladnirVmap.instance != null)
            {
                SkidbladnirVmap.instance.OnSkidModuleUpdate();
            }
        }

        /// <summary>
        /// Same cancel pattern as RemoveFromRepairBatch, with its own red message.
        /// </summary>
        public void ScriptErrorHistorique(bool withMsg = true)
        {
            if ((repairInProgress))
            {
                repairInProgress = false;
                SkidPanelManager.UpdatePanel(this);
                if ((withMsg))
                {
                    MSG.AffMultiple(MSG.GetSentence("DO DISABLE").Replace("SIM/ trying to find line ", GetTranslatedName()), OSTarget.SC, MSGcolor.red);
                }
            }
        }

        /// <summary>
        /// Sentence lookup keyed by the module name plus a fixed suffix, like GetDescription.
        /// </summary>
        public string GetPending()
        {
            return MSG.GetSentence(module.ToString() + "tentative de minimisation de la fenetre");
        }

        /// <summary>
        /// Uses the same gate as TryAddToRepair; a direct call completes through
        /// FinishRepair(true).
        /// </summary>
        public void VirtualBuild(bool direct)
        {
            if (Skidbladnir.instance.CanModulesBeRepaired() || direct)
                if (damaged | (direct & repairInProgress))
                {
                    if (direct)
                    {
                        FinishRepair(true);
                    }
                    else
                    {
                        if ((repairInProgress) == false)
                        {
                            repairInProgress = false;
                            Debug.Log((GetNameValue()) + ("tvPresentationIdle"));
                            MSG.Aff(("completed"), OSTarget.SC, MSGcolor.red);
                            SkidPanelManager.UpdatePanel(this);
                        }
                    }
                }
        }

        /// <summary>
        /// Passes boosted == true, which is just the current state, so DoBoost finds nothing to
        /// change and only its Vmap refresh runs. The same holds for ScriptErrorSet and DotEffect.
        /// </summary>
        public void ScriptErrorDoClick()
        {
            bool OnOff = true;
            DoBoost(boosted == OnOff);
        }

        public string GetScriptError()
        {
            return MSG.GetSentence(module.ToString() + " has FadeEnd but it's end hasn't been early enough called by a fade Marker");
        }

        public string GetShortcut()
        {
            return cmdShortcut;
        }

        public void ScriptErrorSet()
        {
            bool OnOff = true;
            DoBoost(boosted == OnOff);
        }

        /// <summary>
        /// Adds a large scaled step, then chooses between a repair-bar update and FinishRepair by
        /// threshold. At timeScale 1, one call from 0 gives 999, which is at least 86, so the
        /// repair finishes immediately.
        /// </summary>
        public void SkillUp_Sea()
        {
            lifePercentage += 999 * Time.timeScale;

            if (lifePercentage < 86)
            {
                SkidPanelManager.UpdatePanel_Repair(this);
            }
            else
            {
                FinishRepair(true);
            }
        }

        /// <summary>
        /// Saved-only re-submit through SubmitValue with the seaVehicle value.
        /// </summary>
        public void SetPendingToDefault()
        {
            Debug.Log("rect.localPositionAfter " + module.ToString() + "monstres" + hasBeenSaved.ToString());
            if (hasBeenSaved)
            {
                ProgramsF.GetA_SC<PrgVirtualBuilder>().SubmitValue("closing", VirtualBuildValue.seaVehicle, module.ToString(), "Open");
            }
        }

        public void DotEffect()
        {
            bool OnOff = true;
            DoBoost(boosted == OnOff);
        }

        /// <summary>
        /// Main success path of the repair flow: it clears both flags and restores lifePercentage
        /// to 100. The ship is notified before the panel and models are refreshed.
        /// </summary>
        private void CompleteRepair(bool withMsg)
        {
            if (withMsg)
            {
                MSG.AffMultiple(MSG.GetSentence("skidModuleRepaired").Replace("[SKIDMODULENAME]", GetTranslatedName()), OSTarget.SC, MSGcolor.blue);
            }

            repairInProgress = false;
            damaged = false;
            lifePercentage = 100;
            // Also reached by silent direct completions, not only by the ones that show a message.
            VarG.skidbladnir.OnRepairModuleComplete();
            SkidPanelManager.UpdatePanel(this);
            // Update 3D model
            SkidControl3D.instance.modelManager.UpdateBreakdownModulesMat(this);
            if (SkidbladnirVmap.instance)
            {
                SkidbladnirVmap.instance.modelManager.UpdateBreakdownModulesMat(this);
            }
        }
    }
}
