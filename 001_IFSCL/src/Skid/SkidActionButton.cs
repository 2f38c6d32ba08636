/*
 * A Unity UI button that stores an action code string and a label, and turns a click into a
 * command on the Skidbladnir held in VarG.skidbladnir. Each setup method writes actionType and
 * txt.text together and decides whether the button's GameObject is shown. OnClick first tries to
 * read actionType as an LgTransitions name. The skidEntering transitions enter the current
 * location, and any other named transition goes to DoSkidTransition. The none case handles
 * prefixed codes such as moveToTower_ and fixed keys such as dock. After any dispatch that does
 * not return early, PrgSkidControl is told of the click.
 */
using System;
using IFSCL.Programs;
using IFSCL.VirtualWorld;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL.Skid
{
    public partial class SkidActionButton : MonoBehaviour
    {
        /// <summary>
        /// Label shown on the button; every setup method writes it in step with actionType.
        /// </summary>
        public Text txt;

        /// <summary>
        /// Action code set by Set (SkidActionButton.SetActionCode.cs); OnClick dispatches on it, so it keeps the
        /// exact prefix or key that Set recognised.
        /// </summary>
        public string actionType;






        /// <summary>
        /// Stores the transition name and its label from MSG.GetWord but keeps the button hidden;
        /// SetForFailableTransition does the same and shows it.
        /// </summary>
        public void SetForTransition(LgTransitions _lgT)
        {
            actionType = _lgT.ToString();
            txt.text = MSG.GetWord(actionType);
            base.gameObject.SetActive(false);
        }

        private void OnEnable()
        {
        }

        private void OnDisable()
        {
        }

        public void OnClick()
        {
            Debug.Log("CLICK actionType " + actionType);
            var sa = VarG.skidbladnir;
            LgTransitions lgTransitions;
            // Codes that are not enum names, such as "moveToTower_3" or "dock", leave
            // lgTransitions at the enum default. The return value is ignored, so the switch runs
            // either way.
            Enum.TryParse(actionType, out lgTransitions);
            switch (lgTransitions)
            {
                case LgTransitions.skidEnteringWorld:
                case LgTransitions.skidEnteringTunnel:
                case LgTransitions.skidEnteringPassage:
                case LgTransitions.skidEnteringGarage:
                case LgTransitions.skidEnteringHub:
                    sa.TryEnterCurrent();
                    break;
                case LgTransitions.none:
                    Debug.Log("CLICK actionType - 1 - " + actionType);
                    // Contains is used rather than StartsWith, so the prefix may appear anywhere.
                    // Replace strips it, and the rest must be a plain integer. For example,
                    // "moveToTower_3" gives 3, which indexes towerList of the guide's territory.
                    if (actionType.Contains("moveToTower"))
                    {
                        string txtIn = actionType.Replace("moveToTower_", "");
                        int result = -1;
                        // A non-numeric suffix gives -1, which logs an error and returns before
                        // PrgSkidControl is notified.
                        if (!int.TryParse(txtIn, out result)) result = -1;
                        if (result == -1)
                        {
                            Debug.LogError("idSectorTour error");
                            return;
                        }
                        Tour tour = sa.GetGuide().GetTerritoire().towerList[result];
                        sa.SetObjectif(tour);
                        break;
                    }
                    if (actionType.Contains("moveToTunnel"))
                    {
                        string txtIn2 = actionType.Replace("moveToTunnel_", "");
                        // The suffix after moveToTunnel_ is a territory name; an unknown name
                        // returns early, as in the tower case.
                        Territoire territoire = Territoire.GetByName(txtIn2);
                        if (territoire == null)
                        {
                            Debug.LogError("tunnel error");
                            return;
                        }
                        CarthageTunnelElement tunnel = CarthageTunnelElement.GetTunnelFromSector(territoire);
                        sa.SetObjectif(tunnel);
                        break;
                    }
                    if (actionType.Contains("setPilot"))
                    {
                        // Clears the sea driver of the warrior's vehicle before boarding the
                        // warrior into the Skidbladnir, in that order.
                        string txtIn3 = actionType.Replace("setPilot_", "");
                        LyokoGuerrier lyokoGuerrier = LyokoGuerrier.GetByName(txtIn3);
                        var sd = lyokoGuerrier.GetGuide(true).vehicleProfile.build as SeaVehicle;
                        sd.SetSeaDriver(null);
                        lyokoGuerrier.GetGuide(true).vehicleProfile.GetIn_SkidbladnirOrNavskid(lyokoGuerrier, Skidbladnir.instance);
                        break;
                    }
                    // Matches the whole config name. Brings the docking field program to the front
                    // if it is open, or runs it if it is closed.
                    if (actionType == ProgramConfigName.skidDockingField.ToString())
                    {
                        if (ProgramsF.GetA_SC<PrgSkidDockingField>().IsOpen(false))
                        {
                            ProgramsF.GetA_SC<PrgSkidDockingField>().PushFront(false);
                        }
                        else
                        {
                            ProgramsF.GetA_SC<PrgSkidDockingField>().Execution(false, false);
                        }
                        break;
                    }
                    Debug.Log("CLICK actionType - 2 - " + actionType);
                    // Remaining fixed keys; an unmatched code does nothing here but still reaches
                    // the notification below.
                    switch (actionType)
                    {
                        case "dock":
                            sa.DoDocking();
                            break;
                        case "autopilot":
                            sa.SetAutoPilot(true);
                            break;
                        case "autopilotstop":
                            sa.SetAutoPilot(false);
                            break;
                        case "undock":
                            sa.UnDock(true, false, true, false);
                            break;
                    }
                    break;
                default:
                    sa.DoSkidTransition(lgTransitions);
                    break;
            }
            // Reached after every branch that ends in break, including codes that matched nothing.
            ProgramsF.GetA_SC<PrgSkidControl>().OnActionButtonClicked();
        }


        /// <summary>
        /// Clears the code and label and hides the button.
        /// </summary>
        public void Raz()
        {
            actionType = "";
            txt.text = "";
            base.gameObject.SetActive(false);
        }

        /// <summary>
        /// Of the fixed-code setup methods from here on, only this one and SetupForVisual leave the
        /// button visible.
        /// </summary>
        public void SetupForFirstAction()
        {
            actionType = "clonesForbidCarthage";
            txt.text = "open";
            base.gameObject.SetActive(true);
        }

        public void SetForFailableTransition(LgTransitions _lgT)
        {
            actionType = _lgT.ToString();
            txt.text = MSG.GetWord(actionType);
            base.gameObject.SetActive(true);
        }

        public void DEBUGONLY_SetForAvailableTransition()
        {
            actionType = "GetTerritoireForet";
            txt.text = "tanager";
            base.gameObject.SetActive(false);
        }

        public void SetupForFirstActionEnd()
        {
            actionType = "yes";
            txt.text = "tps_";
            base.gameObject.SetActive(false);
        }

        public void SetupForVisual()
        {
            actionType = "visuelAelita";
            txt.text = "popCardHide";
            base.gameObject.SetActive(true);
        }

        private void OnEnableEnd()
        {
        }

        private void OnDisableEnd()
        {
        }

        public void InvokeTerminal()
        {
            actionType = "Animal";
            txt.text = "xanafied";
            base.gameObject.SetActive(false);
        }

        public void SetDEBUGONLY()
        {
            actionType = "OnLocationDelegate ";
            txt.text = "le tab adjacentTowers est vide";
            base.gameObject.SetActive(false);
        }

        private void Update()
        {
        }


    }
}
