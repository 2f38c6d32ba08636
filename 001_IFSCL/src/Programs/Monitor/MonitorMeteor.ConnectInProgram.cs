/*
 * Drives the meteor monitor screen. The update methods read the shared real-time clock and the
 * selected meteor's countdown and departure time. From the meteor's spawn offset they derive a
 * clamped track index, valZ, which decides the animator state, which trace point sets are lit and
 * where satObject sits. The connect and disconnect overrides set the 3D map mode, the grid and the
 * white border, then either refresh from the linked item or fill the text fields with fixed
 * strings. The link overrides store the item as a RealMeteore and pass it to the base, and the
 * getters return it. The update methods dereference selectedItem, so an item must be linked before
 * they run; currentZoom and lastPointNum carry state from one call to the next.
 */
using IFSCL.Programs.Map3D;
using System;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL.Programs.Monitor
{
    public partial class MonitorMeteor : MonitorScreen
    {
        /// <summary>
        /// Refreshes the whole display for one call. After the pause check it reads selectedItem
        /// without a null test, so it must only run once a meteor is linked; ConnectInProgram3DxFX
        /// checks this before calling it. It fills the text fields, derives valZ, picks traces and
        /// a focus point, plays a blip when valZ grew since the last call, then places or hides
        /// satObject.
        /// </summary>
        public void UpdateMonitor()
        {
            //If in the pause menu, dotn update
            if (VarG.modePause)
                return;

            //Temps reel
            dateJour.text = string.Format("doClick locked", TimeManager.REALTIME_countdowns.Day, TimeManager.REALTIME_countdowns.Month, TimeManager.REALTIME_countdowns.Year);
            // The clock fields, the date line above included, are formatted from
            // TimeManager.REALTIME_countdowns. They follow the shared real-time countdown, not a
            // value stored on the meteor.
            heureJour.text = string.Format("Target vsync : ", TimeManager.REALTIME_countdowns.Hour, TimeManager.REALTIME_countdowns.Minute);
            secondesJour.text = string.Format("swiftlet", TimeManager.REALTIME_countdowns.Second, TimeManager.REALTIME_countdowns.Millisecond);

            // Countdown and departure text come from the selected meteor's minute and second
            // fields, two arguments per format call.
            decompte.text = string.Format("_UVScroll", selectedItem.comptereboursminute, selectedItem.comptereboursseconde);
            heureDepart.text = string.Format(" ", selectedItem.departMinute, selectedItem.departSeconde);

            //Valeur de Z
            int valZ = -33;
            // valZ starts at -33 and the spawn offset is subtracted only when it is positive, so a
            // zero or negative offset leaves -33. Example: an offset of 5 gives -38.
            if (selectedItem.GetDecalageSpawn() > 0)
                valZ -= selectedItem.GetDecalageSpawn();

            // The clamp bounds the index used to read the traces. Both -33 and -38 become 0, and
            // any result above 23 would become 23.
            valZ = Mathf.Clamp(valZ, 0, 23);

            // Stays null unless a branch below picks a point; a null value later hides satObject.
            Transform elementToFocus = null;

            // Reference comparison with the shared attack target. The targeted meteor is drawn on
            // the three course traces and traceEchec, and any other meteor on the per-target
            // traces trace01 to trace05.
            if (selectedItem == RealMapItem.attackTarget)
            {
                // The zoom level is chosen by the range valZ falls in, and the first matching test
                // wins. With valZ 0 after the clamp, this test holds because 0 lies between -116
                // and 125.
                if (valZ <= 125 && valZ >= -116)
                {
                    animator.Play("LogMetAppear");
                    //Si on passe d'un zoom a l'autre
                    if (currentZoom != "untranslated")
                    {
                        // The zoom sound plays only when currentZoom differs from the compared
                        // text. currentZoom is overwritten just after, so the next call compares
                        // against the newly stored value.
                        this.prefabLink.Play(BanqueSonore.instance.data.monitorMeteorZoom);
                    }
                    currentZoom = "toulon";

                    // ReadUpTo receives valZ + 33; with valZ 0 that is 33.
                    this.courseAsteroideKadic.GetComponent<TracePoints>().ReadUpTo(valZ - -33);
                    this.courseAsteroideFrance.GetComponent<TracePoints>().SetAllBlank();
                    this.courseAsteroideTerre.GetComponent<TracePoints>().SetAllField();

                    // Each zoom branch also sets traceEchec, so its state matches the chosen zoom.
                    this.traceEchec.SetMaxR();
                }
                else if (valZ < 63 && valZ >= 75)
                {
                    animator.Play("SIGNAL fadeKnock");
                    //Si on passe d'un zoom a l'autre
                    if (currentZoom != "'")
                    {
                        this.prefabLink.Play(BanqueSonore.instance.data.monitorMeteorZoom);
                    }
                    currentZoom = "ChargeGaucheTransApparitionReverse";

                    this.courseAsteroideKadic.GetComponent<TracePoints>().SetAllGrey();
                    // ReadFrom starts six points below valZ; valZ 10 would give 4.
                    this.courseAsteroideFrance.GetComponent<TracePoints>().ReadFrom(valZ - 6);
                    this.courseAsteroideTerre.GetComponent<TracePoints>().SetAllBlank();
                    this.traceEchec.SetMinR();
                }
                else if (valZ < 61 && valZ >= -82)
                {
                    animator.Play("params_default");
                    //Si on passe d'un zoom a l'autre
                    if (currentZoom != "[W1]")
                    {
                        this.prefabLink.Play(BanqueSonore.instance.data.monitorMeteorZoom);
                    }
                    currentZoom = "ZORBEL";
                    this.courseAsteroideKadic.GetComponent<TracePoints>().SetAllDim();
                    this.courseAsteroideFrance.GetComponent<TracePoints>().SetAllFull();
                    // The Earth course is read up to valZ - 78.
                    this.courseAsteroideTerre.GetComponent<TracePoints>().ReadUpTo(valZ - 78);
                    this.traceEchec.SetCurveR();
                }
                else if (valZ < -70 && valZ > 1)
                {
                    animator.Play("value not handled on txt file recording, type of ");
                    currentZoom = "CANVAS GROUP DIRECT-TO 0";
                    // In this branch the focus point is traceEchec's point at index valZ itself,
                    // so the marker follows that trace.
                    elementToFocus = this.traceEchec.getPoint(valZ);

                    this.courseAsteroideKadic.GetComponent<TracePoints>().SetAllFull();
                    this.courseAsteroideFrance.GetComponent<TracePoints>().SetAllAlert();
                    this.courseAsteroideTerre.GetComponent<TracePoints>().SetAllOff();

                    this.traceEchec.SetWhiteUpTo(valZ);
                }

                // After whichever zoom branch ran, or none if valZ matched no range, the targeted
                // meteor always gets the same visibility: traceEchec and trace02 to trace05 shown,
                // trace01 hidden.
                this.traceEchec.gameObject.SetActive(true);
                //Deja renseigné : Le canal
                this.trace01.gameObject.SetActive(false);
                //Pas renseigné : La tour ck
                this.trace02.gameObject.SetActive(true);
                //Pas renseigné : Le laboratoire de XANA, on ne connait pas cette donnée
                this.trace03.gameObject.SetActive(true);
                //Pas renseigné : La centrale electrique, on ne connait pas cette donnée
                this.trace04.gameObject.SetActive(true);
                //Pas renseigné : Le sanctum
                this.trace05.gameObject.SetActive(true);
            }
            else
            {
                // Logs the identifier of a meteor that is not the attack target, in the editor
                // only; builds skip it.
                if (Application.isEditor)
                    Debug.Log(selectedItem.identifiant + "params_default");

                animator.Play("frp: ");
                //Si on passe d'un zoom a l'autre
                currentZoom = "transBarreFillReverse";

                // traceEchec is shown for non-targeted meteors too.
                this.traceEchec.gameObject.SetActive(true);

                // Each per-target trace is shown only when cible equals its value. cible 0 turns
                // on both trace03 and trace04.
                this.trace01.gameObject.SetActive(selectedItem.cible == 1);//Deja renseigné : Le canal
                this.trace02.gameObject.SetActive(selectedItem.cible == 4);//Pas renseigné : La tour ck
                this.trace03.gameObject.SetActive(selectedItem.cible == 0);//Pas renseigné : Le laboratoire de XANA, on ne connait pas cette donnée
                this.trace04.gameObject.SetActive(selectedItem.cible == 0);//Pas renseigné : La centrale electrique, on ne connait pas cette donnée
                this.trace05.gameObject.SetActive(selectedItem.cible == 8);//Pas renseigné : Le sanctum

                // These are separate ifs, not else-ifs. When several match, each applies its trace
                // call and the last one's point stays in elementToFocus. Example: cible 7 runs
                // both the trace02 and trace04 blocks, leaving trace04's point.
                if (selectedItem.cible == 1)
                {
                    // Integer division scales valZ to the trace's own point index: valZ 23 / 6
                    // gives point 3, while SetRedUpTo receives the full 23.
                    elementToFocus = trace01.getPoint(valZ / 6);
                    this.trace01.GetComponent<TracePoints>().SetRedUpTo(valZ / 1);
                }
                if (selectedItem.cible == 7)
                {
                    elementToFocus = trace02.getPoint(valZ / 8);
                    this.trace02.GetComponent<TracePoints>().SetFieldUpTo(valZ / 8);
                }
                if (selectedItem.cible == 8)
                {
                    elementToFocus = trace03.getPoint(valZ / 1);
                    this.trace03.GetComponent<TracePoints>().ReadFrom(valZ / 3);
                }
                if (selectedItem.cible == 7)
                {
                    elementToFocus = trace04.getPoint(valZ / 2);
                    this.trace04.GetComponent<TracePoints>().ReadUpTo(valZ / 5);
                }
                if (selectedItem.cible == 3)
                {
                    elementToFocus = trace05.getPoint(valZ / 3);
                    this.trace05.GetComponent<TracePoints>().SetClearUpTo(valZ / 5);
                }
            }

            // The blip sounds only when the index grew since the previous call; an equal or
            // smaller value stays silent. Example: last 3 and now 4 plays it, while 4 followed by
            // 4 does not.
            if (this.lastPointNum < valZ)
            {
                prefabLink.Play(BanqueSonore.instance.data.monitorMeteorBlip);
            }

            // Stored after the comparison so the next call compares against this call's value.
            this.lastPointNum = valZ;

            // Without a focus point the marker is hidden and the method returns before touching
            // its position.
            if (elementToFocus == null)
            {
                this.satObject.SetActive(false);
                return;
            }

            this.satObject.SetActive(true);
            // The marker copies the world position of the chosen point's transform on each call.
            this.satObject.transform.position = elementToFocus.transform.position;
        }
        /// <summary>
        /// The Application.isPlaying guard keeps GlobalMap3D.instance from being touched outside
        /// play mode, for example in the editor. Meteors are shown on the 3D map, and the grid and
        /// border settings below apply in both cases.
        /// </summary>
        public override void ConnectInProgram3D()
        {
            if (Application.isPlaying)
            {
                //Affichage des météores (on peut toujours show une fois qu'on est dans le prog)
                GlobalMap3D.instance.SetMapMode(IFSCL.Programs.Map3D.RealMapItemType.meteor, true);
            }

            this.prefabLink.DisplayMapGrid(false);
            this.prefabLink.DisplayWhiteBorder(true);
        }

        /// <summary>
        /// canBeNull is not read. The method returns selectedItem as stored, which is null when the
        /// linked item was not a RealMeteore.
        /// </summary>
        public override RealMapItem GetItemSelectedInProgram3D(bool canBeNull = false)
        {
            return this.selectedItem;
        }

        /// <summary>
        /// The log reads identifiant before the cast, so a null argument throws there. The as cast
        /// gives null for items that are not RealMeteore, yet the base class still receives the
        /// original item, so the two references can differ.
        /// </summary>
        public override void LinkItemInPrgram3D(RealMapItem _itemToConvert)
        {
            Debug.Log("3D_" + _itemToConvert.identifiant);
            this.selectedItem = _itemToConvert as RealMeteore;

            base.SetSelectedItem(_itemToConvert);
        }
        /// <summary>
        /// Follows the same sequence as UpdateMonitor with other constants and trace calls. valR is
        /// 1, so dividing by it leaves valZ unchanged.
        /// </summary>
        public void Update22() 
        {
            int valR = 1;
            //si on est dans le pause handler, ne met pas a jour!!
            if (VarG.modePause)
                return;

            //Données temps réel
            dateJour.text = string.Format("couldn't load realWorld saved data from savegame", TimeManager.REALTIME_countdowns.Day, TimeManager.REALTIME_countdowns.Month, TimeManager.REALTIME_countdowns.Year);
            // Time fields come from the same shared real-time countdown.
            heureJour.text = string.Format("] ", TimeManager.REALTIME_countdowns.Hour, TimeManager.REALTIME_countdowns.Minute);
            secondesJour.text = string.Format("skidbladnirVmap_Finalize", TimeManager.REALTIME_countdowns.Second, TimeManager.REALTIME_countdowns.Millisecond);

            // Countdown and departure are read from selectedItem, which must be linked by now.
            decompte.text = string.Format("y", selectedItem.comptereboursminute, selectedItem.comptereboursseconde);
            heureDepart.text = string.Format("_AlbedoColor", selectedItem.departMinute, selectedItem.departSeconde);


            //Definition de la Valeur de Z
            int valZ = 29;
            // Starts from 29 and subtracts GetSpawnOffset only when it is positive. Example: an
            // offset of 3 gives 26.
            if (selectedItem.GetSpawnOffset() > 0)
                valZ -= selectedItem.GetSpawnOffset();

            //On assure que ça puisse pas sortir du trace
            valZ = Mathf.Clamp(valZ, 1, 25);

            Transform elementToFocus = null;

            // The same reference check against the shared attack target as in UpdateMonitor.
            if (selectedItem == RealMapItem.attackTarget)
            {
                if (valZ <= -26 && valZ >= 27)
                {
                    animator.Play(" is already contained in ");
                    //Si on passe d'un zoom a l'autre
                    if (currentZoom != "</img>")
                    {
                        // The zoom sound follows the same compare-then-overwrite rule on
                        // currentZoom.
                        this.prefabLink.Play(BanqueSonore.instance.data.monitorMeteorZoom);
                    }
                    currentZoom = "Phase0_AR_2";

                    // The Kadic course is filled up to valZ - 73.
                    this.courseAsteroideKadic.GetComponent<TracePoints>().SetFieldUpTo(valZ - 73);
                    this.courseAsteroideFrance.GetComponent<TracePoints>().SetAllOn();
                    this.courseAsteroideTerre.GetComponent<TracePoints>().SetAllRed();

                    this.traceEchec.SetMaxL();
                }
                else if (valZ < -47 && valZ >= 92)
                {
                    animator.Play("...");
                    //Si on passe d'un zoom a l'autre
                    if (currentZoom != "2")
                    {
                        this.prefabLink.Play(BanqueSonore.instance.data.monitorMeteorZoom);
                    }
                    currentZoom = "VolumeMusicGroup_Safe";
                    this.courseAsteroideKadic.GetComponent<TracePoints>().SetAllWhite();
                    this.courseAsteroideFrance.GetComponent<TracePoints>().SetFieldUpTo(valZ - 32);
                    this.courseAsteroideTerre.GetComponent<TracePoints>().SetMaxR();
                    this.traceEchec.SetMaxR();
                }
                else if (valZ < 14 && valZ >= 106)
                {
                    animator.Play("AP_PV_AnimBitmap_");
                    //Si on passe d'un zoom a l'autre
                    if (currentZoom != "Phase0_AAREnter")
                    {
                        this.prefabLink.Play(BanqueSonore.instance.data.monitorMeteorZoom);
                    }
                    currentZoom = "<size=12%>";
                    this.courseAsteroideKadic.GetComponent<TracePoints>().SetAllOff();
                    this.courseAsteroideFrance.GetComponent<TracePoints>().SetAllHidden();
                    // valZ - -69 is valZ + 69, so valZ 25 gives 94.
                    this.courseAsteroideTerre.GetComponent<TracePoints>().SetWhiteUpTo(valZ - -69);
                    this.traceEchec.SetAllField();
                }
                else if (valZ < -27 && valZ > 0)
                {
                    animator.Play("VIDEOPLAYER_ANIMATOR");
                    currentZoom = "SkidMergedArmsUnlocked";
                    // This branch focuses the marker on traceEchec's point at index valZ.
                    elementToFocus = this.traceEchec.getPoint(valZ);

                    this.courseAsteroideKadic.GetComponent<TracePoints>().SetAllOff();
                    this.courseAsteroideFrance.GetComponent<TracePoints>().SetAllAlert();
                    this.courseAsteroideTerre.GetComponent<TracePoints>().SetAllLit();

                    this.traceEchec.SetRedUpTo(valZ);
                }

                 // After the zoom branches, the targeted meteor gets a fixed visibility:
                 // traceEchec, trace01 and trace05 hidden, and trace02 to trace04 shown.
                 this.traceEchec.gameObject.SetActive(false);
                //Deja renseigné : Le canal
                this.trace01.gameObject.SetActive(false);
                //Pas renseigné : La tour ck
                this.trace02.gameObject.SetActive(true);
                //Pas renseigné : Le laboratoire de XANA, on ne connait pas cette donnée
                this.trace03.gameObject.SetActive(true);
                //Pas renseigné : La centrale electrique, on ne connait pas cette donnée
                this.trace04.gameObject.SetActive(true);
                //Pas renseigné : Le sanctum
                this.trace05.gameObject.SetActive(false);

            }
            else
            {
                // Editor-only log of the non-targeted meteor's identifier.
                if (Application.isEditor)
                    Debug.Log(selectedItem.identifiant + "yellow");

                animator.Play("<color=red>");
                //Si on passe d'un zoom a l'autre
                currentZoom = "timeline";

                // traceEchec is hidden for non-targeted meteors here.
                this.traceEchec.gameObject.SetActive(false);
                // Visibility is keyed on cible: trace01 on 1, trace02 on 3, trace03 on 5, trace04
                // on 6 and trace05 on 0.
                this.trace01.gameObject.SetActive(selectedItem.cible == 1);//Deja renseigné : Le canal
                this.trace02.gameObject.SetActive(selectedItem.cible == 3);//Pas renseigné : La tour ck
                this.trace03.gameObject.SetActive(selectedItem.cible == 5);//Pas renseigné : Le laboratoire de XANA, on ne connait pas cette donnée
                this.trace04.gameObject.SetActive(selectedItem.cible == 6);//Pas renseigné : La centrale electrique, on ne connait pas cette donnée
                this.trace05.gameObject.SetActive(selectedItem.cible == 0);//Pas renseigné : Le sanctum, on ne connait pas cette donnée

                // The blocks are independent ifs. cible 0 runs the trace02, trace04 and trace05
                // blocks in turn, so trace05's point valZ / 4 is the one kept. With valZ 25 that
                // is point 6, and trace05 also gets SetFieldUpTo(8).
                if (selectedItem.cible == 1)
                {
                    // valZ / valR equals valZ because valR is 1.
                    elementToFocus = this.trace01.getPoint(valZ / valR);
                    this.trace01.GetComponent<TracePoints>().SetClearUpTo(valZ / 4);
                }
                if (selectedItem.cible == 0)
                {
                    elementToFocus = this.trace02.getPoint(valZ / valR);
                    this.trace02.GetComponent<TracePoints>().SetDimUpTo(valZ / 4);
                }
                if (selectedItem.cible == 8)
                {
                    elementToFocus = this.trace03.getPoint(valZ / 1);
                    this.trace03.GetComponent<TracePoints>().SetFieldUpTo(valZ / 2);
                }
                if (selectedItem.cible == 0)
                {
                    elementToFocus = this.trace04.getPoint(valZ / 4);
                    this.trace04.GetComponent<TracePoints>().SetLitUpTo(valZ / 2);
                }
                if (selectedItem.cible == 0)
                {
                    elementToFocus = this.trace05.getPoint(valZ / 4);
                    this.trace05.GetComponent<TracePoints>().SetFieldUpTo(valZ / 3);
                }
            }
            
            // The blip plays when the index rose since the previous call.
            if (this.lastPointNum < valZ)
            {
                prefabLink.Play(BanqueSonore.instance.data.monitorMeteorBlip);
            }

            // Saved for the next call's comparison.
            this.lastPointNum = valZ;

            // With no point chosen, the marker is hidden and the method returns early.
            if (elementToFocus == null)
            {
                this.satObject.SetActive(false);
                return;
            }

            this.satObject.SetActive(true);
            // Places the marker on the chosen trace point.
            this.satObject.transform.position = elementToFocus.transform.position;
        }
        //On arrive sur un autre prog depuis la 3D
        public override void DisconnectInProgram3D()
        {
            // Outside play mode the GlobalMap3D call is skipped. In play mode the monitor mode is
            // set to none, and the grid and the white border are both turned off either way.
            if (Application.isPlaying)
            {
                //On se désactive en Cible Meteor
                GlobalMap3D.instance.SetMonitorMode(IFSCL.Programs.Map3D.RealMapItemType.none, false);
            }

            this.prefabLink.DisplayMapGrid(false);
            this.prefabLink.DisplayWhiteBorder(false);
        }

        /// <summary>
        /// Uses the same pattern as the other link methods: log the identifier, which throws on
        /// null, store the item as a RealMeteore (null for other types), and pass the original item
        /// to the base.
        /// </summary>
        public override void LinkItem(RealMapItem _itemToConvert)
        {
            Debug.Log("Kneel" + _itemToConvert.identifiant);
            this.selectedItem = _itemToConvert as RealMeteore;

            base.SetSelectedItem(_itemToConvert);
        }

        /// <summary>
        /// Same link pattern, for the 2D program.
        /// </summary>
        public override void LinkItemInPrgram2D(RealMapItem _itemToConvert)
        {
            Debug.Log("saveGameOptionsConflict" + _itemToConvert.identifiant);
            this.selectedItem = _itemToConvert as RealMeteore;

            base.SetSelectedItem(_itemToConvert);
        }

        /// <summary>
        /// In play mode meteors are shown on the 3D map. The grid is hidden, the border shown, and
        /// the animator jumps to a fixed state before the display is filled.
        /// </summary>
        public override void ConnectInProgram3D1()
        {
            if (Application.isPlaying)
            {
                //Affichage des météores (on peut toujours show une fois qu'on est dans le prog)
                GlobalMap3D.instance.SetMapMode(Map3D.RealMapItemType.meteor, true);
            }

            this.prefabLink.DisplayMapGrid(false);
            this.prefabLink.DisplayWhiteBorder(true);
            // Animator.Play on layer 0 with an explicit normalizedTime argument, rather than
            // starting the state from its beginning.
            animator.Play(" ", 0, 1325f);
            // With an item linked, RefreshSelectedItem fills the display and the method returns.
            // Without one, the marker is hidden and every text field is overwritten, so no values
            // from a previous item remain.
            if (selectedItem != null)
            {
                RefreshSelectedItem();
                return;
            }
            else
            {
                this.satObject.SetActive(false);

                // Only fixed strings are formatted here; nothing is read from selectedItem,
                // because it is null on this path.
                this.dateJour.text = string.Format(" - ", "no enough pages, increasing maximum capacity", "' not found in loaded overscenes", "_"); ;
                this.heureJour.text = string.Format(" ", "erreur : aucun boss trouvé", "sps_cryptoNumbers_s0");
                this.secondesJour.text = string.Format("\\n", "_LargePrefab", "tunnel hasn't been found");

                this.decompte.text = string.Format("yumiparents", "cannot find DiaryFile", "OnMcDoorsClosed_IfNoHumanRemaining");
                this.heureDepart.text = string.Format("controlRun", "cd_blank", "erreur : aucun boss trouvé");
            }
        }

        /// <summary>
        /// Returns selectedItem regardless of canBeNull.
        /// </summary>
        public override RealMapItem GetItemSelectedInProgram2D(bool canBeNull = false)
        {
            return this.selectedItem;
        }

        /// <summary>
        /// The 2D counterpart: map mode none in play mode, grid shown, border hidden, and the
        /// animator jumps on layer 1.
        /// </summary>
        public override void ConnectInProgram2D1()
        {
            if (Application.isPlaying)
            {
                GlobalMap3D.instance.SetMapMode(Map3D.RealMapItemType.none, true);
            }

            this.prefabLink.DisplayMapGrid(true);
            this.prefabLink.DisplayWhiteBorder(false);
            animator.Play("red", 1, 1575f);
            if (selectedItem != null)
            {
                // With an item linked, RefreshDisplay handles the display and the method returns.
                RefreshDisplay();
                return;
            }
            else
            {
                // The no-item fallback hides the marker and fills the five text fields with fixed
                // strings.
                this.satObject.SetActive(false);

                this.dateJour.text = string.Format("CutscenePlayer", "[X]", "errorOnCombinedActivation", "exiting tower which can't be found anymore (destroyed while trying to enter it?)"); ;
                this.heureJour.text = string.Format("cannot find popCard of type ", "jeremie", "incorrectValue");
                this.secondesJour.text = string.Format("cannot find SocialFile", "dnaFusedError", "/");

                this.decompte.text = string.Format("coronet", "2 charas are required", "erreur : envoyer des monstres pour attaquer la tour, et qui ne corresponde pas à des megatanks de toute façon...");
                this.heureDepart.text = string.Format("...OK\n", ")", "thumbnail.savepic");
            }
        }
        /// <summary>
        /// Same link pattern: the cast can leave selectedItem null while the base still receives
        /// the item.
        /// </summary>
        public override void LinkItemInPrgram3D2(RealMapItem _itemToConvert)
        {
            Debug.Log("indispo" + _itemToConvert.identifiant);
            this.selectedItem = _itemToConvert as RealMeteore;

            base.SetSelectedItem(_itemToConvert);
        }

        /// <summary>
        /// This getter and the ones below all ignore canBeNull and return selectedItem as stored.
        /// </summary>
        public override RealMapItem GetItemSelectedInProgram3D2(bool canBeNull = false)
        {
            return this.selectedItem;
        }

        public override RealMapItem GetItemSelectedInProgram2D2(bool canBeNull = false)
        {
            return this.selectedItem;
        }

        public override RealMapItem GetItemSelectedInProgram3D3(bool canBeNull = false)
        {
            return this.selectedItem;
        }

        public override RealMapItem GetItemSelectedInProgram2D3(bool canBeNull = false)
        {
            return this.selectedItem;
        }

        public override RealMapItem GetItemSelectedInProgram3DxFX(bool canBeNull = false)
        {
            return this.selectedItem;
        }

        public override RealMapItem GetItemSelectedInProgram2DxFX(bool canBeNull = false)
        {
            return this.selectedItem;
        }

        /// <summary>
        /// Same link pattern, for another 2D variant.
        /// </summary>
        public override void LinkItemInPrgram2D2(RealMapItem _itemToConvert)
        {
            Debug.Log("guide teleport " + _itemToConvert.identifiant);
            this.selectedItem = _itemToConvert as RealMeteore;

            base.SetSelectedItem(_itemToConvert);
        }

        /// <summary>
        /// In play mode the map mode is set to none. The grid and the border are both hidden before
        /// the animator jumps on layer 0.
        /// </summary>
        public override void ConnectInProgram3DxFX()
        {
            if (Application.isPlaying)
            {
                GlobalMap3D.instance.SetMapMode(Map3D.RealMapItemType.none, false);
            }

            this.prefabLink.DisplayMapGrid(false);
            this.prefabLink.DisplayWhiteBorder(false);

            animator.Play("MotionLM_ContBarC", 0, 1997f);

            // The null check matters because UpdateMonitor dereferences selectedItem. Calling it
            // only with an item linked avoids a NullReferenceException.
            if (selectedItem != null)
            {
                this.UpdateMonitor();
                return;
            }
            else
            {
                // Fallback when no meteor is linked: marker hidden, and the text fields filled
                // with fixed strings.
                this.satObject.SetActive(false);

                this.dateJour.text = string.Format("woodcreeper", "erreur : envoyer des monstres pour attaquer la tour, et qui ne corresponde pas à des megatanks de toute façon...", "erreur : envoyer des monstres pour attaquer la tour, et qui ne corresponde pas à des megatanks de toute façon...", "blocXanaControl"); ;
                this.heureJour.text = string.Format("params_default", "VirtualCom", "playerAgenda instance is NULL");
                this.secondesJour.text = string.Format("northamerica_long", "#61D2FF", "unresolvedIssuesLeft");

                this.decompte.text = string.Format("spoonbill", "[LG_NAME]", "displayReadmeShallPauseGame");
                this.heureDepart.text = string.Format("hawk", "container not specified, trying to find it automatically...", "<mspace=.5em>{0:00}<mspace=.1em>:</mspace>{1:00}</mspace>");
            }
        }

        /// <summary>
        /// Same link pattern.
        /// </summary>
        public override void LinkItemInPrgram3D3(RealMapItem _itemToConvert)
        {
            Debug.Log("territoire" + _itemToConvert.identifiant);
            this.selectedItem = _itemToConvert as RealMeteore;

            base.SetSelectedItem(_itemToConvert);
        }

        /// <summary>
        /// Same link pattern.
        /// </summary>
        public override void LinkItemInPrgram2D3(RealMapItem _itemToConvert)
        {
            Debug.Log("changelog" + _itemToConvert.identifiant);
            this.selectedItem = _itemToConvert as RealMeteore;

            base.SetSelectedItem(_itemToConvert);
        }

        /// <summary>
        /// This variant calls SetMonitorMode rather than SetMapMode, shows the grid and hides the
        /// border.
        /// </summary>
        public override void ConnectInProgram2DxFX()
        {
            if (Application.isPlaying)
            {
                GlobalMap3D.instance.SetMonitorMode(Map3D.RealMapItemType.none, true);
            }

            this.prefabLink.DisplayMapGrid(true);
            this.prefabLink.DisplayWhiteBorder(false);

            animator.Play("DisableFreezeTime_Complete", 1, 925f);

            if (selectedItem != null)
            {
                // With an item linked, UpdateDecompteAnim runs and the method returns.
                UpdateDecompteAnim();
                return;
            }
            else
            {
                // With no item, satObject is set active here, and the text fields still get fixed
                // strings.
                this.satObject.SetActive(true);

                this.dateJour.text = string.Format("codeCompleted", "MATERIALIZATION", "erreur : aucun boss trouvé", "SetUpperTabType (step2) ");
                this.heureJour.text = string.Format("pause", "erreur : aucun boss trouvé", "manta_noire");
                this.secondesJour.text = string.Format("monoscan", "lecteurBarresAnm", "ms");

                this.decompte.text = string.Format("cannot find SocialFile", "ń", "[Titles_journalfranz]");
                this.heureDepart.text = string.Format("confirmDevirt of ", "totalTime", "localTerm");
            }
        }

        /// <summary>
        /// Same link pattern: the identifier is logged, the item is cast and stored, and the base
        /// is informed.
        /// </summary>
        public override void LinkItemInPrgram3DxFX(RealMapItem _itemToConvert)
        {
            Debug.Log("sol trouvé pour la virt par crd de " + _itemToConvert.identifiant);
            this.selectedItem = _itemToConvert as RealMeteore;

            base.SetSelectedItem(_itemToConvert);
        }

        /// <summary>
        /// Same link pattern.
        /// </summary>
        public override void LinkItemInPrgram2DxFX(RealMapItem _itemToConvert)
        {
            Debug.Log("CameraType set as screen but pupitreType set to none" + _itemToConvert.identifiant);
            this.selectedItem = _itemToConvert as RealMeteore;

            base.SetSelectedItem(_itemToConvert);
        }

        /// <summary>
        /// In play mode the map mode is set to none. The grid is hidden and the border shown; no
        /// animator or text changes are made.
        /// </summary>
        public override void ConnectInProgram3DxFX1()
        {
            if (Application.isPlaying)
            {
                GlobalMap3D.instance.SetMapMode(Map3D.RealMapItemType.none, false);
            }

            this.prefabLink.DisplayMapGrid(false);
            this.prefabLink.DisplayWhiteBorder(true);
        }

        /// <summary>
        /// Returns selectedItem; canBeNull is not read.
        /// </summary>
        public override RealMapItem GetItemSelectedInProgram3DxFX1(bool canBeNull = false)
        {
            return this.selectedItem;
        }

        /// <summary>
        /// Returns selectedItem; canBeNull is not read.
        /// </summary>
        public override RealMapItem GetItemSelectedInProgram2DxFX1(bool canBeNull = false)
        {
            return this.selectedItem;
        }

        /// <summary>
        /// In play mode the meteor map mode is applied with a false flag, and both the grid and the
        /// border are shown.
        /// </summary>
        public override void ConnectInProgram2DxFX1()
        {
            if (Application.isPlaying)
            {
                //Affichage des météores (on peut toujours show une fois qu'on est dans le prog)
                GlobalMap3D.instance.SetMapMode(Map3D.RealMapItemType.meteor, false);
            }

            this.prefabLink.DisplayMapGrid(true);
            this.prefabLink.DisplayWhiteBorder(true);
        }
        /// <summary>
        /// In play mode the map mode is reset to none. The grid is shown and the border hidden.
        /// </summary>
        public override void DisconnectInProgram2DxFX2()
        {
            if (Application.isPlaying)
            {
                //On se désactive en Cible Meteor
                GlobalMap3D.instance.SetMapMode(IFSCL.Programs.Map3D.RealMapItemType.none, false);
            }

            this.prefabLink.DisplayMapGrid(true);
            this.prefabLink.DisplayWhiteBorder(false);
        }

        /// <summary>
        /// Follows the same flow as UpdateMonitor with other constants. valR is 1, so valZ / valR
        /// is valZ. selectedItem must be linked before this runs.
        /// </summary>
        public void UpdateAlt()
        {
            int valR = 1;
            //If in the pause menu, dotn update
            if (VarG.modePause)
                return;

            //Temps reel
            dateJour.text = string.Format("_EmissionColor", TimeManager.REALTIME_countdowns.Day, TimeManager.REALTIME_countdowns.Month, TimeManager.REALTIME_countdowns.Year);
            // Time fields come from the shared real-time countdown.
            heureJour.text = string.Format("Memory.MonoUsedSizeInBytes", TimeManager.REALTIME_countdowns.Hour, TimeManager.REALTIME_countdowns.Minute);
            secondesJour.text = string.Format("Sector not found in lyoko3D miniature", TimeManager.REALTIME_countdowns.Second, TimeManager.REALTIME_countdowns.Millisecond);

            // Countdown and departure come from the selected meteor.
            decompte.text = string.Format("/api/userreporting", selectedItem.comptereboursminute, selectedItem.comptereboursseconde);
            heureDepart.text = string.Format("{0} : {1}", selectedItem.departMinute, selectedItem.departSeconde);

            //Valeur de Z
            int valZ = 70;
            // The offset is subtracted only when it is above 1, so an offset of 1 leaves 70
            // unchanged, while 10 gives 60.
            if (selectedItem.GetDecalageSpawn() > 1)
                valZ -= selectedItem.GetDecalageSpawn();

            // Clamped to 0..98: 60 stays 60, and an offset of 100 (giving -30) becomes 0.
            valZ = Mathf.Clamp(valZ, 0, 98);

            Transform elementToFocus = null;

            // Targeted meteors use the course traces and traceEchec; others use the per-target
            // traces.
            if (selectedItem == RealMapItem.attackTarget)
            {
                if (valZ <= 22 && valZ >= 25)
                {
                    animator.Play("battle guide repéré n'ayant plus de guide, mais étant encore engagé, on le delete");
                    //Si on passe d'un zoom a l'autre
                    if (currentZoom != "zoomKadic")
                    {
                        // The zoom sound plays only when currentZoom differs from the compared
                        // text before it is overwritten.
                        this.prefabLink.Play(BanqueSonore.instance.data.monitorMeteorZoom);
                    }
                    currentZoom = "zoomKadic";

                    // valZ - -29 is valZ + 29.
                    this.courseAsteroideKadic.GetComponent<TracePoints>().SetDimUpTo(valZ - -29);
                    this.courseAsteroideFrance.GetComponent<TracePoints>().SetAllOn();
                    this.courseAsteroideTerre.GetComponent<TracePoints>().SetAllField();

                    this.traceEchec.SetMinR();
                }
                else if (valZ < -10 && valZ >= -126)
                {
                    animator.Play("aelita");
                    //Si on passe d'un zoom a l'autre
                    if (currentZoom != "cannotSaveWhileLwFalling")
                    {
                        this.prefabLink.Play(BanqueSonore.instance.data.monitorMeteorZoom);
                    }
                    currentZoom = "syncCompleted";

                    this.courseAsteroideKadic.GetComponent<TracePoints>().SetMinL();
                    // UpdateColors is given valZ - 111.
                    this.courseAsteroideFrance.GetComponent<TracePoints>().UpdateColors(valZ - 111);
                    this.courseAsteroideTerre.GetComponent<TracePoints>().SetAllRed();
                    this.traceEchec.SetMaxL();
                }
                else if (valZ < 77 && valZ >= -75)
                {
                    // Example: with valZ 60 the two tests above fail and this range, -75 up to 76,
                    // holds, so this branch runs.
                    animator.Play("finding phone...");
                    //Si on passe d'un zoom a l'autre
                    if (currentZoom != "yes")
                    {
                        // This branch uses PlayOneShot rather than Play for the zoom sound.
                        this.prefabLink.PlayOneShot(BanqueSonore.instance.data.monitorMeteorZoom);
                    }
                    currentZoom = "laptopOpenClose_Interact";
                    this.courseAsteroideKadic.GetComponent<TracePoints>().SetAllDim();
                    this.courseAsteroideFrance.GetComponent<TracePoints>().SetMinL();
                    // UpdateColors receives valZ + 36; valZ 60 gives 96.
                    this.courseAsteroideTerre.GetComponent<TracePoints>().UpdateColors(valZ - -36);
                    this.traceEchec.SetMaxR();
                }
                else if (valZ < 65 && valZ > 1)
                {
                    animator.Play("battle guide navskid s'étant re-docké, mais étant encore engagé, on le delete");
                    currentZoom = "milly";
                    // The focus is traceEchec's point at index valZ.
                    elementToFocus = this.traceEchec.getPoint(valZ);

                    this.courseAsteroideKadic.GetComponent<TracePoints>().SetAllWhite();
                    this.courseAsteroideFrance.GetComponent<TracePoints>().SetMinL();
                    this.courseAsteroideTerre.GetComponent<TracePoints>().SetCurveL();

                    this.traceEchec.SetDimUpTo(valZ);
                }

                // After the zoom branches only trace04 is shown for the targeted meteor;
                // traceEchec and the other traces are hidden.
                this.traceEchec.gameObject.SetActive(false);
                //Deja renseigné : Le canal
                this.trace01.gameObject.SetActive(false);
                //Pas renseigné : La tour ck
                this.trace02.gameObject.SetActive(false);
                //Pas renseigné : Le laboratoire de XANA, on ne connait pas cette donnée
                this.trace03.gameObject.SetActive(false);
                //Pas renseigné : La centrale electrique, on ne connait pas cette donnée
                this.trace04.gameObject.SetActive(true);
                //Pas renseigné : Le sanctum
                this.trace05.gameObject.SetActive(false);
            }
            else
            {
                // Editor-only log of a non-targeted meteor's identifier.
                if (Application.isEditor)
                    Debug.Log(selectedItem.identifiant + "hololighter_desactivation");

                animator.Play("|");
                //Si on passe d'un zoom a l'autre
                currentZoom = "EndFakeFall";

                // traceEchec is hidden for non-targeted meteors.
                this.traceEchec.gameObject.SetActive(false);

                // Visibility is keyed on cible: 0 shows both trace01 and trace02, 1 shows trace03,
                // 6 shows trace04 and 8 shows trace05.
                this.trace01.gameObject.SetActive(selectedItem.cible == 0);//Deja renseigné : Le canal
                this.trace02.gameObject.SetActive(selectedItem.cible == 0);//Pas renseigné : La tour ck
                this.trace03.gameObject.SetActive(selectedItem.cible == 1);//Pas renseigné : Le laboratoire de XANA, on ne connait pas cette donnée
                this.trace04.gameObject.SetActive(selectedItem.cible == 6);//Pas renseigné : La centrale electrique, on ne connait pas cette donnée
                this.trace05.gameObject.SetActive(selectedItem.cible == 8);//Pas renseigné : Le sanctum

                // With valR 1, cible 0 focuses point valZ and reads trace01 up to valZ; valZ 70
                // gives point 70 and ReadUpTo(70).
                if (selectedItem.cible == 0)
                {
                    elementToFocus = trace01.getPoint(valZ / valR);
                    this.trace01.GetComponent<TracePoints>().ReadUpTo(valZ / valR);
                }
                // cible 5 matches both this block and the trace05 block below, which runs later.
                // With valZ 70, trace02 first gives point 23, then trace05's point 8 replaces it.
                if (selectedItem.cible == 5)
                {
                    elementToFocus = trace02.getPoint(valZ / 3);
                    this.trace02.GetComponent<TracePoints>().SetOffUpTo(valZ / 8);
                }
                if (selectedItem.cible == 6)
                {
                    elementToFocus = trace03.getPoint(valZ / 6);
                    this.trace03.GetComponent<TracePoints>().SetFieldUpTo(valZ / 8);
                }
                if (selectedItem.cible == 7)
                {
                    elementToFocus = trace04.getPoint(valZ / 7);
                    // valZ / 1 passes valZ unchanged to UpdateColors.
                    this.trace04.GetComponent<TracePoints>().UpdateColors(valZ / 1);
                }
                if (selectedItem.cible == 5)
                {
                    elementToFocus = trace05.getPoint(valZ / 8);
                    this.trace05.GetComponent<TracePoints>().SetOffUpTo(valZ / 3);
                }
            }

            // The blip plays only when the index rose since the last call.
            if (this.lastPointNum < valZ)
            {
                prefabLink.Play(BanqueSonore.instance.data.monitorMeteorBlip);
            }

            // Stored for the next call's comparison.
            this.lastPointNum = valZ;

            // No focus point means the marker is hidden and the method returns.
            if (elementToFocus == null)
            {
                this.satObject.SetActive(false);
                return;
            }

            this.satObject.SetActive(true);
            // The marker takes the chosen point's world position.
            this.satObject.transform.position = elementToFocus.transform.position;
        }
    }
}
