/*
 * Extends the location manager for the two dormitories: on Awake it registers itself as the boys'
 * or girls' static instance, and in the boys' dorm it enables a wall when the player enters.
 * Knocking on a door runs a sequence chained through fade callbacks. It fades to dark, moves the
 * matching non-player characters to a doorway object and shows the door camera, then waits, fades
 * again and sends them back. The fields lgThatOpened, tempPreviousPos, tempLatestIelement and
 * locationThatOpened carry state between these steps and are reset at the end of either outcome.
 */
using System.Collections.Generic;
using UnityEngine;

using IFSCL.UI;
using System.Diagnostics;

namespace IFSCL.RealWorld
{    
    public class DormLocManager : LocManager
    {
        /// <summary>
        /// One name shared by every answering character; each one found overwrites it, so all are
        /// later returned to the objective of the last one found.
        /// </summary>
        public string tempPreviousPos = "";

        [HideInInspector]
        public static DormLocManager instanceBoys;
        [HideInInspector]
        public static DormLocManager instanceGirls;

        public InteractiveElement doubleDoor;
        public Material colorDoubleDoorsWindows;


        public GameObject notPathfindingWall;

        public InteractiveElement tempLatestIelement;
        public LocationProperty locationThatOpened;
        public List<LyokoGuerrier> lgThatOpened = new List<LyokoGuerrier>();



        public override void Awake()
        {
            // A manager whose location is neither dorm registers no instance but still runs the
            // base Awake.
            if (locConfig.location == LocationProperty.dormBoys)
            {
                instanceBoys = this;
                if (notPathfindingWall.activeSelf)
                {
                    UnityEngine.Debug.LogError("notPathfindingWall shouldn't be activated on awake");
                }
            }

            if (locConfig.location == LocationProperty.dormGirls)
            {
                instanceGirls = this;
            }

            base.Awake();
        }


        public override void OnPlayerEnter()
        {
            base.OnPlayerEnter();

            // The wall is enabled only at runtime, never from edit-mode calls.
            if (locConfig.location == LocationProperty.dormBoys && Application.isPlaying)
            {
                notPathfindingWall.SetActive(true);
            }
        }


        public override void SetAmbiance(SkyType skyType, WeatherType weatherType = WeatherType.Clear,
            bool doLerp = true)
        {
            base.SetAmbiance(skyType, weatherType, doLerp);

            // Day and Dusk pass true as the first light flag, Night and MoonLight pass false; any
            // other sky type leaves the lights unchanged.
            switch (skyType)
            {
                case SkyType.Day:
                case SkyType.Dusk:
                    if (lightSetup)
                    {
                        lightSetup.Setup_Lights(true, true);
                    }

                    break;

                case SkyType.Night:
                case SkyType.MoonLight:
                    if (lightSetup)
                    {
                        lightSetup.Setup_Lights(false, true);
                    }

                    break;
            }

            // Runs after the base ambiance is applied, so the window emission matches the current
            // main light colour for every sky type.
            colorDoubleDoorsWindows.SetColor("_EmissionColor",
                AmbianceManager.GetMainLightColor().color
            );
        }






        public void OnKnockingDoor(InteractiveElement _iElement)
        {
            BanqueSonore.PlayOneShot_Sfx(BanqueSonore.instance.data.knockDoor);

            RealPlayerParametersV2.OnKnockDoorStart();

            // The rest of the knock runs only once the screen is fully dark.
            UI.FadeManager.instance.DoFadeIn(FadeType.Dark, 1f,  delegate() { OnKnockingDoor_FadeInCompleted(_iElement); });
        }


        public void OnKnockingDoor_FadeInCompleted(InteractiveElement _iElement)
        {
            string guerrierName = "";
            // Names the doorway target from the door's locations, e.g. fromLoc A and toLoc B give
            // "obj_A_from_B".
            guerrierName = ("obj_"+ _iElement.fromLoc + "_from_" + _iElement.toLoc);
            locationThatOpened = _iElement.toLoc;
            UnityEngine.Debug.Log("OnKnockingDoor_FadeInCompleted on " + locationThatOpened);
            // In Story mode no character is collected here.
            if (VarG.gameMode != GameMode.Story)
            {
                foreach (LyokoGuerrier g in LyokoGuerrier.listeLG)
                {
                    if (!g.isPlayer)
                    {
                        if (g.GetLocation(false) == locationThatOpened)
                        {

                            tempPreviousPos = g.objectifLastReached.nom;
                            lgThatOpened.Add(g);

                            g.RealTeleport(guerrierName);
                        }
                    }
                }
            }

            if (lgThatOpened.Count > 0)
            {
                BanqueSonore.PlayOneShot_Sfx(BanqueSonore.instance.data.openDoor);

                UI.FadeManager.instance.DoFadeOut(FadeType.Dark, 2f);

                // Searches inactive children too, because the door camera is kept disabled until
                // someone answers.
                _iElement.transform.parent.GetComponentInChildren<Cinemachine.CinemachineVirtualCamera>(true).gameObject.SetActive(true);
                tempLatestIelement = _iElement;

                // Invoked by method name, so renaming Suite silently stops the sequence.
                Invoke("Suite", 4);
            }
            else
            {
                // Nobody answered: reset all shared state so the next knock starts clean.
                lgThatOpened.Clear();
                tempLatestIelement = null;
                tempPreviousPos = "";
                locationThatOpened = LocationProperty.none;

                UI.FadeManager.instance.DoFadeOut(FadeType.Dark, 1 
                    , delegate { RealPlayerParametersV2.OnKnockDoorEnd(); }
                );

                BubbleThoughtManager.Call(BubbleT.nobodyAnswers, "", "");
            }
        }






        void Suite()
        {
            UI.FadeManager.instance.DoFadeIn(FadeType.Dark, 1, delegate { OnEndingConversation(); });
        }







        void OnEndingConversation()
        {
            BanqueSonore.PlayOneShot_Sfx(BanqueSonore.instance.data.closeDoor);

            // Sends everyone back to the saved objective before the list is cleared.
            foreach (LyokoGuerrier g in lgThatOpened)
            {
                g.RealTeleport(tempPreviousPos);
            }
            lgThatOpened.Clear();
            tempPreviousPos = "";


            locationThatOpened = LocationProperty.none;
            // Relies on tempLatestIelement set in the answered branch to find and hide the same
            // camera.
            tempLatestIelement.transform.parent.GetComponentInChildren<Cinemachine.CinemachineVirtualCamera>(true).gameObject.SetActive(false);
            tempLatestIelement = null;

            UI.FadeManager.instance.DoFadeOut(FadeType.Dark, 1
                , delegate { RealPlayerParametersV2.OnKnockDoorEnd(); }
            );
        }
    }
}
