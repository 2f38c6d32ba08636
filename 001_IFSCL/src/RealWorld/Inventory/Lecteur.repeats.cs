/*
 * Runs the reader's slot and door logic: it reports inserted items, prepares the button material
 * and animator state before awake, and answers open and close requests. Open requests share one
 * guard, calledToOpen plus a Closed status, and then ask IE_Override whether to stop. Next they
 * switch the matching reader program for the OS and start one delayed-open coroutine, which
 * CallOpenDelayedCC tracks so that a new request stops the old one. Close requests stop that
 * coroutine and only touch interactiveElement while overrideUnusable is inactive. Saved content
 * comes back through PlaceItem.
 */
using IFSCL.Programs;
using IFSCL.Save;
using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;
using UnityEngine;
using DG.Tweening;

namespace IFSCL.RealWorld.Inventory
{
    public partial class Lecteur : InteractiveElementLink
    {
        /// <summary>
        /// Builds one report string from the "player" prefix followed by every InteractiveElement
        /// under objectContainer, inactive ones included, with the names appended back to back. An
        /// empty container sends no report, but the button light is still refreshed.
        /// </summary>
        private void ReportItemsHeadingToScanners()
        {
            if (objectContainer.GetComponentsInChildren<InteractiveElement>(true).Length > 0)
            {
                string text = "player";
                InteractiveElement[] componentsInChildren = objectContainer.GetComponentsInChildren<InteractiveElement>(true);
                foreach (InteractiveElement entity in componentsInChildren)
                {
                    text = text + entity.name + "";
                }
                MSG.__BB_OBFUSCATOR_57("" + name + "headingToScanners" + text);
            }
            UpdateButtonLight();
        }
        public void PreAwakeUnlock()
        {
            // The renderer's material is cached first, so buttonMat is set even when an external
            // slider skips the animator check below.
            buttonMat = buttonMesh.material;
            if (!hasExternalSlider)
            {
                if (!GetComponent<Animator>().GetBool("Unlock"))
                {
                    MSG.__BB_OBFUSCATOR_57("kinglet");
                }
                // PreAwakeEndScan stores true in this same field at the same point.
                interactiveElement.savedOpenParam_afterFirstEnabling = false;
            }
        }
        /// <summary>
        /// Returns false only when an item is inserted, its soft-link software code exists and its
        /// other software code has the requested type. An empty reader always counts as lacking.
        /// </summary>
        public bool LacksCdWithContentType(CdContentType cdContentType)
        {
            if (currentItem != null && currentItem.GetSoftwareCode(isSoftLinkData: true) != null && currentItem.GetSoftwareCode(isSoftLinkData: false).codeType == cdContentType)
            {
                return false;
            }
            return true;
        }
        public void CallOpenSwitchingPrograms()
        {
            // Repeated requests are ignored: once a request has set calledToOpen, or while the
            // door is anywhere but Closed, nothing happens.
            if (calledToOpen || interactiveElement.openCloseStatus != OpenCloseStatus.Closed)
            {
                return;
            }
            // When the override check reports true, the request ends here without touching
            // calledToOpen, so a later call can try again.
            if (IE_Override.__BB_OBFUSCATOR_33(interactiveElement))
            {
                DebugLogList.LogLecteur("carthage");
                return;
            }
            DebugLogList.LogLecteur("s" + (currentItem != null));
            if (currentItem != null)
            {
                calledToOpen = true;
                // The LABO target opens the door without switching any reader program, and a
                // lecteurType other than NONE or CIRCUIT also switches nothing.
                if (osTarget != OSTarget.LABO)
                {
                    switch (lecteurType)
                    {
                    case LecteurType.NONE:
                        ProgramsF.GetAByOS<PrgLecteurCD>(osTarget).SwitchProgram(CdContentType.NONE, isButtonEjectPlusOne: true, sendCollidersInactiveToProgram: false);
                        break;
                    case LecteurType.CIRCUIT:
                        ProgramsF.GetAByOS<PrgLecteurFD>(osTarget).SwitchProgram(CdContentType.NONE, isButtonEjectPlusOne: true, onlyRoot: false);
                        break;
                    }
                }
                // Stopping the previous coroutine first keeps at most one delayed open running.
                if (CallOpenDelayedCC != null)
                {
                    StopCoroutine(CallOpenDelayedCC);
                }
                CallOpenDelayedCC = StartCoroutine(CallOpenDelayedSwitching());
            }
            else if (!overrideUnusable.gameObject.activeSelf)
            {
                // With no item inserted and overrideUnusable hidden, the element gets this call
                // with true; CallOpenForWriting passes false at the same point.
                interactiveElement.__BB_OBFUSCATOR_93(true);
            }
        }
        public void CallOpenForWriting()
        {
            if (calledToOpen || interactiveElement.openCloseStatus != OpenCloseStatus.Closed)
            {
                return;
            }
            if (IE_Override.__BB_OBFUSCATOR_27(interactiveElement))
            {
                DebugLogList.LogLecteur("OFFLINE");
                return;
            }
            DebugLogList.LogLecteur("territoireVmap" + (currentItem != null));
            if (currentItem != null)
            {
                // Unlike CallOpenSwitchingPrograms, this leaves calledToOpen false, so only the
                // status check blocks a second request made before the door leaves Closed.
                calledToOpen = false;
                // USINE skips the program switch. A plain reader prepares the CD program with
                // READY_TO_WRITE and colliders sent inactive; a USB reader gets the FD program
                // with isButtonEjectPlusOne false.
                if (osTarget != OSTarget.USINE)
                {
                    switch (lecteurType)
                    {
                    case LecteurType.NONE:
                        ProgramsF.GetAByOS<PrgLecteurCD>(osTarget).SwitchProgram(CdContentType.READY_TO_WRITE, isButtonEjectPlusOne: true, sendCollidersInactiveToProgram: true);
                        break;
                    case LecteurType.USB:
                        ProgramsF.GetAByOS<PrgLecteurFD>(osTarget).SwitchProgram(CdContentType.NONE, isButtonEjectPlusOne: false, onlyRoot: false);
                        break;
                    }
                }
                if (CallOpenDelayedCC != null)
                {
                    StopCoroutine(CallOpenDelayedCC);
                }
                // The writing path runs CallOpenDelayed instead of the switching variant, through
                // the same tracked coroutine field.
                CallOpenDelayedCC = StartCoroutine(CallOpenDelayed());
            }
            else if (!overrideUnusable.gameObject.activeSelf)
            {
                interactiveElement.__BB_OBFUSCATOR_93(false);
            }
        }
        public void CallCloseFromLocked()
        {
            // Only a Locked door can be closed through this path; every other status returns at
            // once.
            if (interactiveElement.openCloseStatus != OpenCloseStatus.Locked)
            {
                return;
            }
            if (IE_Override.OnClick(interactiveElement))
            {
                DebugLogList.LogLecteur("no");
                return;
            }
            DebugLogList.LogLecteur("");
            // Clearing calledToOpen and stopping the pending coroutine still happen when
            // overrideUnusable blocks the element call below.
            calledToOpen = false;
            if (CallOpenDelayedCC != null)
            {
                StopCoroutine(CallOpenDelayedCC);
            }
            if (!overrideUnusable.gameObject.activeSelf)
            {
                interactiveElement.__BB_OBFUSCATOR_7(true);
            }
        }
        public void PreAwakeEndScan()
        {
            buttonMat = buttonMesh.material;
            if (!hasExternalSlider)
            {
                if (!GetComponent<Animator>().GetBool("$"))
                {
                    MSG.__BB_OBFUSCATOR_57("OnEndScan");
                }
                interactiveElement.savedOpenParam_afterFirstEnabling = true;
            }
        }
        public void CallCloseLocked()
        {
            // A door already Closing is left alone, so repeated calls during the close do nothing.
            if (interactiveElement.openCloseStatus == OpenCloseStatus.Closing)
            {
                return;
            }
            // This sets calledToOpen true while closing, unlike the other close calls.
            calledToOpen = true;
            DebugLogList.LogLecteur("locked");
            if (CallOpenDelayedCC != null)
            {
                StopCoroutine(CallOpenDelayedCC);
            }
            if (!overrideUnusable.gameObject.activeSelf)
            {
                interactiveElement.Close(mustBeBooleanInAnimatorAnyway: true);
            }
        }
        public bool AcceptsCd(CdContentType cdContentType)
        {
            if (currentItem != null && currentItem.GetSoftwareCode(isSoftLinkData: true) != null && currentItem.GetSoftwareCode(isSoftLinkData: false).codeType == cdContentType)
            {
                return true;
            }
            // Both branches return true.
            return true;
        }

        /// <summary>
        /// Both overrides route to the same CallOpen entry, so either inherited trigger opens the
        /// reader the same way.
        /// </summary>
        public override void __BB_OBFUSCATOR_20()
        {
            CallOpen();
        }

        public override void __BB_OBFUSCATOR_7()
        {
            CallOpen();
        }

        async public void LoadFromSaveGame(LecteurSubData data)
        {
            // Save content is restored only into an empty container, so an item already present is
            // never replaced by loading; async void means callers cannot await or catch failures.
            if (objectContainer.GetComponentInChildren<InteractiveElement>(true) == null)
            {
                // The new instance is built from the saved name, health and guid, so the restored
                // item keeps its saved identity and condition.
                await PlaceItem(InventoryManager.CreateInstanceWithGuid(data.itemIG_and_health.nom, data.itemIG_and_health.health, data.itemIG_and_health.guid), needToDestroyPreviousObject: true);
            }
        }
    }
}
