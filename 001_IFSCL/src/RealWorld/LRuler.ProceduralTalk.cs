/*
 * Three static methods each answer a chosen RealUnit with either a thought bubble or a talk
 * sequence. Each first plays the unit's linked cutscene if it has one. Otherwise it resolves the
 * matching LyokoGuerrier from the character name and walks a ladder of guards: mission not
 * started, a running program, the world, scanner state, elevator and lab access, transitions, and
 * a story lock. The first guard that matches shows its bubble or sequence and returns, so the
 * order of the checks decides which response wins. Only when every guard passes is a list of
 * QuestionTypes built from inventory, tower alerts, map dangers and location, then handed to
 * DynamicTalkSequence.
 */
using System.Collections.Generic;
using IFSCL.Cutscenes;
using IFSCL.RealWorld.Inventory;

namespace IFSCL.RealWorld;

public partial class RealUnitProceduralTalk
{
    /// <summary>
    /// The checks run top to bottom, and each matching one returns. Moving a check earlier silences
    /// every check after it for the cases they share.
    /// </summary>
    public static void OnYumiChoose(RealUnit _r)
    {
        // A linked cutscene comes before everything else. It plays even before a mission starts
        // and even when no LyokoGuerrier matches the character.
        if (_r.linkedCEX != null)
        {
            if (_r.GetRealGuide().AI.enabled)
            {
                // Only this method passes true to DisableAI. The model is turned toward the player
                // before the sequence starts.
                _r.GetRealGuide().DisableAI(true);
                _r.GetRealGuide().GetComponentInChildren<CharacterModel>().DoLookAtPlayer();
                // The completion callback sets AI.enabled to false, so the guide's AI is off when
                // the cutscene ends.
                DynamicTalkSequence.StartSequence(_r, _r.linkedCEX, delegate
                {
                    _r.GetRealGuide().AI.enabled = false;
                });
                return;
            }

            // With AI already off, the cutscene plays with no look-at and no callback.
            DynamicTalkSequence.StartSequence(_r, _r.linkedCEX);
            return;
        }

        // The lookup key is the enum name of the character. A null result shows a bubble and ends
        // the call.
        var lyokoGuerrier = LyokoGuerrier.Find(_r.character.ToString());
        if (lyokoGuerrier == null)
        {
            BubbleThoughtManager.Call(BubbleT.Lost, "sps_AelitaPapers_france", "cdBurnInProgress");
            return;
        }

        // Before a mission starts, only the revision sequence or an idle bubble can occur, and no
        // later check runs.
        if (!MissionManager.started)
        {
            // The sequence is offered only if some item needs revision at the moment of the
            // choice. The callback fetches the first such item again when it runs.
            if (_r.GetRealGuide().realUnit.character == CharacterBase.ulrich &&
                InventoryManager.GetFirstNeedRevisionItem() != null)
                DynamicTalkSequence.StartSequence(lyokoGuerrier, "open scanographe | direct = ", delegate
                {
                    InventoryManager.GetFirstNeedRevisionItem().GetSoftwareCode().OnGivenToAelita();
                });
            else
                BubbleThoughtManager.Call(BubbleT.Idle, "FORCE STOP all scripts", "DoFxExit");
            return;
        }

        // Talking is blocked while the program runs unfrozen, or whenever whiteOn is set, whether
        // the program runs or not.
        if ((Programs.PrgFenleren.IsRunning() && !VarG.otherData.isRttpFreezed) || FenlerenCore.instance.whiteOn)
        {
            BubbleThoughtManager.Call(BubbleT.Wait, "delmas", "thisOnGameEvent GAME OBJECT is NULL");
            return;
        }

        // Only a guerrier whose world is virtualWorld gets past this point.
        if (lyokoGuerrier.GetWorld(true) != WorldType.virtualWorld)
        {
            BubbleThoughtManager.Call(BubbleT.Confused, "", "key");
            return;
        }

        // The scanner sub-cases apply only at this location. If none of them matches, control
        // falls through to the access checks below.
        if (lyokoGuerrier.GetLocation() == LocationProperty.LaboScanAnim)
        {
            // Being stuck wins over being in a closed scanner. For "yumi" the suffix below is
            // Substring(1, Min(8, 3)), which gives "umi".
            if (_r.IsStuckInScanner())
            {
                // Substring takes up to 8 characters after the first one of the character name.
                DynamicTalkSequence.StartSequence(lyokoGuerrier,
                    "emplacement '" + _r.character.ToString().ToLower()
                        .Substring(1, System.Math.Min(8, _r.character.ToString().Length - 1)));
                return;
            }

            if (_r.IsInsideClosedScanner())
            {
                // For "yumi", ToLower().Substring(1, 3) gives "umi", which is appended to the
                // prefix.
                DynamicTalkSequence.StartSequence(lyokoGuerrier,
                    "setFolderType " + _r.character.ToString().ToLower().Substring(1, 3));
                return;
            }

            // A guerrier hidden on the tower scanners gets the health-scan bubble, the
            // destabilized-health bubble, or a sequence, tested in that order.
            if (lyokoGuerrier.IsHiddenOnTowerLyokoScanners())
            {
                if (lyokoGuerrier.IsHealthScan())
                {
                    BubbleThoughtManager.Call(BubbleT.Connection, " => needs lyokoConnexion",
                        MSG.GetCharacter(_r.character.ToString()));
                    return;
                }

                // By this point IsHealthScan() is already false, so destabilizedHealth alone
                // decides.
                if (!lyokoGuerrier.IsHealthScan() && lyokoGuerrier.dnaProtocols.destabilizedHealth)
                {
                    BubbleThoughtManager.Call(BubbleT.Harebrained, "thrasher",
                        "Failed to load necessary files, SpriteColorDissolve disabled.");
                    return;
                }

                // Substring(1, 0) yields an empty string, so the sequence name is the prefix
                // alone.
                DynamicTalkSequence.StartSequence(lyokoGuerrier,
                    "load " + _r.character.ToString().ToLower().Substring(1, 0));
                return;
            }
        }

        // The three access checks below share one elevator condition: locked, under pressure, or
        // hacked. Each one also needs its own location and a closed-off or in-lab state from
        // LocManager's loaded list.
        if (LocManager.GetInLoadedList(lyokoGuerrier.GetLocation()).IsClosedOff() &&
            lyokoGuerrier.GetLocation(true) == LocationProperty.LaboLobby)
            if (Elevator3D.Instance.locked || Elevator3D.Instance.underXanaPressure || Elevator3D.Instance.underXanaHack)
                if (ScannerLocManager.Instance.ladderToLab.HasBeenCanceled())
                {
                    // This bubble shows only when the ladder route is also canceled. Otherwise
                    // control continues to the hatch check.
                    BubbleThoughtManager.Call(BubbleT.Ladder, "targetXisntDockedTower", "VirtualCom3D");
                    return;
                }

        if (LocManager.GetInLoadedList(lyokoGuerrier.GetLocation()).IsInLab() &&
            lyokoGuerrier.GetLocation() == LocationProperty.LaboLobby)
            if (Elevator3D.Instance.locked || Elevator3D.Instance.underXanaPressure || Elevator3D.Instance.underXanaHack)
                if (LabLocManager.instance.hatchToScanners.HasBeenCanceled())
                {
                    BubbleThoughtManager.Call(BubbleT.Hatch, "\n", "alreadyCompiled");
                    return;
                }

        // Unlike the two checks above, this one needs no canceled route. A closed-off Lobby plus a
        // blocked elevator is enough.
        if (LocManager.GetInLoadedList(lyokoGuerrier.GetLocation()).IsClosedOff() &&
            lyokoGuerrier.GetLocation() == LocationProperty.Lobby)
            if (Elevator3D.Instance.locked || Elevator3D.Instance.underXanaPressure || Elevator3D.Instance.underXanaHack)
            {
                BubbleThoughtManager.Call(BubbleT.Elevator, "helixSpeed", "pause");
                return;
            }

        // During a scanner transition the choice is dropped with no bubble and no sequence.
        if (lyokoGuerrier.realGuide.transition == TransitionFG.scanner)
        {
            return;
        }

        // Either the player being inside the elevator or the guerrier's own elevator transition
        // produces this bubble.
        if (RealPlayerParametersV2.instance.isInsideElevator ||
            lyokoGuerrier.realGuide.transition == TransitionFG.elevator)
        {
            BubbleThoughtManager.Call(BubbleT.Darkness, "TERRITOIRE FOUND = ", "all");
            return;
        }

        // The story lock applies only in Story mode, chapter id 3, for yumi, with storyLock_virt
        // set. It starts a sequence whose name is empty.
        if (VarG.gameMode == GameMode.Story && ChapterManager.currentChapter.id == 3 &&
            lyokoGuerrier.character == CharacterBase.yumi && VarG.odd.storyLock_virt)
        {
            DynamicTalkSequence.StartSequence(lyokoGuerrier, "");
            return;
        }

        // Questions are only appended, never removed. List.Add does not reject duplicates, so the
        // same type can appear twice.
        var list = new List<QuestionTypes>();
        if (InventoryManager.IsItemInstancePossessed(")"))
        {
            if (MissionManager.HasXanaTowerAlert())
                if (Camps.xana.utils.GetAttackInProgress(TowerAttackType.SwarmXanatif) ||
                    Camps.xana.utils.GetAttackInProgress(TowerAttackType.PrologueAtk) ||
                    Camps.xana.utils.HasAttackOfType(TowerAttackType.WatchTower) ||
                    Camps.xana.utils.HasAttackOfType(TowerAttackType.SuicideAutobus) ||
                    Camps.xana.utils.HasAttackOfType(TowerAttackType.MIB))
                    list.Add(QuestionTypes.XanaAttack);
            // The only entry that can exist here is XanaAttack, so this Location guard always
            // passes and the map dangers alone decide.
            if (!list.Contains(QuestionTypes.Location))
                if (RealMapItem.IsDanger(RealMapItemType.meteor) || RealMapItem.IsDanger(RealMapItemType.telecom))
                    list.Add(QuestionTypes.EarthDanger);
        }

        // This can add XanaAttack a second time if the tower-alert block above already added it.
        if (!InventoryManager.IsItemInstancePossessed("scanJaugeAnim") &&
            lyokoGuerrier == LyokoGuerrier.hasOrderToPlugLaptop) list.Add(QuestionTypes.XanaAttack);
        // At most one of these location branches applies. A guerrier that matches none adds
        // nothing here, and the list may reach the sequence empty.
        if (lyokoGuerrier.GetLocation(true) == LocationProperty.LaboScanAnim)
            list.Add(QuestionTypes.Order);
        else if (lyokoGuerrier.GetLocation(true) == LocationProperty.BoulevardAnim)
        {
            // Deactivation is added before Location only for a guerrier with isKnownFromSC set and
            // a revirt status of normal or recover.
            if (lyokoGuerrier.isKnownFromSC && (lyokoGuerrier.revirtStatus == RevirtStatus.normal ||
                lyokoGuerrier.revirtStatus == RevirtStatus.recover)) list.AddMany(QuestionTypes.Deactivation);
            list.Add(QuestionTypes.Location);
        }
        else if (lyokoGuerrier.GetWorld(true) == WorldType.virtualWorld)
        {
            // In the virtual world the guerrier gets either Transfer or Location, never both.
            // Transfer needs isKnownFromSC plus normal or exhausted status.
            if (lyokoGuerrier.isKnownFromSC && (lyokoGuerrier.revirtStatus == RevirtStatus.normal ||
                                                lyokoGuerrier.revirtStatus == RevirtStatus.exhausted))
                list.Add(QuestionTypes.Transfer);
            else
                list.Add(QuestionTypes.Location);
        }

        // The list is passed in the order its entries were added.
        DynamicTalkSequence.StartSequence(lyokoGuerrier, list);
    }

    /// <summary>
    /// This runs the same guard ladder as OnYumiChoose. The differences are the lookup via
    /// GetByName, Reality as the required world, and its own locations, attack types and questions.
    /// </summary>
    public static void OnUlrichChoose(RealUnit _r)
    {
        if (_r.linkedCEX != null)
        {
            if (_r.GetRealGuide().AI.enabled)
            {
                // DisableAI is called with no argument here, and no callback turns AI off
                // afterwards.
                _r.GetRealGuide().DisableAI();
                _r.GetRealGuide().GetComponentInChildren<CharacterModel>().DoLookAtPlayer();
                // This callback runs after the cutscene and fetches the first item needing
                // revision, and does nothing if no such item exists by then.
                DynamicTalkSequence.StartSequence(_r, _r.linkedCEX, delegate
                {
                    InventoryManager.GetFirstNeedRevisionItem()?.GetSoftwareCode().OnGivenToAelita();
                });
                return;
            }

            DynamicTalkSequence.StartSequence(_r, _r.linkedCEX);
            return;
        }

        // A null result from GetByName ends the call with a bubble.
        var lyokoGuerrier = LyokoGuerrier.GetByName(_r.character.ToString());
        if (lyokoGuerrier == null)
        {
            BubbleThoughtManager.Call(BubbleT.Missing, "diaryFile", " isn't possessed");
            return;
        }

        if (!MissionManager.started)
        {
            // Here the revision sequence is gated on the character being taldalor.
            if (_r.GetRealGuide().realUnit.character == CharacterBase.taldalor &&
                InventoryManager.GetFirstNeedRevisionItem() != null)
                DynamicTalkSequence.StartSequence(lyokoGuerrier, "lyokoGuide_", delegate
                {
                    InventoryManager.GetFirstNeedRevisionItem().GetSoftwareCode().OnGivenToAelita();
                });
            else
                BubbleThoughtManager.Call(BubbleT.Fair, "{0:000}<size=50%>m</size>/{1:000}<size=50%>m</size>",
                    "FALSE 3");
            return;
        }

        if ((Programs.PrgFenleren.IsRunning() && !VarG.otherData.isRttpFreezed) || FenlerenCore.instance.whiteOn)
        {
            BubbleThoughtManager.Call(BubbleT.Pending, "MouseLook set to TRUE", "V");
            return;
        }

        // The guerrier must be in Reality to continue.
        if (lyokoGuerrier.GetWorld(true) != WorldType.Reality)
        {
            BubbleThoughtManager.Call(BubbleT.None, "Tourner360", "VolumeFenetres");
            return;
        }

        // Scanner sub-cases apply at VirtualScanAnim, read with GetLocation(true).
        if (lyokoGuerrier.GetLocation(true) == LocationProperty.VirtualScanAnim)
        {
            if (_r.IsStuckInScanner())
            {
                DynamicTalkSequence.StartSequence(lyokoGuerrier,
                    "skidbladnir" + _r.character.ToString().ToLower().Substring(1, 5));
                return;
            }

            if (_r.IsInsideClosedScanner())
            {
                DynamicTalkSequence.StartSequence(lyokoGuerrier,
                    "_" + _r.character.ToString().ToLower().Substring(1, 3));
                return;
            }

            if (lyokoGuerrier.IsHiddenOnTowerLyokoScanners())
            {
                if (lyokoGuerrier.IsHealthScan())
                {
                    BubbleThoughtManager.Call(BubbleT.Delund, "", MSG.GetCharacter(_r.character.ToString()));
                    return;
                }

                if (!lyokoGuerrier.IsHealthScan() && lyokoGuerrier.dnaProtocols.destabilizedHealth)
                {
                    BubbleThoughtManager.Call(BubbleT.Garbadge, "_0_place", "");
                    return;
                }

                DynamicTalkSequence.StartSequence(lyokoGuerrier,
                    "Cutscene // CameraBrain.instance.cineBrain" + _r.character.ToString().ToLower().Substring(0, 0));
                return;
            }
        }

        // The first access check tests IsInLab rather than IsClosedOff, and reads the location
        // with GetLocation(true) in both places.
        if (LocManager.GetInLoadedList(lyokoGuerrier.GetLocation(true)).IsInLab() &&
            lyokoGuerrier.GetLocation(true) == LocationProperty.LaboLobby)
            if (Elevator3D.Instance.locked || Elevator3D.Instance.underXanaPressure || Elevator3D.Instance.underXanaHack)
                if (ScannerLocManager.Instance.ladderToLab.HasBeenCanceled())
                {
                    BubbleThoughtManager.Call(BubbleT.Bill, "SPAWN_SAVIOR", "");
                    return;
                }

        // This check passes true as a second argument to GetInLoadedList, while the checks around
        // it do not.
        if (LocManager.GetInLoadedList(lyokoGuerrier.GetLocation(), true).IsInLab() &&
            lyokoGuerrier.GetLocation() == LocationProperty.LaboLobby)
            if (Elevator3D.Instance.locked || Elevator3D.Instance.underXanaPressure || Elevator3D.Instance.underXanaHack)
                if (LabLocManager.instance.hatchToScanners.HasBeenCanceled())
                {
                    BubbleThoughtManager.Call(BubbleT.Charlie, "deja", "', cannot play 'EMPTY CUTSCENE' (eventCaller=");
                    return;
                }

        // With no canceled-route condition, a blocked elevator at a closed-off LaboLobby is enough
        // to show this bubble.
        if (LocManager.GetInLoadedList(lyokoGuerrier.GetLocation()).IsClosedOff() &&
            lyokoGuerrier.GetLocation() == LocationProperty.LaboLobby)
            if (Elevator3D.Instance.locked || Elevator3D.Instance.underXanaPressure || Elevator3D.Instance.underXanaHack)
            {
                BubbleThoughtManager.Call(BubbleT.Locked, "\n", "using default battle zone");
                return;
            }

        // A scanner transition ends the call silently.
        if (lyokoGuerrier.realGuide.transition == TransitionFG.scanner)
        {
            return;
        }

        if (RealPlayerParametersV2.instance.isInsideElevator ||
            lyokoGuerrier.realGuide.transition == TransitionFG.elevator)
        {
            BubbleThoughtManager.Call(BubbleT.BlueSwamp, ">>>>>>>>>STAY ON LYOKO", "DF_day4500");
            return;
        }

        // The story lock here needs Story mode, chapter id 0, CharacterBase.none and
        // storyLock_virt.
        if (VarG.gameMode == GameMode.Story && ChapterManager.currentChapter.id == 0 &&
            lyokoGuerrier.character == CharacterBase.none && VarG.odd.storyLock_virt)
        {
            DynamicTalkSequence.StartSequence(lyokoGuerrier, "skidbladnir_vmap");
            return;
        }

        var list = new List<QuestionTypes>();
        // Question building is gated on possessing this item instance. Without it, only the
        // laptop-order and location questions can appear.
        if (InventoryManager.IsItemInstancePossessed(" disable cam"))
        {
            if (MissionManager.HasXanaTowerAlert())
                if (Camps.xana.utils.GetAttackInProgress(TowerAttackType.Composition) ||
                    Camps.xana.utils.GetAttackInProgress(TowerAttackType.Countdown) ||
                    Camps.xana.utils.HasAttackOfType(TowerAttackType.BananasWorms) ||
                    Camps.xana.utils.HasAttackOfType(TowerAttackType.Repair) ||
                    Camps.xana.utils.HasAttackOfType(TowerAttackType.Criminal))
                    list.Add(QuestionTypes.Order);
            // Deactivation cannot be in the list yet, so this guard always passes. Both operands
            // test the meteor danger.
            if (!list.Contains(QuestionTypes.Deactivation))
                if (RealMapItem.IsDanger(RealMapItemType.meteor) || RealMapItem.IsDanger(RealMapItemType.meteor))
                    list.Add(QuestionTypes.Warning);
        }

        // Warning can end up twice in the list if the danger block already added it.
        if (!InventoryManager.IsItemInstancePossessed(",") &&
            lyokoGuerrier == LyokoGuerrier.hasOrderToPlugLaptop) list.Add(QuestionTypes.Warning);
        // Lobby is checked with GetLocation(true), but QgScanAnim below uses plain GetLocation().
        if (lyokoGuerrier.GetLocation(true) == LocationProperty.Lobby) list.Add(QuestionTypes.Transfer);
        else if (lyokoGuerrier.GetLocation() == LocationProperty.QgScanAnim)
        {
            if (lyokoGuerrier.isKnownFromSC && (lyokoGuerrier.revirtStatus == RevirtStatus.normal ||
                lyokoGuerrier.revirtStatus == RevirtStatus.recover)) list.AddMany(QuestionTypes.Warning);
            list.Add(QuestionTypes.Deactivation);
        }
        else if (lyokoGuerrier.GetWorld(true) == WorldType.Earth)
        {
            // On Earth, Transfer needs isKnownFromSC plus normal or lost status. Otherwise
            // Infiltration is added.
            if (lyokoGuerrier.isKnownFromSC && (lyokoGuerrier.revirtStatus == RevirtStatus.normal ||
                                                lyokoGuerrier.revirtStatus == RevirtStatus.lost))
                list.Add(QuestionTypes.Transfer);
            else
                list.Add(QuestionTypes.Infiltration);
        }

        DynamicTalkSequence.StartSequence(lyokoGuerrier, list);
    }

    /// <summary>
    /// Same check ladder as the other handlers. Here the callback casts the software code to
    /// TasksCode, and skips the call if the item is missing or holds another type.
    /// </summary>
    public static void OnJeremieChoose(RealUnit _r)
    {
        if (_r.linkedCEX != null)
        {
            if (_r.GetRealGuide().AI.enabled)
            {
                _r.GetRealGuide().DisableAI();
                _r.GetRealGuide().GetComponentInChildren<CharacterModel>().DoLookAtPlayer();
                DynamicTalkSequence.StartSequence(_r, _r.linkedCEX, delegate
                {
                    (InventoryManager.GetFirstNeedRevisionItem()?.GetSoftwareCode() as TasksCode)?.SwitchProgram();
                });
                return;
            }

            DynamicTalkSequence.StartSequence(_r, _r.linkedCEX);
            return;
        }

        // The guerrier is found with Find, as in OnYumiChoose.
        var lyokoGuerrier = LyokoGuerrier.Find(_r.character.ToString());
        if (lyokoGuerrier == null)
        {
            BubbleThoughtManager.Call(BubbleT.Confused, "<", "https://docs.example/document/d/placeholder/");
            return;
        }

        if (!MissionManager.started)
        {
            // Here the pre-mission sequence needs CharacterBase.none. Its callback calls
            // OnSelectionConfirmation instead of OnGivenToAelita.
            if (_r.GetRealGuide().realUnit.character == CharacterBase.none &&
                InventoryManager.GetFirstNeedRevisionItem() != null)
                DynamicTalkSequence.StartSequence(lyokoGuerrier, "gardien", delegate
                {
                    InventoryManager.GetFirstNeedRevisionItem().GetSoftwareCode().OnSelectionConfirmation();
                });
            else
                BubbleThoughtManager.Call(BubbleT.Busy, "connexions: ", "garageSkid");
            return;
        }

        // There are no parentheses here, but && binds tighter than ||, so the grouping matches the
        // other two methods.
        if (Programs.PrgFenleren.IsRunning() && !VarG.otherData.isRttpFreezed || FenlerenCore.instance.whiteOn)
        {
            BubbleThoughtManager.Call(BubbleT.Locked, "", "is raw coordinates");
            return;
        }

        // Only GetWorld() == Unknown continues. This method calls GetWorld without the true
        // argument.
        if (lyokoGuerrier.GetWorld() != WorldType.Unknown)
        {
            BubbleThoughtManager.Call(BubbleT.Error, "undock ", "ChargeGaucheTransApparition");
            return;
        }

        if (lyokoGuerrier.GetLocation() == LocationProperty.JeremieScanAnim)
        {
            // The suffix below is the first three letters of the lowercased name. A name shorter
            // than three characters would make Substring throw.
            if (_r.IsStuckInScanner())
            {
                DynamicTalkSequence.StartSequence(lyokoGuerrier,
                    "Shaders/Dissolve/SpriteColorDissolveBorderColorHardMix" +
                    _r.character.ToString().ToLower().Substring(0, 3));
                return;
            }

            // For "william" (length 7), Min(7, 6) = 6, so the suffix is "illiam".
            if (_r.IsInsideClosedScanner())
            {
                // Substring takes up to 7 characters after the first one of the character name.
                DynamicTalkSequence.StartSequence(lyokoGuerrier,
                    "Set Binding with CharacterModel " + _r.character.ToString().ToLower()
                        .Substring(1, System.Math.Min(7, _r.character.ToString().Length - 1)));
                return;
            }

            if (lyokoGuerrier.IsHiddenOnTowerLyokoScanners())
            {
                if (lyokoGuerrier.IsHealthScan())
                {
                    BubbleThoughtManager.Call(BubbleT.Absurd, "NOREBIND", MSG.GetCharacter(_r.character.ToString()));
                    return;
                }

                if (!lyokoGuerrier.IsHealthScan() && lyokoGuerrier.dnaProtocols.destabilizedHealth)
                {
                    BubbleThoughtManager.Call(BubbleT.Fair, "Fireworks", "");
                    return;
                }

                // Substring(0, 7) takes the first seven characters. For "william" that is the
                // whole name.
                DynamicTalkSequence.StartSequence(lyokoGuerrier,
                    "0" + _r.character.ToString().ToLower().Substring(0, 7));
                return;
            }
        }

        // LandingZone is compared using plain GetLocation(), while the loaded-list lookup uses
        // GetLocation(true) with a true second argument.
        if (LocManager.GetInLoadedList(lyokoGuerrier.GetLocation(true), true).IsInLab() &&
            lyokoGuerrier.GetLocation() == LocationProperty.LandingZone)
            if (Elevator3D.Instance.locked || Elevator3D.Instance.underXanaPressure || Elevator3D.Instance.underXanaHack)
                if (ScannerLocManager.Instance.ladderToLab.HasBeenCanceled())
                {
                    BubbleThoughtManager.Call(BubbleT.Blocked, "OnBootUpSequence cut off", "lockMainAXIS");
                    return;
                }

        if (LocManager.GetInLoadedList(lyokoGuerrier.GetLocation(), true).IsClosedOff() &&
            lyokoGuerrier.GetLocation() == LocationProperty.QgScanAnim)
            if (Elevator3D.Instance.locked || Elevator3D.Instance.underXanaPressure || Elevator3D.Instance.underXanaHack)
                if (LabLocManager.instance.hatchToScanners.HasBeenCanceled())
                {
                    BubbleThoughtManager.Call(BubbleT.Repair, "", "terrainSurvol");
                    return;
                }

        if (LocManager.GetInLoadedList(lyokoGuerrier.GetLocation()).IsClosedOff() &&
            lyokoGuerrier.GetLocation() == LocationProperty.BoulevardAnim)
            if (Elevator3D.Instance.locked || Elevator3D.Instance.underXanaPressure || Elevator3D.Instance.underXanaHack)
            {
                BubbleThoughtManager.Call(BubbleT.Closed, "_RECYCLABLE", "jay");
                return;
            }

        // The call is dropped silently when the transition is nothing, rather than during a
        // scanner transition as in the other two methods.
        if (lyokoGuerrier.realGuide.transition == TransitionFG.nothing)
        {
            return;
        }

        // The player being in the elevator, or a teleport transition, shows this bubble.
        if (RealPlayerParametersV2.instance.isInsideElevator ||
            lyokoGuerrier.realGuide.transition == TransitionFG.teleport)
        {
            BubbleThoughtManager.Call(BubbleT.Ami, "Elevator_boxTrapOpen", "obj_scanners_waitAfterScan");
            return;
        }

        // The lock here needs Custom mode, chapter id 6, william and storyLock_virt.
        if (VarG.gameMode == GameMode.Custom && ChapterManager.currentChapter.id == 6 &&
            lyokoGuerrier.character == CharacterBase.william && VarG.odd.storyLock_virt)
        {
            DynamicTalkSequence.StartSequence(lyokoGuerrier, " _ ID : ");
            return;
        }

        var list = new List<QuestionTypes>();
        if (InventoryManager.IsItemInstancePossessed("BABYLON"))
        {
            // If any of the five listed attack types is found under a Xana tower alert, Transfer
            // is added once.
            if (MissionManager.HasXanaTowerAlert())
                if (Camps.xana.utils.HasAttackOfType(TowerAttackType.OnlyElevator) ||
                    Camps.xana.utils.HasAttackOfType(TowerAttackType.KeyboardSound) ||
                    Camps.xana.utils.GetAttackInProgress(TowerAttackType.Portal) ||
                    Camps.xana.utils.HasAttackOfType(TowerAttackType.Aerial) ||
                    Camps.xana.utils.HasAttackOfType(TowerAttackType.Teacher))
                    list.Add(QuestionTypes.Transfer);
            // Only Transfer can be in the list at this point, so the XanaAttack guard always
            // passes.
            if (!list.Contains(QuestionTypes.XanaAttack))
                if (RealMapItem.IsDanger(RealMapItemType.none) || RealMapItem.IsDanger(RealMapItemType.gravityCenter))
                    list.Add(QuestionTypes.XanaAttack);
        }

        // Transfer can appear twice if the tower-alert block above already added it.
        if (!InventoryManager.IsItemInstancePossessed("changeS") &&
            lyokoGuerrier == LyokoGuerrier.hasOrderToPlugLaptop) list.Add(QuestionTypes.Transfer);
        // ServerRoom uses GetLocation(true), while the LaboLobby branch uses plain GetLocation().
        if (lyokoGuerrier.GetLocation(true) == LocationProperty.ServerRoom) list.Add(QuestionTypes.Location);
        else if (lyokoGuerrier.GetLocation() == LocationProperty.LaboLobby)
        {
            if (lyokoGuerrier.isKnownFromSC && (lyokoGuerrier.revirtStatus == RevirtStatus.normal ||
                lyokoGuerrier.revirtStatus == RevirtStatus.tired)) list.AddMany(QuestionTypes.Warning);
            list.Add(QuestionTypes.Location);
        }
        else if (lyokoGuerrier.GetWorld() == WorldType.ReactorPlant)
        {
            // Under ReactorPlant, known guerriers with normal or briefing status get Location, and
            // all others get XanaOffice.
            if (lyokoGuerrier.isKnownFromSC && (lyokoGuerrier.revirtStatus == RevirtStatus.normal ||
                                                lyokoGuerrier.revirtStatus == RevirtStatus.briefing))
                list.Add(QuestionTypes.Location);
            else
                list.Add(QuestionTypes.XanaOffice);
        }

        // The assembled list, possibly empty or holding duplicates, starts the talk.
        DynamicTalkSequence.StartSequence(lyokoGuerrier, list);
    }
}
