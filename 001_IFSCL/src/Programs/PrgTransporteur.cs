/*
 * Runs a transporter window that shuttles virtualized LyokoGuerrier characters between the
 * VarG.carthage territory and the surface sectors as a repeating cycle of Landing and Departure
 * steps. Appel starts a run from VarG.carthage by calling Landing(true) once at least one
 * character is ready. Each Landing boards the ready characters standing on the current territory,
 * drops the passengers bound for it, picks the next stop with GetNextDestination and then starts
 * VarG.transporter's wait coroutine. The constructor registers Landing(false) and Departure in
 * ProgramsBridge so that code outside the class can trigger them. The two static passenger lists
 * and VarG.transporter.status are shared state; End, CancelMidMove and Raz_FromRestart return them
 * to idle.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using DG.Tweening;
using IFSCL.VirtualWorld;

namespace IFSCL.Programs
{
    public class PrgTransporteur : ProgramsF
    {
        public FTransporteurPrefab graph;
        /// <summary>
        /// Static lists shared by every instance. Landing puts characters who board at
        /// VarG.carthage into lgToSurface and those who board on any other territory into
        /// lgToCarthage, and it empties each list when it unloads that list's passengers.
        /// </summary>
        public static List<LyokoGuerrier> lgToCarthage = new List<LyokoGuerrier>();
        public static List<LyokoGuerrier> lgToSurface = new List<LyokoGuerrier>();

        public GameObject camera3D;
        /// <summary>
        /// origin is the territory last left, destination is the next stop, and current is where
        /// the transporter sits. Departure sets current to null while the transporter is
        /// travelling.
        /// </summary>
        public Territoire origin;
        public Territoire destination;
        public Territoire current;
        private List<Territoire> graphTerritoiresLISTE = new List<Territoire>();

        public PrgTransporteur(params object[] args) : base(args)
        {
            // The lambda fixes fakeDepart to false, so a landing triggered from outside the class
            // always unloads passengers.
            ProgramsBridge.carthageTransporterLandingSC = () => Landing(false);
            ProgramsBridge.carthageTransporterDepartureSC = Departure;
        }

        public override void Initialisation(FContentPrefab fenetreGameObject)
        {
            base.Initialisation(fenetreGameObject);
            graph = fenetreGameObject.GetComponent<FTransporteurPrefab>();
            // The transporter camera stays hidden until OnOpenStarted shows it, and
            // OnCloseFinished and Raz_FromRestart hide it again.
            camera3D = AbstractWorldStage.instance.transporter3D_camLOAD;
            camera3D.SetActive(false);
            graph.loopAudioSource.Stop();
        }

        public override void OnOpenStarted()
        {
            camera3D.SetActive(true);
            Holo3D.InstanceTransporter.SetTarget(HoloTargetType.map, null);
            // While moving, only the loop sound resumes. While landing, the display is left
            // exactly as Landing set it. In any other status the view is reset for a new run.
            if (VarG.transporter.status == TransporterStatus.moving)
            {
                graph.loopAudioSource.Play();
            }
            else if (VarG.transporter.status == TransporterStatus.landing)
            {
                return;
            }
            else
            {
                // A normalized time of 1 jumps to the last frame, so the dot rests at the
                // VarG.carthage end without playing the animation.
                graph.GetComponent<Animator>().Play("transporteurDotToCarthage", -1, 1f);
                camera3D.GetComponent<Animator>().Play("CamTransporterLoop", -1, 0f);
                destination = null;
                current = null;
                graph.line.enabled = false;
                graph.dot.SetActive(false);
                graph.preview.SetActive(false);
                graph.preview.transform.localScale = Vector3.zero;
                graph.ideogrammesAnimator.Play("ideogrammes_idle");
                graph.lwNamesField.text = "";
                graph.transferStepsField.text = "";
                // Clearing justTransported makes every character eligible again for boarding and
                // for GetNextDestination.
                foreach (LyokoGuerrier lg in LyokoGuerrier.listeLG)
                    lg.justTransported = false;
            }
        }

        public override void OnOpenFinished()
        {
            // With no surface sector the transporter procedure is never initialized, so Appel is
            // never reached from here.
            if (VarG.scLyoko.GetExistingSurfaceSector(false).Count == 0)
            {
                Aff("noSurfaceSectorAvailable", MSGcolor.blue);
            }
            else
            {
                GestionnaireProcedures.transp.Initialiser(osTarget);
                Appel();
            }
            base.OnOpenFinished();
        }

        public override void OnCloseFinished()
        {
            camera3D.SetActive(false);
            GestionnaireProcedures.transp.Terminer(true);
            Holo3D.InstanceTransporter.HideAll();
            base.OnCloseFinished();
        }

        public override void OnCmd_Exe()
        {
            Appel();
        }

        /// <summary>
        /// Three guards come first: the procedure must be activated, the status must be none, and
        /// at least one surface sector must exist. origin, current and destination are then all set
        /// to VarG.carthage. The first ready character found starts a fake landing there, which
        /// boards people without unloading anyone.
        /// </summary>
        public void Appel()
        {
            if (!GestionnaireProcedures.transp.IsActivated())
            {
                GestionnaireProcedures.transp.Msg_pas_init();
                return;
            }
            if (VarG.transporter.status != TransporterStatus.none)
            {
                GestionnaireProcedures.transp.Msg_deja_init();
                return;
            }
            if (VarG.scLyoko.GetExistingSurfaceSector(false).Count == 0)
            {
                CompositeAnomalyQuery("query_LW_AtLimit");
                return;
            }
            // The auto-close gauge is held for the whole run; End shows it again.
            graph.autoCloseGauge.StopAutoClose();
            origin = VarG.carthage;
            current = origin;
            destination = origin;
            foreach (LyokoGuerrier LG in LyokoGuerrier.listeLG)
                if (LG.IsReadyForTransporteur())
                {
                    Landing(true);
                    return;
                }
            Debug.Log("no character found to SEND to TRANSPORTER");
        }

        public override void Execution(bool withErrorMessage = true, bool _direct = false)
        {
            if (VarG.scLyoko.GetExistingSurfaceSector(false).Count == 0)
            {
                Aff("noSurfaceSectorAvailable", MSGcolor.blue);
                return;
            }
            // _direct is always passed as false, whatever the caller supplied.
            base.Execution(withErrorMessage, false);
        }

        public void Departure()
        {
            // The status is set before the early End call below, but End sets it back to none.
            VarG.transporter.status = TransporterStatus.moving;
            // When current is null it falls back to origin, so the comparison with destination
            // below still has a territory to use.
            if (current != null)
            {
                origin = current;
            }
            else
            {
                current = origin;
            }
            // A destination equal to the current place means there is nowhere to travel, so the
            // run ends without moving.
            if (destination == current)
            {
                End();
            }
            else
            {
                origin = current;
                // A null current is the in-transit marker that Landing later replaces with
                // destination.
                current = null;
                graph.ideogrammesAnimator.Play("ideogrammes_run");
                if (destination == VarG.carthage)
                    camera3D.GetComponent<Animator>().CrossFade("CamTransporterLoop", 0.5f, 0, 0f);
                else
                    camera3D.GetComponent<Animator>().CrossFade("CamTransporter_" + destination.GetNom().ToLower(), 0.5f, 0, 0f);
                graph.preview.SetActive(true);
                graph.preview.transform.DOScale(1f, 0.25f).SetEase(Ease.OutBounce);
                graph.dot.SetActive(true);
                graph.transferStepsField.text = origin.GetTranslatedName() + " -- " + destination.GetTranslatedName();
                graph.lwNamesField.text = "";
                // Lists as passengers the virtualized characters whose guide's vehicleProfile
                // reports that they are in the transporter.
                foreach (LyokoGuerrier LG in LyokoGuerrier.listeLG)
                    if (LG.IsVirt() && LG.GetGuide(true).vehicleProfile.inTransporteur)
                        graph.lwNamesField.text += LG.nomTraduit + " ";
                Debug.Log("DEPART from " + origin.GetTranslatedName() + " to " + destination.GetTranslatedName());
                // Selects the dot animation: toward VarG.carthage, from one sector to another, or
                // from VarG.carthage out to a sector.
                if (destination == VarG.carthage)
                {
                    if (current != VarG.carthage)
                        graph.GetComponent<Animator>().Play("transporteurDotToCarthage", -1, 0f);
                }
                else
                if (origin != VarG.carthage)
                    graph.GetComponent<Animator>().Play("transporteurDotToSectorFromSector", -1, 0f);
                else
                    graph.GetComponent<Animator>().Play("transporteurDotToSector", -1, 0f);
                ASF_PlayOneShot(BanqueSonore.instance.data.scipioLetterAdd, 1f);
                graph.line.enabled = true;
                VarG.transporter.StartCoroutineMove();
                graph.loopAudioSource.Play();
            }
        }

        public void Landing(bool fakeDepart = false)
        {
            graph.line.enabled = false;
            VarG.transporter.status = TransporterStatus.landing;
            // A null destination falls back to origin, so current always refers to a territory
            // before its name is logged.
            if (destination != null)
            {
                current = destination;
            }
            else
            {
                current = origin;
            }
            ASF_PlayOneShot(BanqueSonore.instance.data.scipioLetterAdd, 1f);
            graph.loopAudioSource.Stop();
            Debug.Log("Arrival at " + current.GetTranslatedName() + " / is fakeDepart: " + fakeDepart);
            // Any exception is reported through MSG.AffCriticalInfo and logged. Changes already
            // made to the lists and fields stay as they were when the exception was thrown.
            try
            {
                // The preview shrinks to zero scale, and dht then deactivates it once the tween
                // completes.
                graph.preview.transform.DOScale(0, 0.25f).SetEase(Ease.OutBounce).OnComplete(dht);
                // Boards the ready characters on current who were not just dropped here. Without
                // the justTransported check, someone unloaded at this stop would board again
                // straight away.
                foreach (LyokoGuerrier LG in LyokoGuerrier.listeLG)
                    if (LG.IsReadyForTransporteur() && !LG.justTransported && LG.GetGuide(true).GetTerritoire() == current)
                    {
                        if (LG.GetGuide(true).GetTerritoire() == VarG.carthage)
                        {
                            lgToSurface.Add(LG);
                            // Whether a boarder counts as surface-bound depends on the territory
                            // their guide stands on. The effect spawns at the VarG.carthage arena,
                            // or at the "limite" location of the current sector.
                            Fx_Vmap.Create(FxType.transporter, VarG.carthageParam.arena.transform.position, destination, destination.gameObject.layer, null);
                        }
                        else
                        {
                            lgToCarthage.Add(LG);
                            Fx_Vmap.Create(FxType.transporter, current.GetEmplacementByName("limite").transform.position, destination, destination.gameObject.layer, null);
                        }
                        LG.GetGuide(true).vehicleProfile.GetIn_Transporteur();
                    }
                // On a real arrival at the hub, everyone bound for it is dropped, and the run ends
                // unless hub boarders are waiting to leave.
                // With fakeDepart, set only by Appel's first call, nobody is unloaded and boarding
                // continues toward a surface sector.
                if (current == VarG.carthage)
                {
                    if (!fakeDepart) {
                        foreach (LyokoGuerrier LG in lgToCarthage)
                            if (LG.IsVirt() && LG != VarG.taldalor)
                            {
                                LG.GetGuide(true).vehicleProfile.GetOut_Transporteur(current);
                                LG.justTransported = true;
                            }
                        lgToCarthage.Clear();
                        if (lgToSurface.Count == 0)
                        {
                            End();
                            return;
                        }
                    }
                    
                }
                else
                {
                    // Every surface-bound passenger leaves at the first non-VarG.carthage stop.
                    // Passengers that are not virtualized, or that equal VarG.taldalor, stay
                    // aboard but are still removed from the list.
                    foreach (LyokoGuerrier LG in lgToSurface)
                        if (LG.IsVirt() && LG != VarG.taldalor)
                        {
                            LG.GetGuide(true).vehicleProfile.GetOut_Transporteur(current);
                            LG.justTransported = true;
                        }
                    lgToSurface.Clear();
                }
                Debug.Log("lgToSurface.count " + lgToSurface.Count);
                Debug.Log("lgToCarthage.count " + lgToCarthage.Count);
                // Example: a fake landing at VarG.carthage boards A into lgToSurface. If B is
                // ready on sector S, the next destination is S; otherwise it is a random existing
                // sector.
                destination = GetNextDestination();
                Debug.Log("new destination: " + destination);
                if (destination != current)
                {
                    // A return to VarG.carthage with no hub-bound passengers has nothing to
                    // deliver, so the run stops.
                    if (destination == VarG.carthage && lgToCarthage.Count == 0)
                    {
                        End();
                    }
                    else
                    {
                        graph.lwNamesField.text = "";
                        foreach (LyokoGuerrier LG in LyokoGuerrier.listeLG)
                            if (LG.IsVirt() && LG.GetGuide(true).vehicleProfile.inTransporteur)
                                graph.lwNamesField.text += LG.nomTraduit + " ";
                        graph.transferStepsField.text = current.GetTranslatedName();
                        graph.line.enabled = false;/////On met ça quand il faut que le transporteur ne prenne pas de personne supplémentaire en attendant son départ
                        VarG.transporter.StartCoroutineWaitOnField();
                    }
                }
                else
                {
                    End();
                }
            }
            catch (System.Exception e)
            {
                MSG.AffCriticalInfo("Transporter Arrival " + e);
                Debug.LogException(e);
            }
        }

        /// <summary>
        /// Checks in order. With no surface sector it raises an anomaly query and returns
        /// VarG.carthage. Otherwise it returns the territory of the first eligible character on a
        /// surface sector, in listeLG order. Failing that, it returns a random sector when at
        /// VarG.carthage, else VarG.carthage itself.
        /// </summary>
        public Territoire GetNextDestination()
        {
            if (VarG.scLyoko.GetExistingSurfaceSector(false).Count == 0)
            {
                CompositeAnomalyQuery("query_LW_InArena");
                return VarG.carthage;
            }
            foreach (LyokoGuerrier LG in LyokoGuerrier.listeLG)
                if (LG.justTransported == false && LG.IsVirt() && LG != VarG.taldalor && LG.IsOnTerritoireDeSurface() && LG.IsReadyForTransporteur() == true)
                    return LG.GetGuide(true).GetTerritoire();
            if (current == VarG.carthage)
            {
                Debug.Log("on prend une destination random (on a personne à aller chercher sur la surface, par contre on a des gens qui veulent y aller depuis carthage");
                // Random.Range with int arguments excludes the upper bound, so the index always
                // falls inside the list.
                return VarG.scLyoko.GetExistingSurfaceSector(false)[Random.Range(0, VarG.scLyoko.GetExistingSurfaceSector(false).Count)];
            }
            else
            {
                Debug.Log("plus personne à prendre et - ou à déposer, on retourne sur carthage");
                return VarG.carthage;
            }
        }

        private void dht()
        {
            graph.preview.SetActive(false);
        }

        /// <summary>
        /// Setting the status back to none is what lets Appel start another run.
        /// </summary>
        private void End()
        {
            graph.lwNamesField.text = "";
            graph.transferStepsField.text = "";
            Debug.Log("transporter ended, no more LW to go look for or drop");
            VarG.transporter.status = TransporterStatus.none;
            graph.dot.SetActive(false);
            graph.ideogrammesAnimator.Play("ideogrammes_idle");
            graph.loopAudioSource.Stop();
            graph.autoCloseGauge.Display();
        }

        /// <summary>
        /// Passengers are only flagged out and their guide objects reactivated where they are,
        /// without GetOut_Transporteur. Both lists are then emptied before End runs and the window
        /// closes.
        /// </summary>
        public void CancelMidMove()
        {
            VarG.transporter.CancelAll();
            foreach (LyokoGuerrier LG in lgToSurface)
            {
                LG.GetGuide(true).vehicleProfile.inTransporteur = false;
                LG.GetGuide(true).gameObject.SetActive(true);
            }
            foreach (LyokoGuerrier LG in lgToCarthage)
            {
                LG.GetGuide(true).vehicleProfile.inTransporteur = false;
                LG.GetGuide(true).gameObject.SetActive(true);
            }
            lgToCarthage.Clear();
            lgToSurface.Clear();
            End();
            CloseWin(true);
        }

        public void OnVirtualShellClosed(bool isLyoko)
        {
            // Closing is skipped when the window is not open.
            if (!IsOpen(false))
                return;
            CloseWin(false);
        }

        public void UpdateSectorDisplay()
        {
            foreach (Territoire territ in graphTerritoiresLISTE)
                territ.gameObject.SetActive(false);
        }

        public override void Raz_FromRestart()
        {
            camera3D.SetActive(false);
            VarG.transporter.status = TransporterStatus.none;
            // Surface-bound passengers still aboard are released on a random existing sector, or
            // on VarG.foret when no sector exists. Only those released get justTransported reset,
            // while every hub-bound entry is reset.
            foreach (LyokoGuerrier LG in lgToSurface)
                if (LG.IsVirt() && LG.IsInTransporteur())
                {
                    if (VarG.scLyoko.GetExistingSurfaceSector(false).Count == 0)
                        LG.GetGuide(true).vehicleProfile.GetOut_Transporteur(VarG.foret);
                    else
                        LG.GetGuide(true).vehicleProfile.GetOut_Transporteur(VarG.scLyoko.GetExistingSurfaceSector(false)[Random.Range(0, VarG.scLyoko.GetExistingSurfaceSector(false).Count)]);
                    LG.justTransported = false;
                }
            foreach (LyokoGuerrier LG in lgToCarthage)
            {
                if (LG.IsVirt() && LG.IsInTransporteur())
                    LG.GetGuide(true).vehicleProfile.GetOut_Transporteur(VarG.carthage);
                LG.justTransported = false;
            }
            lgToSurface.Clear();
            lgToCarthage.Clear();
            graph.loopAudioSource.Stop();
            CloseWin(false);
        }
    }
}
