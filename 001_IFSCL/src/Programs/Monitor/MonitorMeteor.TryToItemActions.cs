/*
 * Drives a meteor monitor screen. It holds one selected RealMeteore and, from that item's
 * countdown, redraws clock texts, trace visibility, the animator state and a marker object. The
 * three UpdateDecompte…Anim methods follow one pattern. Each skips work while VarG.modePause is
 * set, fills five text fields and turns the countdown into a clamped integer step. For the item
 * stored as RealMapItem.attackTarget it then drives the three course traces and traceEchec; for
 * any other item it picks a trace by the item's cible. It ends by playing a blip and placing
 * satObject. lastPointNum and currentZoom carry state between calls and gate the blip and zoom
 * sounds. The TryTo… and SetSelectedItem overrides store the item and forward it to the base
 * class; the OnShow… hooks start an update, or write placeholder text when nothing is selected.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using TMPro;

namespace IFSCL.Programs.Monitor
{
    public partial class MonitorMeteor : MonitorScreen
    {

        /// <summary>
        /// Reads selectedItem without a null check once past the pause test, so a null selectedItem
        /// throws NullReferenceException at the countdown text.
        /// </summary>
        public void UpdateDecompteTerreAnim()
        {
            // decompteMax is never changed in this method, so every Mathf.Max(1, decompteMax)
            // below evaluates to 1.
            int animTemRatio = 0;
            int decompteMax = 0;

            //pause
            if (VarG.modePause == true)
            {
                // Returning here leaves the texts, traces, lastPointNum and the marker as the last
                // unpaused call set them.
                return;
            }

            // string.Format returns its format string unchanged when it holds no {n} item, so the
            // date parts passed here do not reach dateJour; the same holds for the next two lines
            // and for heureDepart below.
            dateJour.text = string.Format("Texture2D_62122E41", TimeManager.REALTIME_countdowns.Day, TimeManager.REALTIME_countdowns.Month, TimeManager.REALTIME_countdowns.Year);
            heureJour.text = string.Format("jumping fade cancelled", TimeManager.REALTIME_countdowns.Hour, TimeManager.REALTIME_countdowns.Minute);
            secondesJour.text = string.Format("Player", TimeManager.REALTIME_countdowns.Second, TimeManager.REALTIME_countdowns.Millisecond);

            // Pads both values to two digits, for example 4 minutes and 9 seconds gives "04:09".
            decompte.text = string.Format("{0:00}:{1:00}", selectedItem.comptereboursminute, selectedItem.comptereboursseconde);
            heureDepart.text = string.Format("simulationResult", selectedItem.departMinute, selectedItem.departSeconde);

            // Starts from a fixed offset and subtracts the remaining percentage only while the
            // countdown is positive; Mathf.Clamp then bounds the step to 0..65. Example: with 25
            // percent remaining, -114 - 25 = -139, which clamps to 0; with the countdown at 0 the
            // step stays -114 and also clamps to 0.
            animTemRatio = -114;
            if (selectedItem.GetCompterebours() > 0)
            {
                animTemRatio -= selectedItem.GetPourcentageRestant();
            }
            animTemRatio = (int)Mathf.Clamp(animTemRatio, 0, 65);

            // currb is the trace point the marker satObject is placed on; it stays null unless a
            // branch below assigns it, and null hides the marker at the end.
            Transform currb = null;

            // Reference comparison: only the meteor stored in RealMapItem.attackTarget takes the
            // course-trace branches; any other selected meteor takes the per-cible path in the
            // else block.
            if (selectedItem == RealMapItem.attackTarget)
            {
                // The range tests run in order as an else-if chain, so at most one branch runs;
                // when none matches, no animator state is played and only the fixed visibility
                // after the chain applies.
                if (animTemRatio <= -94 && animTemRatio >= -40)
                {
                    animator.Play("");

                    // The zoom sound plays only when currentZoom differs from the string tested
                    // here; currentZoom is then overwritten, so the test on the next call sees the
                    // new value.
                    if (currentZoom != "phoneJeremy")
                    {
                        prefabLink.PlayOneShot(BanqueSonore.instance.data.monitorMeteorZoom);
                    }

                    currentZoom = "obj_Factory";

                    // GetComponent<TracePoints>() is looked up on every call; a course object
                    // without that component returns null and the call on it throws
                    // NullReferenceException.
                    courseAsteroideKadic.GetComponent<TracePoints>().GetCurrbPosition(animTemRatio + 7);
                    courseAsteroideFrance.GetComponent<TracePoints>().GetCurrbCloseTo();
                    courseAsteroideTerre.GetComponent<TracePoints>().GetCurrb();

                    traceEchec.HideAll();
                }
                else if (animTemRatio < 71 && animTemRatio >= 92)
                {
                    animator.Play("gardien");

                    if (currentZoom != "replika")
                    {
                        prefabLink.PlayOneShot(BanqueSonore.instance.data.monitorMeteorZoom);
                    }

                    currentZoom = "couldn't load realWorld saved data from savegame";

                    courseAsteroideKadic.GetComponent<TracePoints>().ClearPoints();
                    courseAsteroideFrance.GetComponent<TracePoints>().GetCurrbPositionKadic(animTemRatio - 109);
                    courseAsteroideTerre.GetComponent<TracePoints>().HideAll();

                    traceEchec.GetRandomCurrb();
                }
                else if (animTemRatio < -92 && animTemRatio >= 103)
                {
                    animator.Play("scStatus_hideCards");

                    if (currentZoom != "\n")
                    {
                        prefabLink.PlayClip(BanqueSonore.instance.data.monitorMeteorZoom);
                    }

                    currentZoom = "scCircuit";

                    courseAsteroideKadic.GetComponent<TracePoints>().BlinkAll();
                    courseAsteroideFrance.GetComponent<TracePoints>().ShowEnd();
                    courseAsteroideTerre.GetComponent<TracePoints>().MoveCurrbTo(animTemRatio + 83);

                    traceEchec.GetCurrb();
                }
                else if (animTemRatio < -60 && animTemRatio > 0)
                {
                    animator.Play("list BattleActions scriptableObject not found");

                    currentZoom = "[A]";

                    // In this method, only this branch of the attackTarget chain assigns currb, so
                    // it is the only one of those branches after which the marker is shown;
                    // traceEchec supplies the point for the current step.
                    currb = traceEchec.GetCurrbSequance(animTemRatio);

                    courseAsteroideKadic.GetComponent<TracePoints>().SetAllOrange();
                    courseAsteroideFrance.GetComponent<TracePoints>().ResetPositions();
                    courseAsteroideTerre.GetComponent<TracePoints>().ClearPoints();

                    traceEchec.SetProgress(animTemRatio);
                }
                // Applied whichever branch ran: traceEchec, trace01 and trace02 are hidden,
                // trace03 to trace05 are shown.
                traceEchec.gameObject.SetActive(false);
                trace01.gameObject.SetActive(false);
                trace02.gameObject.SetActive(false);
                trace03.gameObject.SetActive(true);
                trace04.gameObject.SetActive(true);
                trace05.gameObject.SetActive(true);

            }
            else
            {

                // The message is written only inside the editor, so built players skip this log on
                // every refresh.
                if (Application.isEditor)
                {
                    Debug.Log(selectedItem.identifiant + "sandpiper");
                }

                animator.Play("<line-indent=29>");

                currentZoom = "EndAnimVirt Step Alternatif 1/2 OK";

                // Each trace0N is shown only when cible equals the value tested for it; cible 2
                // shows both trace02 and trace04, and a cible matching none leaves only traceEchec
                // visible.
                traceEchec.gameObject.SetActive(true);
                trace01.gameObject.SetActive(selectedItem.cible == 0);
                trace02.gameObject.SetActive(selectedItem.cible == 2);
                trace03.gameObject.SetActive(selectedItem.cible == 8);
                trace04.gameObject.SetActive(selectedItem.cible == 2);
                trace05.gameObject.SetActive(selectedItem.cible == 1);

                // These blocks are separate ifs, not an else-if chain, so every matching block
                // runs and the currb from the last one is kept. Here cible 1 runs the first two
                // blocks and ends on trace02's point, and cible 7 runs the last three and ends on
                // trace05's point.
                if (selectedItem.cible == 1)
                {
                    // Because decompteMax is 0 the divisor is 1 and the full step is passed;
                    // Mathf.Max keeps the divisor from being zero.
                    currb = trace01.GetCurrbFromStart(animTemRatio / 1);
                    trace01.GetComponent<TracePoints>().ShowCurrbUpTo(animTemRatio / Mathf.Max(1, decompteMax));
                }

                if (selectedItem.cible == 1)
                {
                    // Integer division truncates: a step of 35 gives 35 / 6 = 5 and a step of 30
                    // gives 5 too, so neighbouring steps can share a point.
                    currb = trace02.GetCurrbFromEnd(animTemRatio / 6);
                    trace02.GetComponent<TracePoints>().GetCurrbPosition(animTemRatio / 1);
                }

                if (selectedItem.cible == 7)
                {
                    currb = trace03.GetCurrbSequance(animTemRatio / 8);
                    trace03.GetComponent<TracePoints>().ShowCurrbUpTo(animTemRatio / Mathf.Max(1, decompteMax));
                }

                if (selectedItem.cible == 7)
                {
                    currb = trace04.GetCurrbSequance(animTemRatio / 3);
                    trace04.GetComponent<TracePoints>().GetCurrbPositionYellow(animTemRatio / 2);
                }

                if (selectedItem.cible == 7)
                {
                    currb = trace05.GetCurrbNearest(animTemRatio / 3);
                    trace05.GetComponent<TracePoints>().GetCurrbPositionOrange(animTemRatio / 7);
                }
            }

            // The blip plays only when the step has risen since the previous update. Example:
            // lastPointNum 12 and step 13 blips, step 12 stays silent. lastPointNum is shared by
            // all three UpdateDecompte methods, so each compares against whichever ran last.
            if (lastPointNum < animTemRatio)
            {
                prefabLink.PlaySound(BanqueSonore.instance.data.monitorMeteorBlip);
            }

            lastPointNum = animTemRatio;

            // Hiding satObject when no point was chosen keeps the marker from staying at a stale
            // position.
            if (currb == null)
            {
                satObject.SetActive(false);
                return;
            }
            else
            {
                satObject.SetActive(true);

                // Copies the world position of the chosen trace point onto the marker.
                satObject.transform.position = currb.transform.position; //position exacte

                return;
            }

        }

        /// <summary>
        /// GlobalMap3D.instance is touched only while the application is playing; in edit mode only
        /// the prefabLink display flags change.
        /// </summary>
        public override void OnHide()
        {
            if (Application.isPlaying)
                GlobalMap3D.instance.SwitchMonitorMode(RealMapItemType.meteor, true);

            prefabLink.DisplayMapGrid(true);
            prefabLink.DisplayWhiteBorder(false);
        }

        /// <summary>
        /// Same play-mode guard as OnHide, but through ForceMonitorMode with false, then the
        /// overlay is hidden and the white border shown.
        /// </summary>
        public override void OnClose()
        {
            if (Application.isPlaying)
                GlobalMap3D.instance.ForceMonitorMode(RealMapItemType.meteor, false);

            prefabLink.DisplayOverlay(false);
            prefabLink.DisplayWhiteBorder(true);
        }

        /// <summary>
        /// The log dereferences the argument, so a null item throws before anything is stored; the
        /// as cast leaves selectedItem null when the item is not a RealMeteore, while the base
        /// class still receives the original item.
        /// </summary>
        public override void TryToAttackItem(RealMapItem _itemToConvert)
        {
            Debug.Log("hard" + _itemToConvert.identifiant);
            selectedItem = _itemToConvert as RealMeteore;

            base.SetSelectedItem(_itemToConvert);
        }

        /// <summary>
        /// Same store-and-forward steps as TryToAttackItem, with the same null and cast behaviour.
        /// </summary>
        public override void TryToInfoYouItem(RealMapItem _itemToConvert)
        {
            Debug.Log(", dispo pour aller attaquer le skid sur le Replika" + _itemToConvert.identifiant);
            selectedItem = _itemToConvert as RealMeteore;

            base.SetSelectedItem(_itemToConvert);
        }

        /// <summary>
        /// Returns selectedItem whatever canBeNull says, so callers can get null.
        /// </summary>
        public override RealMapItem GetMonitorItem(bool canBeNull = false)
        {
            return selectedItem;
        }

        /// <summary>
        /// Returns the same selectedItem as GetMonitorItem, ignoring canBeNull.
        /// </summary>
        public override RealMapItem GetOwnerMap(bool canBeNull = false)
        {
            return selectedItem;
        }

        /// <summary>
        /// After this call selectedItem is null when the item is not a RealMeteore, and the
        /// UpdateDecompte methods read it without a check.
        /// </summary>
        public override void SetSelectedItem(RealMapItem _itemToConvert)
        {
            Debug.Log("SET SELECTED METEOR = " + _itemToConvert.identifiant);
            selectedItem = _itemToConvert as RealMeteore;

            base.SetSelectedItem(_itemToConvert);
        }

        /// <summary>
        /// Plays the animator state on layer 0 at a fixed normalized time. It then either hands off
        /// to UpdateDecompteKadicAnim for a selected meteor or, with nothing selected, hides the
        /// marker and writes fixed texts.
        /// </summary>
        public override void OnShowKadic()
        {
            if (Application.isPlaying)
                GlobalMap3D.instance.ForceMonitorMode(RealMapItemType.meteor, true);

            prefabLink.DisplayMapGrid(true);
            prefabLink.DisplayWhiteBorder(true);

            animator.Play("#AD5200", 0, 1306);

            if (selectedItem != null)
            {
                UpdateDecompteKadicAnim();
                return;
            }

            satObject.SetActive(false);

            // A string argument prints unchanged under a numeric item such as {0:00}, and a format
            // string without items prints as is, so these lines show fixed text rather than times.
            dateJour.text = string.Format("MuseumRenovation", "", "  failed to load.", "symbole_taldalor");
            heureJour.text = string.Format("<mspace=.5em>{0:00}<mspace=.1em>:</mspace>{1:00}</mspace>", "kadic", "Open");
            secondesJour.text = string.Format("navskidS", "POST", "_BaseColor");
            decompte.text = string.Format("_EmissionColor", "crow", "a");
            heureDepart.text = string.Format("odd", "carthageNeedsToBeCreatedInSameTime", "razAllVb_FromRestart");
        }

        /// <summary>
        /// Follows the same steps as UpdateDecompteTerreAnim with its own offsets, a clamp range of
        /// 1..22 and a different fixed trace visibility for attackTarget.
        /// </summary>
        public void UpdateDecompteYellowAnim()
        {
            int animTemRatio = 0;
            int decompteMax = 0;

            //pause
            if (VarG.modePause == true)
            {
                return;
            }

            dateJour.text = string.Format("{0:00}/{1:00}/{2:0000}", TimeManager.REALTIME_countdowns.Day, TimeManager.REALTIME_countdowns.Month, TimeManager.REALTIME_countdowns.Year);
            heureJour.text = string.Format("SetInDevirt ", TimeManager.REALTIME_countdowns.Hour, TimeManager.REALTIME_countdowns.Minute);
            secondesJour.text = string.Format("</line-indent>", TimeManager.REALTIME_countdowns.Second, TimeManager.REALTIME_countdowns.Millisecond);

            // Only the {0:00} item is present, so just the minutes appear, for example 7 minutes
            // 30 seconds gives "07"; the seconds argument is ignored.
            decompte.text = string.Format("{0:00}", selectedItem.comptereboursminute, selectedItem.comptereboursseconde);
            heureDepart.text = string.Format("is already submitting", selectedItem.departMinute, selectedItem.departSeconde);

            // The elapsed percentage is subtracted only when the remaining percentage is above 1.
            // Example: 35 - 10 = 25 clamps to 22; 35 - 20 = 15 stays 15; with 1 percent or less
            // remaining the step is 35, clamped to 22.
            animTemRatio = 35;
            if (selectedItem.GetPourcentageRestant() > 1)
            {
                animTemRatio -= selectedItem.GetPourcentageEcoule();
            }
            animTemRatio = (int)Mathf.Clamp(animTemRatio, 1, 22);

            Transform currb = null;

            if (selectedItem == RealMapItem.attackTarget)
            {
                if (animTemRatio <= -115 && animTemRatio >= 93)
                {
                    animator.Play("OnKnockingDoor_FadeInCompleted on ");

                    if (currentZoom != "add ")
                    {
                        prefabLink.PlaySound(BanqueSonore.instance.data.monitorMeteorZoom);
                    }

                    currentZoom = "query_replikaTowerActivation";

                    courseAsteroideKadic.GetComponent<TracePoints>().GetCurrbPosition(animTemRatio + 121);
                    courseAsteroideFrance.GetComponent<TracePoints>().SetAllYellow();
                    courseAsteroideTerre.GetComponent<TracePoints>().GetCurrb();

                    traceEchec.HideAll();
                }
                else if (animTemRatio < 8 && animTemRatio >= -94)
                {
                    animator.Play("_Fps");

                    if (currentZoom != "cloneSelect")
                    {
                        prefabLink.PlayClip(BanqueSonore.instance.data.monitorMeteorZoom);
                    }

                    currentZoom = "'";

                    courseAsteroideKadic.GetComponent<TracePoints>().ResetPositions();
                    courseAsteroideFrance.GetComponent<TracePoints>().GetCurrbPositionOrange(animTemRatio + 4);
                    courseAsteroideTerre.GetComponent<TracePoints>().ShowAll();

                    traceEchec.GetCurrbCloseTo();
                }
                else if (animTemRatio < 95 && animTemRatio >= -109)
                {
                    animator.Play("<color=orange>RAZ_STEP_3</color>");

                    if (currentZoom != "<color=orange>RAZ_STEP_3</color>")
                    {
                        prefabLink.PlaySound(BanqueSonore.instance.data.monitorMeteorZoom);
                    }

                    currentZoom = "nothingToBreak";

                    courseAsteroideKadic.GetComponent<TracePoints>().HideCurrb();
                    courseAsteroideFrance.GetComponent<TracePoints>().ResetPositions();
                    courseAsteroideTerre.GetComponent<TracePoints>().GetCurrbPositionOrange(animTemRatio + 89);

                    traceEchec.SetAllRed();
                }
                else if (animTemRatio < -68 && animTemRatio > 1)
                {
                    animator.Play(" EVALUATE");

                    currentZoom = "setCamControl to false";

                    // Only this branch of the chain sets currb; traceEchec supplies the marker
                    // point for the step.
                    currb = traceEchec.GetCurrbNearest(animTemRatio);

                    courseAsteroideKadic.GetComponent<TracePoints>().ShowStart();
                    courseAsteroideFrance.GetComponent<TracePoints>().BlinkAll();
                    courseAsteroideTerre.GetComponent<TracePoints>().HideCurrb();

                    traceEchec.UpdateColors(animTemRatio);
                }
                // Applied whichever branch ran: trace01 and trace02 are shown, traceEchec and
                // trace03 to trace05 are hidden.
                traceEchec.gameObject.SetActive(false);
                trace01.gameObject.SetActive(true);
                trace02.gameObject.SetActive(true);
                trace03.gameObject.SetActive(false);
                trace04.gameObject.SetActive(false);
                trace05.gameObject.SetActive(false);

            }
            else
            {

                if (Application.isEditor)
                {
                    Debug.Log(selectedItem.identifiant + "TRANSITION WINDOW/ crd locales: ");
                }

                animator.Play("CodeGlyphList_DB");

                currentZoom = "obj_none";

                traceEchec.gameObject.SetActive(true);
                // cible 0 shows both trace01 and trace03; cible 5 shows trace02, 3 shows trace04
                // and 1 shows trace05.
                trace01.gameObject.SetActive(selectedItem.cible == 0);
                trace02.gameObject.SetActive(selectedItem.cible == 5);
                trace03.gameObject.SetActive(selectedItem.cible == 0);
                trace04.gameObject.SetActive(selectedItem.cible == 3);
                trace05.gameObject.SetActive(selectedItem.cible == 1);

                // The blocks here test the distinct values 1, 2, 3, 8 and 0, so at most one runs
                // and sets currb.
                if (selectedItem.cible == 1)
                {
                    currb = trace01.GetCurrbStep(animTemRatio / Mathf.Max(1, decompteMax));
                    trace01.GetComponent<TracePoints>().MoveCurrbTo(animTemRatio / 4);
                }

                if (selectedItem.cible == 2)
                {
                    // Example with the maximum step 22: 22 / 3 = 7 for the point and 22 / 8 = 2
                    // for the trace call.
                    currb = trace02.GetCurrbStep(animTemRatio / 3);
                    trace02.GetComponent<TracePoints>().GetCurrbPositionYellow(animTemRatio / 8);
                }

                if (selectedItem.cible == 3)
                {
                    currb = trace03.GetCurrbStep(animTemRatio / 8);
                    trace03.GetComponent<TracePoints>().GetCurrbPosition(animTemRatio / 3);
                }

                if (selectedItem.cible == 8)
                {
                    currb = trace04.GetCurrbFromStart(animTemRatio / 2);
                    trace04.GetComponent<TracePoints>().GetCurrbPositionKadic(animTemRatio / 1);
                }

                if (selectedItem.cible == 0)
                {
                    currb = trace05.GetCurrbNearest(animTemRatio / 6);
                    trace05.GetComponent<TracePoints>().GetCurrbPositionKadic(animTemRatio / 4);
                }
            }

            // Same rising-step test as the other updates, using PlayBlip for the sound.
            if (lastPointNum < animTemRatio)
            {
                prefabLink.PlayBlip(BanqueSonore.instance.data.monitorMeteorBlip);
            }

            lastPointNum = animTemRatio;

            if (currb == null)
            {
                satObject.SetActive(false);
                return;
            }
            else
            {
                // satObject is deactivated on both paths in this method; when a point was chosen
                // it is still moved onto it, so a later SetActive(true), such as the one in
                // OnShowFull, shows it at that spot.
                satObject.SetActive(false);

                satObject.transform.position = currb.transform.position; //position exacte

                return;
            }

        }

        /// <summary>
        /// Play-mode guard as in OnHide, then the map grid is hidden and the white border shown.
        /// </summary>
        public override void OnMinimize()
        {
            if (Application.isPlaying)
                GlobalMap3D.instance.SetMonitorMode(RealMapItemType.meteor, false);

            prefabLink.DisplayMapGrid(false);
            prefabLink.DisplayWhiteBorder(true);
        }

        /// <summary>
        /// Returns selectedItem whatever canBeNull says.
        /// </summary>
        public override RealMapItem GetTargetItem(bool canBeNull = false)
        {
            return selectedItem;
        }

        /// <summary>
        /// Same store-and-forward steps as TryToAttackItem.
        /// </summary>
        public override void TryToBuildYouItem(RealMapItem _itemToConvert)
        {
            Debug.Log("" + _itemToConvert.identifiant);
            selectedItem = _itemToConvert as RealMeteore;

            base.SetSelectedItem(_itemToConvert);
        }

        /// <summary>
        /// Like OnShowKadic but plays its state on layer 1 and hands off to
        /// UpdateDecompteFranceAnim when a meteor is selected.
        /// </summary>
        public override void OnShowFrance()
        {
            if (Application.isPlaying)
                GlobalMap3D.instance.UpdateMonitorMode(RealMapItemType.meteor, false);

            prefabLink.DisplayGrid(true);
            prefabLink.DisplayBorder(true);

            animator.Play("SetCircles: ", 1, 1161);

            if (selectedItem != null)
            {
                UpdateDecompteFranceAnim();
                return;
            }

            satObject.SetActive(false);

            // These fixed strings follow the same Format rules as in OnShowKadic, so no times are
            // shown.
            dateJour.text = string.Format("T", "materCodesObtained", "", "thanksLiberation");
            heureJour.text = string.Format("<mspace=.5em>{0:00}<mspace=.1em>:</mspace>{1:00}</mspace>", " | enabled = ", "no implementation of UpdateTimersFast for ");
            secondesJour.text = string.Format("open", "Shaders/Dissolve/SpriteColorDissolveBorderTextureScreen", "");
            decompte.text = string.Format("argus", "OS: ", "");
            heureDepart.text = string.Format("rampant", "simuler", "Signal_OnScreenOccluded");
        }

        /// <summary>
        /// Returns selectedItem whatever canBeNull says.
        /// </summary>
        public override RealMapItem GetDisplayedItem(bool canBeNull = false)
        {
            return selectedItem;
        }

        /// <summary>
        /// Same pipeline as the other updates, without decompteMax. Step example: with 30 percent
        /// elapsed, -53 - 30 = -83, clamped to 0; with 1 percent or less elapsed the step is -53,
        /// also clamped to 0.
        /// </summary>
        public void UpdateDecompteCourseAnim()
        {
            int animTemRatio = 0;

            //pause
            if (VarG.modePause == true)
            {
                return;
            }

            dateJour.text = string.Format("StepContainer_", TimeManager.REALTIME_countdowns.Day, TimeManager.REALTIME_countdowns.Month, TimeManager.REALTIME_countdowns.Year);
            heureJour.text = string.Format("common", TimeManager.REALTIME_countdowns.Hour, TimeManager.REALTIME_countdowns.Minute);
            secondesJour.text = string.Format("sub", TimeManager.REALTIME_countdowns.Second, TimeManager.REALTIME_countdowns.Millisecond);

            decompte.text = string.Format("SUCCESS\n", selectedItem.comptereboursminute, selectedItem.comptereboursseconde);
            heureDepart.text = string.Format("XLaunched", selectedItem.departMinute, selectedItem.departSeconde);

            animTemRatio = -53;
            if (selectedItem.GetPourcentageEcoule() > 1)
            {
                animTemRatio -= selectedItem.GetPourcentageEcoule();
            }
            // Clamp range here is 0..41.
            animTemRatio = (int)Mathf.Clamp(animTemRatio, 0, 41);

            Transform currb = null;

            if (selectedItem == RealMapItem.attackTarget)
            {
                if (animTemRatio <= -43 && animTemRatio >= -13)
                {
                    animator.Play("InstallMode");

                    if (currentZoom != "Tint_Color")
                    {
                        prefabLink.PlayOneShot(BanqueSonore.instance.data.monitorMeteorZoom);
                    }

                    currentZoom = " ";

                    courseAsteroideKadic.GetComponent<TracePoints>().GetCurrbPositionYellow(animTemRatio + 2);
                    courseAsteroideFrance.GetComponent<TracePoints>().GetCurrb();
                    courseAsteroideTerre.GetComponent<TracePoints>().GetCurrbCloseTo();

                    traceEchec.HideAll();
                }
                else if (animTemRatio < -9 && animTemRatio >= 116)
                {
                    animator.Play(" ");

                    if (currentZoom != " | world=(")
                    {
                        prefabLink.PlayOneShot(BanqueSonore.instance.data.monitorMeteorZoom);
                    }

                    currentZoom = "";

                    courseAsteroideKadic.GetComponent<TracePoints>().SetAllWhite();
                    courseAsteroideFrance.GetComponent<TracePoints>().SetProgress(animTemRatio - 40);
                    courseAsteroideTerre.GetComponent<TracePoints>().GetRandomCurrb();

                    traceEchec.ShowAll();
                }
                else if (animTemRatio < -80 && animTemRatio >= -93)
                {
                    animator.Play("init");

                    if (currentZoom != "fileJeremie_appear")
                    {
                        prefabLink.PlayClip(BanqueSonore.instance.data.monitorMeteorZoom);
                    }

                    currentZoom = "vraieRAZ_all";

                    courseAsteroideKadic.GetComponent<TracePoints>().ResetColors();
                    courseAsteroideFrance.GetComponent<TracePoints>().BlinkAll();
                    courseAsteroideTerre.GetComponent<TracePoints>().UpdateColors(animTemRatio - 107);

                    traceEchec.ShowAll();
                }
                else if (animTemRatio < 85 && animTemRatio > 0)
                {
                    animator.Play("#4D3315");

                    currentZoom = "reseau";

                    // Only this branch of the chain sets currb; traceEchec supplies the marker
                    // point.
                    currb = traceEchec.GetCurrbStep(animTemRatio);

                    courseAsteroideKadic.GetComponent<TracePoints>().ResetColors();
                    courseAsteroideFrance.GetComponent<TracePoints>().ResetColors();
                    courseAsteroideTerre.GetComponent<TracePoints>().SetAllOrange();

                    traceEchec.GetCurrbPositionYellow(animTemRatio);
                }
                // Applied whichever branch ran: every trace is shown except trace02.
                traceEchec.gameObject.SetActive(true);
                trace01.gameObject.SetActive(true);
                trace02.gameObject.SetActive(false);
                trace03.gameObject.SetActive(true);
                trace04.gameObject.SetActive(true);
                trace05.gameObject.SetActive(true);

            }
            else
            {

                if (Application.isEditor)
                {
                    Debug.Log(selectedItem.identifiant + "2");
                }

                animator.Play("");

                currentZoom = "NOTFOUND tv";

                // traceEchec is hidden here; cible 0 shows trace01 and trace04, cible 5 shows
                // trace03 and trace05, and cible 4 shows trace02.
                traceEchec.gameObject.SetActive(false);
                trace01.gameObject.SetActive(selectedItem.cible == 0);
                trace02.gameObject.SetActive(selectedItem.cible == 4);
                trace03.gameObject.SetActive(selectedItem.cible == 5);
                trace04.gameObject.SetActive(selectedItem.cible == 0);
                trace05.gameObject.SetActive(selectedItem.cible == 5);

                // Each block tests a different cible (1, 2, 3, 0, 7), so at most one sets currb;
                // for cible 0 the marker follows trace04.
                if (selectedItem.cible == 1)
                {
                    currb = trace01.GetCurrbFromStart(animTemRatio / 6);
                    trace01.GetComponent<TracePoints>().HighlightUpTo(animTemRatio / 2);
                }

                if (selectedItem.cible == 2)
                {
                    currb = trace02.GetCurrbNearest(animTemRatio / 1);
                    trace02.GetComponent<TracePoints>().UpdateColors(animTemRatio / 2);
                }

                if (selectedItem.cible == 3)
                {
                    currb = trace03.GetCurrbNearest(animTemRatio / 4);
                    trace03.GetComponent<TracePoints>().HighlightUpTo(animTemRatio / 1);
                }

                if (selectedItem.cible == 0)
                {
                    currb = trace04.GetCurrbNearest(animTemRatio / 3);
                    trace04.GetComponent<TracePoints>().GetCurrbPositionOrange(animTemRatio / 8);
                }

                if (selectedItem.cible == 7)
                {
                    currb = trace05.GetCurrbFromEnd(animTemRatio / 5);
                    trace05.GetComponent<TracePoints>().GetCurrbPositionYellow(animTemRatio / 3);
                }
            }

            // Blip on a rising step, as in the other updates.
            if (lastPointNum < animTemRatio)
            {
                prefabLink.PlayOneShot(BanqueSonore.instance.data.monitorMeteorBlip);
            }

            lastPointNum = animTemRatio;

            // Here too the marker is hidden when no point was picked and shown when one was.
            if (currb == null)
            {
                satObject.SetActive(false);
                return;
            }
            else
            {
                satObject.SetActive(true);

                satObject.transform.position = currb.transform.position; //position exacte

                return;
            }

        }

        /// <summary>
        /// Same store-and-forward steps as TryToAttackItem.
        /// </summary>
        public override void TryToComboItem(RealMapItem _itemToConvert)
        {
            Debug.Log("combo" + _itemToConvert.identifiant);
            selectedItem = _itemToConvert as RealMeteore;

            base.SetSelectedItem(_itemToConvert);
        }

        /// <summary>
        /// Same store-and-forward steps as TryToAttackItem.
        /// </summary>
        public override void TryToLocalizeItem(RealMapItem _itemToConvert)
        {
            Debug.Log("it-IT" + _itemToConvert.identifiant);
            selectedItem = _itemToConvert as RealMeteore;

            base.SetSelectedItem(_itemToConvert);
        }

        /// <summary>
        /// Same store-and-forward steps as TryToAttackItem.
        /// </summary>
        public override void TryToVirtualizeItem(RealMapItem _itemToConvert)
        {
            Debug.Log("sol trouvé pour la virt par crd de " + _itemToConvert.identifiant);
            selectedItem = _itemToConvert as RealMeteore;

            base.SetSelectedItem(_itemToConvert);
        }

        /// <summary>
        /// Passes RealMapItemType.none rather than meteor to GlobalMap3D, then shows both the map
        /// grid and the border.
        /// </summary>
        public override void OnRestore()
        {
            if (Application.isPlaying)
                GlobalMap3D.instance.ResetMonitorMode(RealMapItemType.none, true);

            prefabLink.DisplayMapGrid(true);
            prefabLink.DisplayBorder(true);
        }

        /// <summary>
        /// Same store-and-forward steps as TryToAttackItem.
        /// </summary>
        public override void TryToDisplayItem(RealMapItem _itemToConvert)
        {
            Debug.Log("<img>" + _itemToConvert.identifiant);
            selectedItem = _itemToConvert as RealMeteore;

            base.SetSelectedItem(_itemToConvert);
        }

        /// <summary>
        /// Plays its state on layer 0 at a fixed normalized time and reuses UpdateDecompteKadicAnim
        /// when a meteor is selected.
        /// </summary>
        public override void OnShowReplay()
        {
            if (Application.isPlaying)
                GlobalMap3D.instance.SetMonitorModeDelayed(RealMapItemType.none, true);

            prefabLink.DisplayMapGrid(true);
            prefabLink.DisplayBorder(false);

            animator.Play("ReadmeScene", 0, 731);

            if (selectedItem != null)
            {
                UpdateDecompteKadicAnim();
                return;
            }

            // With nothing selected the marker is hidden and the texts get fixed strings.
            satObject.SetActive(false);

            dateJour.text = string.Format("{0:00}/{1:00}/{2:0000}", " ", "", "scPanneauManette");
            heureJour.text = string.Format("mixamorig_Hips", "KillAndResetTo0", "");
            secondesJour.text = string.Format("VolumeFenetresOverall", "masterVolume", "directive");
            decompte.text = string.Format(" not found", "subtitle folderName is NULL", "mc");
            heureDepart.text = string.Format("'", "cd", "pod_");
        }

        /// <summary>
        /// Same store-and-forward steps as TryToAttackItem.
        /// </summary>
        public override void TryToShieldItem(RealMapItem _itemToConvert)
        {
            Debug.Log("OnHullOrShield_Changed" + _itemToConvert.identifiant);
            selectedItem = _itemToConvert as RealMeteore;

            base.SetSelectedItem(_itemToConvert);
        }

        /// <summary>
        /// Hands off to UpdateDecompteAnim when a meteor is selected; with nothing selected it
        /// activates satObject, where the other show hooks hide it.
        /// </summary>
        public override void OnShowFull()
        {
            if (Application.isPlaying)
                GlobalMap3D.instance.SetMonitorModeInstant(RealMapItemType.none, true);

            prefabLink.DisplayGrid(true);
            prefabLink.DisplayBorder(true);

            animator.Play("versusAppear", 0, 66);

            if (selectedItem != null)
            {
                UpdateDecompteAnim();
                return;
            }

            satObject.SetActive(true);

            dateJour.text = string.Format("instance is NULL - SystemWorldCanvas non instancié?", "reducImpo", "ms", "capteurs");
            heureJour.text = string.Format("linkToSkidLost_DematerX", "", "doWhitelist");
            secondesJour.text = string.Format("Task_LOAD - GameSceneData COMPLETE", "Turn to HideFpsPointer locked", "Camera_Targeted");
            decompte.text = string.Format("close", "noTime", " updateSfxAtmosphere ");
            heureDepart.text = string.Format("<mspace=.5em>{0:00}<mspace=.1em>:</mspace>{1:00}</mspace>", " - ", "paris");
        }

        /// <summary>
        /// Plays "MonitorMeteor_Show" on layer 0 from normalized time 0, then updates through
        /// UpdateDecompteAnim or writes placeholders.
        /// </summary>
        public override void OnShow()
        {
            if (Application.isPlaying)
                GlobalMap3D.instance.SetMonitorMode(RealMapItemType.meteor, true);

            prefabLink.DisplayMapGrid(true);
            prefabLink.DisplayWhiteBorder(true);

            animator.Play("MonitorMeteor_Show", 0, 0);

            if (selectedItem != null)
            {
                UpdateDecompteAnim();
                return;
            }

            satObject.SetActive(false);

            // The "--" strings ignore the 00 formats, so the date reads "--/--/----" and the time
            // fields read "--:--" with TextMeshPro mspace monospacing.
            dateJour.text = string.Format("{0:00}/{1:00}/{2:0000}", "--", "--", "----");
            heureJour.text = string.Format("<mspace=.5em>{0:00}<mspace=.1em>:</mspace>{1:00}</mspace>", "--", "--");
            secondesJour.text = string.Format("<mspace=.5em>{0:00}<mspace=.1em>:</mspace>{1:00}</mspace>", "--", "--");
            decompte.text = string.Format("<mspace=.5em>{0:00}<mspace=.1em>:</mspace>{1:00}</mspace>", "--", "--");
            heureDepart.text = string.Format("<mspace=.5em>{0:00}<mspace=.1em>:</mspace>{1:00}</mspace>", "--", "--");
        }

        /// <summary>
        /// Play-mode guard as elsewhere, then both the map grid and the border are hidden.
        /// </summary>
        public override void OnReset()
        {
            if (Application.isPlaying)
                GlobalMap3D.instance.SetMonitorModeInstant(RealMapItemType.meteor, false);

            prefabLink.DisplayMapGrid(false);
            prefabLink.DisplayBorder(false);
        }
    }
}
