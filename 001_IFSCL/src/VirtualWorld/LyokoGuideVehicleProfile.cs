/*
 * Handles how one guide boards and leaves vehicles: sea vehicles (the "skidbladnir" or a navskid),
 * overvehicles it rides on the map, and the transporteur. Boarding stores the vehicle's guide in
 * current and the vehicle in build, then groups the guide with that vehicle guide, hides it or
 * fades its map marker, and opens the matching control window. Leaving reverses this: it ungroups
 * the guide, turns its RVO controller and AI back on, and places it on a pod, on ground found by
 * physics casts, or back in a tower. GetOut_Vehicle picks the sea or overvehicle path from
 * current.lgType. lgTransition acts as shared state: it is set to vehicule while an overvehicle
 * move is running and reset when that move ends, and GetOut_OverVehicle ignores a guide in that
 * state.
 */
using DG.Tweening;
using IFSCL.Programs;
using IFSCL.Skid;
using Pathfinding;
using System;
using UnityEngine;

namespace IFSCL.VirtualWorld
{
    /// <summary>
    /// Vehicle state of one guide: the current and build fields plus the three location flags.
    /// Setup must assign linkedGuide before most members are called, because they read it without a
    /// null check.
    /// </summary>
    public class LyokoGuideVehicleProfile : MonoBehaviour
    {
        /// <summary>
        /// owner
        /// </summary>
        public LyokoGuide linkedGuide;

        /// <summary>
        /// indicates wether this LyokoGuide is inside transporteur. will be set on / off by transporteur script
        /// </summary>
        public bool inTransporteur;

        /// <summary>
        /// Set true when this guide boards any sea vehicle not named "skidbladnir".
        /// GetOut_SeaVehicle clears it.
        /// </summary>
        public bool inNavskid = false;

        /// <summary>
        /// Set true when this guide boards the sea vehicle named "skidbladnir". At most one of this
        /// flag and inNavskid is true at a time.
        /// </summary>
        public bool inSkidbladnirCockpit = false;

        /// <summary>
        /// currently used vehicle, is being set as soon as lyokoguide start embarking over, and is set to null event after getting off overvehicle.
        /// </summary>
         public LyokoGuide current;

        /// <summary>
        /// set as soon as lyokoguide embark
        /// </summary>
        public Vehicle build;

        /// <summary>
        /// Permet à ce LyokoGuide de monter sur un véhicule de mer en cliquant sur le véhicule voulu dans sa tranche de la MiniCarte
        /// </summary>
        public void GetIn_SkidbladnirOrNavskid(LyokoGuerrier _LG, SeaVehicle _forcedSeaV = null)
        {
            // With no forced vehicle, the warrior's default sea vehicle is looked up by its
            // defaultSeaVname.
            if (_forcedSeaV == null)
            {
                _forcedSeaV = SeaVehicle.GetByName(_LG.defaultSeaVname);
            }

            // A vehicle that is being destroyed or not yet created can't be boarded. An anomaly
            // message is shown, with [X] replaced by the vehicle's translated name, and nothing
            // else changes.
            if (_forcedSeaV.GetStatus() == VirtualBuildStatus.inDestruction || _forcedSeaV.GetStatus() == VirtualBuildStatus.notCreated)
            {
                PrgAnomaly.ExecuteComposite(MSG.GetAnomaly("query_VehicleX_Wo").Replace("[X]",_forcedSeaV.GetTranslatedName()),"",IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS());
                return;
            }
            // The guide leaves the transporteur first and lands on the vehicle guide's territory,
            // so the steps below act on a guide that is present in the world.
            if (linkedGuide.vehicleProfile.inTransporteur)
            {
                linkedGuide.vehicleProfile.GetOut_Transporteur(_forcedSeaV.GetGuide().GetTerritoire());
            }
            // Any transition still running is stopped before boarding.
            if (linkedGuide.lgTransition != LgTransitions.none)
            {
                linkedGuide.KillTransform(false);
            }

            // Drops any overvehicle the guide is riding, with no animation. That call does nothing
            // when current is null.
            GetOut_OverVehicle(true);

            // If reading the vehicle's guide throws, a critical info message naming this guide is
            // shown and the method goes on.
            try
            {
                current = _forcedSeaV.GetGuide();
                build = _forcedSeaV;
            }
            catch
            {
                if(_forcedSeaV == null)
                {
                    MSG.AffCriticalInfo("_definitiveSeaV is NULL on getting into skid " + linkedGuide.nom);
                }
                else
                {
                    MSG.AffCriticalInfo("_currentVehicule " + _forcedSeaV.nom + " guide could'nt be found for " + linkedGuide.nom);
                }
            }
            // The tower is left only after current and build point to the sea vehicle.
            if (linkedGuide.inTour)
            {
                linkedGuide.towerProfile.GetOut_Tower(true,false);
            }
            // If the guide stood on a skid pod, a teleport effect plays at that pod in carthage.
            // This runs before the pod is cleared further down.
            if (linkedGuide.skidPodProfile.HasCurrentPod())
            {
                Fx_Vmap.Create(FxType.teleport, linkedGuide.skidPodProfile.GetCurrentPod().transform.position, VarG.carthage,linkedGuide.gameObject.layer, null);
            }
            // The vehicle's name decides the flag: "skidbladnir" sets the cockpit flag and clears
            // the navskid flag, and any other sea vehicle does the opposite.
            if(_forcedSeaV.nom == "skidbladnir")
            {
                inNavskid = false;
                inSkidbladnirCockpit = true;
            }
            else
            {
                inNavskid = true;
                inSkidbladnirCockpit = false;
            }
            // While aboard, the guide is inactive, with flight and RVO avoidance off. From here on
            // the vehicle represents it.
            linkedGuide.Update_NumComCard();
            linkedGuide.SetFlyingMode(false);
            linkedGuide.EnableRvoController(false);
            linkedGuide.gameObject.SetActive(false);

            // StopCentrageFor is called on the PrgVMap of the OS in use, for the guide object that
            // has just been made inactive.
            ProgramsF.GetAByOS<PrgVMap>(IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS()).StopCentrageFor(linkedGuide.gameObject);


            ((SeaVehicle)build).SetSeaDriver(_LG);
            linkedGuide.SetObjectif(null, false);

            // The guide is grouped under the vehicle guide. Running tweens are then completed with
            // their callbacks, so none can move the guide after its local position is reset to
            // zero.
            Grouping.Grouper(current, linkedGuide, false);

            linkedGuide.gameObject.transform.DOComplete(true);
            linkedGuide.gameObject.transform.localPosition = Vector3.zero;

            // The guide no longer stands on any pod while it is aboard.
            linkedGuide.skidPodProfile.SetCurrentPod(null);



            // The guide's com card window is closed while it is inside a sea vehicle.
            if (linkedGuide.HasComCard())
            {
                PrgComCarte.GetCCByID(linkedGuide.numero_Ca).CloseWin(false);
            }
            // build is compared to VarG.skidbladnir by reference. The skidbladnir opens
            // PrgSkidControl; any other vehicle opens the navskid control found under current.nom.
            if (build == VarG.skidbladnir)
            {
                ProgramsF.GetAByOS<PrgSkidControl>(IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS()).Execution(true, false);
            }
            else
            {
                PrgNavskidControl.TryOpenFor(linkedGuide.nom, Navskid.GetNavskidByName(current.nom,false),false);
            }
            // The guide takes the vehicle guide's territory, so lookups by territory follow the
            // vehicle.
            linkedGuide.territoire = current.territoire;
        }

        /// <summary>
        /// Permet à ce LyokoGuide de devirtualiser un véhicule de mer en cliquant dessus dans sa tranche de la MiniCarte
        /// </summary>
        public void GetOut_SeaVehicle(bool directNoFx, bool fromLwDevirt, string seaVName ="", bool autoRepositionOnPod = true)
        {
            // A vehicle found under seaVName that is notCreated makes the method log an error and
            // return, so no state is changed.
            if (SeaVehicle.GetByName(seaVName) != null && SeaVehicle.GetByName(seaVName).GetStatus() == VirtualBuildStatus.notCreated)
            {
                Debug.LogError(seaVName + " ne devrait pas être détruit avant que tout les LG en soient sortis");
                return;
            }
            // Leaving requires a stored vehicle guide. Without one, the method only logs an error.
            if (current == null)
            {
                Debug.LogError("_currentVehicule indispo alors que GetOut_SeaVehicle");
                return;
            }
            // build is compared to the skidbladnir by reference. For a navskid, its control window
            // is closed if one exists.
            if (build == VarG.skidbladnir)
            {
                linkedGuide.DebugLyokoGuide("GetOut_SeaVehicle");
            }
            else
            {
                linkedGuide.DebugLyokoGuide("GetOutNavskid");
                if (PrgNavskidControl.GetByNavskid(build as Navskid) != null)
                {
                    PrgNavskidControl.GetByNavskid(build as Navskid).CloseWin(false);
                }
            }

            // The teleport effect plays at the guide's position unless directNoFx is set.
            if (!directNoFx)
            {
                Fx_Vmap.Create(FxType.teleport, linkedGuide.transform.position, linkedGuide.GetTerritoire(), linkedGuide.gameObject.layer, null);
            }
            ((SeaVehicle)build).SetSeaDriver(null);
            Grouping.Degrouper(linkedGuide, true);
            linkedGuide.gameObject.SetActive(true);
            linkedGuide.EnableRvoController(true);
            // current is cleared before build is read for the territory, so build must still be
            // set at this point. build itself is cleared only when this guide's own name is not a
            // sea vehicle name.
            current = null;
            linkedGuide.SetTerritoire(build.GetGuide().territoire);
            if (!IsSeaV())
            {
                build = null;
            }




            // Both location flags are cleared, whichever vehicle was left.
            inNavskid = false;
            inSkidbladnirCockpit = false;

            // When leaving comes from an LW devirtualisation, the PrgSkidTrans graph is told and
            // the method returns. No reparenting, placement or AI restart happens on that path.
            if (fromLwDevirt)
            {
                ProgramsF.GetAByOS<PrgSkidTrans>(IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS()).graph.OnLwDevirted();
                return;
            }
            // The guide is reparented under its territory's graph and takes that graph's layer, so
            // it belongs to that territory's map again.
            linkedGuide.DisableAI();
            linkedGuide.transform.SetParent(linkedGuide.GetTerritoire().graph.transform);
            linkedGuide.gameObject.layer = linkedGuide.GetTerritoire().graph.layer;

            // Flying is restored to the guide's original ability, since boarding turned it off.
            linkedGuide.SetFlyingMode(linkedGuide.canOriginallyFly);

            // Where the guide lands depends on where the skidbladnir is. In garageSkid it goes to
            // the carthage pod named seaVName and its position becomes garageSkid. Docked to a
            // tower, it goes to the pod of that name on SkidbladnirVmap. Otherwise it copies the
            // skidbladnir's CarthagePos and teleports to GetCrdToVirt(false).
            if (autoRepositionOnPod)
            {
                if (VarG.skidbladnir.GetGuide().carthageProfile.cPos == CarthagePos.garageSkid)
                {
                    LyokoElement pod = VarG.carthageParam.GetPodFromName(seaVName);
                    linkedGuide.skidPodProfile.SetCurrentPod(pod);
                    linkedGuide.carthageProfile.SetPos(CarthagePos.garageSkid);
                    linkedGuide.TeleportToPos(pod.transform.position,false);
                    if (!directNoFx)
                    {
                        Fx_Vmap.Create(FxType.teleport, linkedGuide.skidPodProfile.GetCurrentPod().transform.position, VarG.carthage, linkedGuide.gameObject.layer, null);
                    }
                }
                else if (VarG.skidbladnir.IsDockedToTower())
                {
                    LyokoElement pod = SkidbladnirVmap.instance.GetPodFromName(seaVName);
                    linkedGuide.skidPodProfile.SetCurrentPod(pod);
                    linkedGuide.TeleportToPos(pod.transform.position, false);
                    if (!directNoFx)
                    {
                        Fx_Vmap.Create(FxType.teleport, linkedGuide.skidPodProfile.GetCurrentPod().transform.position, VarG.carthage, linkedGuide.gameObject.layer, null);
                    }
                }
                else
                {
                    linkedGuide.carthageProfile.SetPos(VarG.skidbladnir.GetGuide().carthageProfile.cPos);
                    linkedGuide.TeleportToPos(VarG.skidbladnir.GetGuide().GetCrdToVirt(false), true);
                }
            }
            // The final restore: the guide is active, has no transition, its map marker is forced
            // back to its original position, and RVO is on. Its AI is then restarted, and the com
            // card or navskid window is opened where possible.
            linkedGuide.gameObject.SetActive(true);
            linkedGuide.lgTransition = LgTransitions.none;
            linkedGuide.Mcarte.RevertToOriginalPos_Forced();
            linkedGuide.EnableRvoController(true);
            linkedGuide.RepositionAndTryEnableAI();
            linkedGuide.TryOpenCom_OrNavskid();
        }

        /// <summary>
        /// Fait monter ce LyokoGuide sur l'overvehicle visé, sauf si un autre personnage est déjà en train de l'amener
        /// </summary>
        /// <param name="direct"></param>
        public void GetIn_Overvehicle(bool direct = false)
        {
            DebugLogList.LogLyokoGuides(linkedGuide.nom, "GetIn_Overvehicle CALL : current Transition : " + linkedGuide.lgTransition);
            // Boarding is refused with a grey message while the guide is in a tower or any
            // transition.
            if (linkedGuide.inTour)
            {
                MSG.Aff("impomonterVehicule_carTour", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
            }
            else if (linkedGuide.IsInTransition())
            {
                MSG.Aff("impomonterVehicule_carBougeTour", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
            }
            else
            {
                // The guide's objectif is taken as the overvehicle to board, so it must be a
                // LyokoGuide or the cast throws.
                LyokoGuide targetGuide = (LyokoGuide)linkedGuide.objectif;
                DebugLogList.LogLyokoGuides(linkedGuide.nom, "tente de monter sur " + targetGuide.nom);
                // Boarding goes ahead only when the overvehicle has at most one user. For example,
                // with one driver a second guide may board as passenger, but with two users a
                // third is refused and only a log entry is made.
                if (OverVehicle.GetByName(targetGuide.nom).utilisateurListe.Count <= 1)
                {
                    bool hasOtherCharacterWhoCanBringTheVehicle = false;
                    // If another guide is already in a vehicule transition toward the same vehicle
                    // guide and that vehicle has a user, this guide does not board.
                    foreach (LyokoGuide l in LyokoGuide.liste)
                    {
                        if (l != linkedGuide && l.lgTransition == LgTransitions.vehicule && l.vehicleProfile.current == targetGuide && OverVehicle.GetByName(targetGuide.nom).utilisateurListe.Count > 0)
                        {
                            hasOtherCharacterWhoCanBringTheVehicle = true;
                            break;
                        }
                    }
                    if (!hasOtherCharacterWhoCanBringTheVehicle)
                    {
                        GetIn_OvervehicleSuite(direct);
                    }
                }
                else
                {
                    DebugLogList.LogLyokoGuides(linkedGuide.nom, "trop d'utilisateurs");
                }

            }
        }


        /// <summary>
        /// Starts boarding. It stores the target, sets lgTransition to vehicule, turns off falling,
        /// gravity, RVO and AI, and registers the warrior's character as a user. With direct, the
        /// guide is placed at once at the vehicle's local position plus MiniCarte.offsetVol.
        /// Otherwise a 1-second DOTween move runs and GetIn_OvervehicleEnd is its completion
        /// callback.
        /// </summary>
        private void GetIn_OvervehicleSuite(bool direct = false)
        {
            linkedGuide.CancelChute();
            current = (LyokoGuide)linkedGuide.objectif;
            build = PrgOvervehicule.GetByName(current.nom).link;
            linkedGuide.DebugLyokoGuide(linkedGuide.nom, "MONTE SUR", current.nom + " / direct = " + direct);
            linkedGuide.lgTransition = LgTransitions.vehicule;
            linkedGuide.rvoController.SetGravity(false);
            linkedGuide.EnableRvoController(false);
            linkedGuide.DisableAI();


            // IsDriver and IsPassenger treat utilisateurListe[0] as the driver, so the order in
            // which users are added decides who drives.
            build.AddUser(LyokoGuerrier.GetByName(linkedGuide.nom).character);
            if (direct == true)
            {
                linkedGuide.transform.localPosition = current.transform.localPosition + MiniCarte.offsetVol;
                GetIn_OvervehicleEnd();
            }
            else
            {
                linkedGuide.transform.DOLocalMove(current.transform.localPosition + MiniCarte.offsetVol, 1f).OnComplete(GetIn_OvervehicleEnd);
            }
        }

        /// <summary>
        /// Runs after the boarding move. The vehicle may have changed while the tween ran, so
        /// boarding is kept only if current still exists and is created or inCreation.
        /// </summary>
        private void GetIn_OvervehicleEnd()
        {
            if (current != null)
            {
                if (current.status == VirtualBuildStatus.created || current.status == VirtualBuildStatus.inCreation)
                {
                    Grouping.Grouper(current, linkedGuide, false);
                    linkedGuide.SetObjectif(null, false);
                    // As a passenger, the guide must not stay a target. The driver is found from
                    // build.GetConducteur(), and the objectives of both the driver and the
                    // driver's vehicle that point at this guide are cleared.
                    if (IsPassenger())
                    {
                        linkedGuide.DebugLyokoGuide(linkedGuide.nom, "IsPassenger - let's kill conductor objective");
                        LyokoGuide conductor = LyokoGuerrier.GetByCharacter(build.GetConducteur()).GetGuide(true);
                        // Si le conducteur attaquait ce passager, on arrete l'attaque du guide
                        if (conductor.objectifALT == linkedGuide)
                        {
                            conductor.SetObjectif(null, true);
                        }
                        // Si le conducteur suivait ce passager, on arrete la poursuite du guide
                        if (conductor.objectif == linkedGuide)
                        {
                            conductor.SetObjectif(null, false);
                        }
                        // Si le véhicule du conducteur attaquait ce passager, on arrete son attaque
                        if (conductor.vehicleProfile.current.objectifALT == linkedGuide)
                        {
                            conductor.vehicleProfile.current.SetObjectif(null, true);
                        }
                        // Si le véhicule du conducteur suivait ce passager, on arrete sa poursuite
                        if (conductor.vehicleProfile.current.objectif == linkedGuide)
                        {
                            conductor.vehicleProfile.current.SetObjectif(null, false);
                        }
                    }

                    // In carthage the vehicle takes the guide's position: coreRoom stays coreRoom,
                    // and any other position becomes domeVoid.
                    if (linkedGuide.GetTerritoire() == VarG.carthage)
                    {
                        if (linkedGuide.carthageProfile.cPos == CarthagePos.coreRoom)
                        {
                            current.carthageProfile.SetPos(CarthagePos.coreRoom);
                        }
                        else
                        {
                            current.carthageProfile.SetPos(CarthagePos.domeVoid);
                        }
                    }

                    // The guide's rotation is zeroed, its map line fades, and its point sprite
                    // fades out over 1 second, so only the vehicle stays visible on the map.
                    linkedGuide.transform.DOLocalRotate(Vector3.zero, 1f);
                    linkedGuide.transform.rotation = Quaternion.Euler(Vector3.zero);
                    linkedGuide.Mcarte.LineFadeFromLG();
                    linkedGuide.Mpoint_spriteRenderer.DOFade(0f, 1f);

                    // Clearing the transition marks boarding as done, which lets
                    // GetOut_OverVehicle act on this guide again.
                    linkedGuide.lgTransition = LgTransitions.none;
                }
                else
                {
                    // In the cancel path, the transition is reset, AI is tried again and current
                    // is cleared.
                    linkedGuide.DebugLyokoGuide(linkedGuide.nom, "CANCEL get on overv SUR");
                    GetOut_OverVehicle(true);
                    linkedGuide.EnableRvoController(false);
                    linkedGuide.lgTransition = LgTransitions.none;
                    linkedGuide.TryEnableAI();
                    current = null;
                }
            }
            else
            {
                // This path repeats the cancel steps for a current that became null while the move
                // ran.
                linkedGuide.DebugLyokoGuide(linkedGuide.nom, "CANCEL get on overv SUR");
                GetOut_OverVehicle(true);
                linkedGuide.EnableRvoController(false);
                linkedGuide.lgTransition = LgTransitions.none;
                linkedGuide.TryEnableAI();
                current = null;
            }

        }

        /// <summary>
        /// Fait descendre ce LyokoGuide du véhicule volant qu'il occupe
        /// </summary>
        public void GetOut_OverVehicle(bool direct = false)
        {
            // Does nothing while the guide is still boarding (transition vehicule) or rides
            // nothing. Sea vehicles are skipped here because GetOut_SeaVehicle handles them.
            if (linkedGuide.lgTransition != LgTransitions.vehicule && current != null)//évitement redondant de dommage et pas d'erreur
            {
                if (current.lgType != LgTypes.Seav)
                {
                    linkedGuide.EnableRvoController(false);
                    linkedGuide.Mcarte.SetTheParent(linkedGuide.transform);
                    // The guide inherits the vehicle's objectif, carthage position and carthage
                    // objective, so it carries on from where the vehicle was heading.
                    LyokoGuide target = current;
                    if (target != null)
                    {
                        linkedGuide.SetObjectif(target.objectif, false);
                        linkedGuide.carthageProfile.SetPos(target.carthageProfile.cPos);
                        linkedGuide.carthageProfile.carthageObjective = target.carthageProfile.carthageObjective;
                    }
                    else
                    {
                        linkedGuide.SetObjectif(null, false);
                    }
                    // tourD is true when the vehicle sits in a tower, in which case the guide
                    // takes the vehicle's accessible tower univID, or when the guide is in a tower
                    // itself. In any other case lgTransition becomes vehicule for the descent, and
                    // GetOut_OverVehicleEnd clears it.
                    bool tourD = false;
                    if (target != null)
                    {
                        if (target.inTour == true)
                        {
                            linkedGuide.DebugLyokoGuide("descendreVehiculeWasInTour");
                            linkedGuide.towerProfile.SetUnivID(current.univID_accessibleTower);
                            tourD = true;
                        }
                        else
                        {
                            if (linkedGuide.inTour == true)
                            {
                                tourD = true;
                            }
                            else
                            {
                                linkedGuide.lgTransition = LgTransitions.vehicule;
                            }
                        }
                    }
                    // Both branches fade the map line back in. Only outside a tower does the point
                    // sprite fade back to its most visible alpha.
                    if (linkedGuide.inTour == true || tourD == true)
                    {
                        linkedGuide.Mcarte.LineFadeInFromLG();
                    }
                    else
                    {
                        linkedGuide.Mcarte.LineFadeInFromLG();
                        linkedGuide.Mpoint_spriteRenderer.DOFade(linkedGuide.GetPointAlphaMostVisibleFloat(), 1f);
                    }
                    Grouping.Degrouper(linkedGuide, true);

                    if (target != null)
                    {
                        // The guide's character is removed from the vehicle's users. If the
                        // remaining overvehicle has no driver, it stops moving and drops its
                        // objective so it does not move with no driver.
                        build.RemoveUser(LyokoGuerrier.GetByName(linkedGuide.nom).character);
                        if (target.vehicleProfile.build != null)
                        {
                            if (!target.vehicleProfile.HasDriver() && target.lgType == LgTypes.Overv)
                            {
                                Debug.Log("STOP MOVE OF OVERV: " + target.nom);
                                target.StopMove(true, false);
                                target.DeleteObjectif();
                            }
                        }
                        // build is cleared unless this guide's own name is an overvehicle name.
                        // current is always cleared here.
                        if (!IsOverV())
                        {
                            build = null;
                        }
                        current = null;
                    }

                    // The landing ends at once during a fall, a tower transition, in a tower, or
                    // with direct. If the guide has a com card, OnEnteringTower runs once: here
                    // when tourD is false, or inside GetOut_OverVehicleEnd when it is true.
                    if (linkedGuide.T_chute.IsRunning() || linkedGuide.lgTransition == LgTransitions.tour || linkedGuide.lgTransition == LgTransitions.tourUp || linkedGuide.lgTransition == LgTransitions.tourDown || tourD || direct)
                    {
                        GetOut_OverVehicleEnd(tourD);

                        if (!tourD)
                        {
                            if (linkedGuide.HasComCard())
                            {
                                PrgComCarte.GetCCByID(linkedGuide.numero_Ca).OnEnteringTower();
                            }
                        }
                    }
                    else
                    {
                        // An 8-radius sphere is cast from 10 units above the guide, down 40 units,
                        // on the territoireVmap layer. That covers from 10 above to 30 below. On a
                        // hit, the guide moves to the hit point in 0.2 s and then finishes.
                        Vector3 tP = new Vector3(0, 0, 0);
                        Vector3 point0 = linkedGuide.transform.position + Vector3.up * 10;
                        Vector3 point1 = linkedGuide.transform.position + Vector3.up * 10 + Vector3.down * 40;
                        if (Physics.SphereCast(point0, 8f, Vector3.down, out RaycastHit hitS, 40, LayerMask.GetMask("territoireVmap")))
                        {
                            DebugExtension.DebugWireSphere(hitS.point, Color.green, 8f, 2f, false);
                            linkedGuide.DisableAI();
                            linkedGuide.transform.DOMove(hitS.point, 0.2f).OnComplete(() => GetOut_OverVehicleEnd(tourD));
                            return;
                        }

                        DebugExtension.DebugCapsule(point0, point1, Color.red, 8f, 2f, false);
                        linkedGuide.DebugLyokoGuide("out target on getting out of vehicle is over void, is there a better one over ground?");

                        // Fallback: a 10-unit ray is cast down from 5 units above each offset. The
                        // nearest A* node to each hit is taken, and only tag 0 counts as ground.
                        // Tags 1 and others are only drawn as debug lines.
                        foreach (Vector3 offset in BackToSurfaceTargetConfig.offsetList)
                        {
                            Vector3 point2 = linkedGuide.gameObject.transform.position + offset + Vector3.up * 5f;
                            if (Physics.Raycast(point2, Vector3.down, out RaycastHit hit, 10.0f, LayerMaskParameterList.GetVmapTerritoireMask()))
                            {
                                Debug.Log("graphNodeCheck: " + DateTime.Now.Second + "s " + DateTime.Now.Millisecond + "ms");
                                GraphNode node = AstarPath.active.GetNearest(hit.point).node;
                                if (node.Tag == 0)
                                {
                                    Debug.DrawLine(point2, linkedGuide.gameObject.transform.position + offset + Vector3.down * 10, Color.green, 5f);
                                    linkedGuide.DebugLyokoGuide("ground node has been found!");
                                    tP = (Vector3)node.position;
                                    // A ground node within 10 units of the dome bridge is replaced
                                    // by a point 1 unit above the bridge, so the guide lands on
                                    // the bridge itself.
                                    if (Vector3.Distance(tP, VarG.carthageParam.domeBridge.transform.position) < 10)
                                    {
                                        tP = VarG.carthageParam.domeBridge.transform.position + Vector3.up;
                                    }
                                    linkedGuide.DisableAI();
                                    linkedGuide.transform.DOMove(tP, 0.2f).OnComplete(() => GetOut_OverVehicleEnd(tourD));
                                    return;
                                }
                                else if (node.Tag == 1)
                                {
                                    Debug.DrawLine(point2, linkedGuide.gameObject.transform.position + offset + Vector3.down * 10, Color.magenta, 5f);
                                }
                                else
                                {
                                    Debug.DrawLine(point2, linkedGuide.gameObject.transform.position + offset + Vector3.down * 10, Color.grey, 5f);
                                }
                            }
                            else
                            {
                                Debug.DrawLine(point2, linkedGuide.gameObject.transform.position + offset + Vector3.down * 10, Color.magenta, 5f);
                            }
                        }
                        // If no offset finds ground, tP stays zero. The local move then targets
                        // the current local position, a 0.2 s wait that still ends in
                        // GetOut_OverVehicleEnd.
                        linkedGuide.transform.DOLocalMove(linkedGuide.transform.localPosition + tP, 0.2f).OnComplete(() => GetOut_OverVehicleEnd(tourD));
                    }
                }
            }
        }

        /// <summary>
        /// Ends any descent from an overvehicle. Sea-fall is enabled only outside towers. The
        /// transition is cleared only when it is still vehicule, so a tower transition survives.
        /// RVO, AI and gravity come back, and inTower puts the guide back in the tower and tells
        /// its com card.
        /// </summary>
        private void GetOut_OverVehicleEnd(bool inTower = false)
        {
            if (!inTower)
            {
                linkedGuide.TryEnablePotentialSeaFall();
            }
            if (linkedGuide.lgTransition == LgTransitions.vehicule)
            {
                linkedGuide.lgTransition = LgTransitions.none;
            }

            DebugLogList.LogLyokoGuides(linkedGuide.nom, "GetOut_OverVehicleEnd");
            if (!inTower)
            {
                linkedGuide.Mcarte.RevertToOriginalPos_Forced();
            }
            linkedGuide.EnableRvoController(true);
            linkedGuide.RepositionAndTryEnableAI();
            linkedGuide.rvoController.SetGravity(true);
            if (inTower)
            {
                linkedGuide.towerProfile.GetIn_Tower(true, false, true);
                if (linkedGuide.HasComCard())
                {
                    PrgComCarte.GetCCByID(linkedGuide.numero_Ca).OnEnteringTower();
                }
            }
            linkedGuide.carthageProfile.SetDomeBridge_IfConfirmed();
        }

        /// <summary>
        /// Dispatches on current.lgType: Seav goes to GetOut_SeaVehicle with current.nom as the
        /// name, and any other type goes to GetOut_OverVehicle. Does nothing when current is null.
        /// </summary>
        public void GetOut_Vehicle(bool direct = false, bool fromDevirt = false, bool autoRepositionOnPod = true)
        {
            if (current != null)
            {
                if (current.lgType == LgTypes.Seav)
                {
                    GetOut_SeaVehicle(direct, fromDevirt, current.nom, autoRepositionOnPod);
                }
                else
                {
                    GetOut_OverVehicle(direct);
                }
            }
        }

        /// <summary>
        /// Fait passer ce LyokoGuide dans son transporteur
        /// </summary>
        public void GetIn_Transporteur()
        {
            linkedGuide.DebugLyokoGuide("GetIn Transporter");

            // Any overvehicle is left with its landing animation before the guide is hidden inside
            // the transporteur.
            GetOut_OverVehicle(false);
            inTransporteur = true;

            linkedGuide.DisableInDestructionDissolveRadius();
            linkedGuide.Update_NumComCard();
            linkedGuide.SetFlyingMode(false);
            linkedGuide.EnableRvoController(false);
            linkedGuide.gameObject.SetActive(false);
            if (linkedGuide.IsSupersmoked())
            {
                linkedGuide.DeleteSupersmoke(false, false);
            }

            ProgramsF.GetAByOS<PrgVMap>(IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS()).StopCentrageFor(linkedGuide.gameObject);

            // If this guide's warrior is the one held by meduseFonction, that power is stopped and
            // the PrgMemoireLG mode returns to normal.
            if (LyokoGuerrier.IsLyokoGuerrier(linkedGuide.nom))
            {
                LyokoGuerrier target = LyokoGuerrier.GetByName(linkedGuide.nom);
                if (VarG.meduseFonction.capturedLw == target)
                {
                    ProgramsF.GetAByOS<PrgMemoireLG>(IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS()).SetModeM(vBrainState.normal);
                    VarG.meduseFonction.StopPower();
                }
            }
        }

        /// <summary>
        /// Does nothing unless the guide is inside. It then moves the guide onto territoireTRP with
        /// AI off and its proximity list emptied.
        /// </summary>
        public void GetOut_Transporteur(Territoire territoireTRP)
        {
            if(inTransporteur == false)
            {
                return;
            }
            Debug.Log(linkedGuide.nom + " GetOutTransporteur");
            inTransporteur = false;
            linkedGuide.SetTerritoire(territoireTRP);
            linkedGuide.DisableAI();
            linkedGuide.listeEntitiesProx.Clear();
            linkedGuide.SetFlyingMode(linkedGuide.canOriginallyFly);
            if (linkedGuide.GetTerritoire() == VarG.carthage)
            {
                // Random.Range with int arguments excludes the maximum, so each offset from the
                // arena is -2, -1, 0 or 1 along x and z. Sea-fall is disabled, the position
                // becomes arena, and an objectif outside carthage is dropped.
                linkedGuide.transform.position = VarG.carthageParam.arena.transform.position + Vector3.right * UnityEngine.Random.Range(-2, 2) + Vector3.forward * UnityEngine.Random.Range(-2, 2);
                linkedGuide.DisablePotentialSeaFall();
                linkedGuide.carthageProfile.SetPos(CarthagePos.arena);
                if (linkedGuide.objectif != null)
                {
                    if (linkedGuide.objectif.GetTerritoire() != VarG.carthage)
                    {
                        linkedGuide.SetObjectif(null, false);
                    }
                }
            }
            else
            {
                // On other territories the guide teleports near the emplacement named "limite"
                // with the same -2 to 1 offsets. If its objectif is the carthage arena,
                // DeleteObjectifAlternatif(false) is called.
                linkedGuide.TeleportToPos(territoireTRP.GetEmplacementByName("limite").transform.position + Vector3.right * UnityEngine.Random.Range(-2, 2) + Vector3.forward * UnityEngine.Random.Range(-2, 2), true);
                linkedGuide.carthageProfile.SetPos(CarthagePos.nothing);
                if (linkedGuide.objectif == VarG.carthageParam.arena)
                {
                    linkedGuide.DeleteObjectifAlternatif(false);
                }
            }
            // The guide is shown again, with RVO, AI and its com card number refreshed.
            linkedGuide.gameObject.SetActive(true);
            linkedGuide.EnableRvoController(true);
            linkedGuide.RepositionAndTryEnableAI();
            linkedGuide.Update_NumComCard();
        }

        /// <summary>
        /// Must run before the other members, which read linkedGuide.
        /// </summary>
        public void Setup(LyokoGuide _lg)
        {
            linkedGuide = _lg;
        }

        /// <summary>True for the skidbladnir while it flies (over the sea, at the territory's flying height).</summary>
        public bool HasSkidFlightModeEnabled()
        {
            return linkedGuide.nom == "skidbladnir" && linkedGuide.HasVol();
        }

        public bool IsSeaV()
        {
            // The check is by this guide's own name, so it is true for the profile of a sea
            // vehicle guide, not for a guide riding one.
            return SeaVehicle.IsSeaV(linkedGuide.nom);
        }
        /// <summary>
        /// Retourne "true" si current est non nul et que un Lyoko Guerrier est actuellement conducteur du véhicule
        /// </summary>
        /// <returns></returns>
        public bool IsDriver()
        {
            // current uses Unity's object-to-bool conversion, which is false for null or destroyed
            // objects. The guide drives when its character is utilisateurListe[0].
            return current && build.utilisateurListe.Count > 0 && build.utilisateurListe[0] == LyokoGuerrier.GetByName(linkedGuide.nom).character;
        }
        /// <summary>
        /// Retourne "true" si current est non nul et que un Lyoko Guerrier est actuellement passager du véhicule
        /// </summary>
        /// <returns></returns>
        public bool IsPassenger()
        {
            // This tests only that the first user differs from this guide's character.
            return current && build.utilisateurListe.Count > 0 && build.utilisateurListe[0] != LyokoGuerrier.GetByName(linkedGuide.nom).character;
        }
        /// <summary>
        /// Retourne "true" si le véhicule a au moins un utilisateur
        /// </summary>
        /// <returns></returns>
        public bool HasDriver()
        {
            // Reads build directly, so build must be set before this is called.
            return build.utilisateurListe.Count > 0;
        }
        /// <summary>
        /// Retourne "true" si le véhicule a plus d'un utilisateur
        /// </summary>
        /// <returns></returns>
        public bool HasPassenger()
        {
            // More than one user means the vehicle carries at least one passenger besides its
            // driver.
            return build.utilisateurListe.Count > 1;
        }
        /// <summary>
        /// Retourne "true" si le Navskid appartient à ce Lyoko Guerrier, et si ce dernier est accroché au skidbladnir
        /// </summary>
        /// <returns></returns>
        public bool IsDockedNavskid()
        {
            // Requires this guide's name to be a sea vehicle name and a navskid found under that
            // name. Docking is then read from the navskid lookup that passes false.
            return IsSeaV() && Navskid.GetNavskidByName(linkedGuide.nom, true) != null && Navskid.GetNavskidByName(linkedGuide.nom, false).IsDocked();
        }
        /// <summary>
        /// Retourne "true" si le Lyoko Guerrier correspondant est dans un overvehicle
        /// </summary>
        /// <returns></returns>
        public bool IsOverV()
        {
            // The check is by this guide's own name, so it is true for an overvehicle's own
            // profile.
            return OverVehicle.IsOverV(linkedGuide.nom);
        }
    }

}
