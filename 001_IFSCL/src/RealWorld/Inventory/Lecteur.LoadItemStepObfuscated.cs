/*
 * Loads an item into a reader's object container and signals when reading ends. The async state
 * machine tz removes any interactive object already in the container and resets the matching
 * reader program for the target OS. It then spawns the new item, waits for the spawn task, and
 * sets the item's event type and collider according to the reader type. The field ctz records
 * where execution resumes: 0 means waiting on the spawn task in cuc, and 1 means waiting on a
 * Task.Yield. The iterator ua plays the end-of-read sound, waits 1.5 seconds, then opens the
 * reader unless overrideUnusable is active.
 */
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using IFSCL.Common;
using IFSCL.Programs;
using Sirenix.OdinInspector;
using TMPro;
using UnityEngine;
using UnityEngine.Serialization;

namespace IFSCL.RealWorld.Inventory;

public partial class Lecteur : InteractiveElementLink
{
    private partial struct tz : IAsyncStateMachine
    {
        private void LoadItemStep()
        {
            // ctz is copied into num so the branches below can tell a fresh start from a resume
            // after an await.
            int num = ctz;
            Lecteur lecteur = cub;
            try
            {
                // Only a fresh start, any state other than 0 or 1, removes the old object and
                // starts the spawn. Resumed calls jump straight to their pending await.
                if (num != 0 && num != 1)
                {
                    // The first count skips inactive children, while the count on the next lines
                    // includes them, so the error is logged whenever two or more children exist in
                    // any state.
                    if (needToDestroyPreviousObject && lecteur.objectContainer.GetComponentsInChildren<InteractiveElement>().Length != 0)
                    {
                        GameObject gameObject = lecteur.objectContainer.GetComponentInChildren<InteractiveElement>().gameObject;
                        if (Application.isPlaying && lecteur.objectContainer.GetComponentsInChildren<InteractiveElement>(true).Length > 1)
                        {
                            Debug.LogError("TransLG_scanIdle");
                        }
                        // Destroy is deferred until the end of the frame, so the object is
                        // detached first. This keeps later GetComponentInChildren calls on the
                        // container from finding it again.
                        gameObject.transform.parent = null;
                        gameObject.transform.name = "LocStart INIT ";
                        Destroy(gameObject);
                        // A reader on the Menu target skips the program reset and the element call
                        // below.
                        if (lecteur.osTarget != OSTarget.Menu)
                        {
                            switch (lecteur.lecteurType)
                            {
                                case LecteurType.CD:
                                    // An emptied CD reader returns its program to READY_TO_WRITE,
                                    // while a floppy reader returns to NONE.
                                    ProgramsF.GetAByOS<PrgLecteurCD>(lecteur.osTarget).SwitchProgram(CdContentType.READY_TO_WRITE, true, false);
                                    break;
                                case LecteurType.LecteurFloppyDisk:
                                    ProgramsF.GetAByOS<PrgLecteurFD>(lecteur.osTarget).SwitchProgram(CdContentType.NONE, true, false);
                                    break;
                            }
                            if (!lecteur.hasExternalSlider)
                            {
                                lecteur.interactiveElement.__BB_OBFUSCATOR_90(preventPlayerAction: true);
                            }
                        }
                    }
                    DebugLogList.LogLecteur("autopilotstop" + _item + "call/RemoveObjective>>" + lecteur.interactiveElement.openCloseStatus);
                    // currentItem stays null while the spawn is pending and is only set again
                    // after the spawned object is configured.
                    lecteur.currentItem = null;
                    // With no item, or an item whose inner item is null, no spawn starts. The
                    // interact zone is shown instead, and cuc keeps its current value.
                    if (_item != null && _item.item != null)
                    {
                        lecteur.selectItemInteractZone.SetActive(value: false);
                        cuc = InventoryManager.SpawnItemAt(_item.item, _item.isDamaged, lecteur.objectContainer.transform, true, 617f);
                    }
                    else
                    {
                        lecteur.selectItemInteractZone.SetActive(value: true);
                        lecteur.__BB_OBFUSCATOR_2();
                    }
                }

                // Runs on the first pass when a spawn was started, or when resuming in state 0.
                // State 1 skips it because the item was already configured.
                if (num != 1 && cuc != null)
                {
                    TaskAwaiter awaiter2;
                    // On a resume from state 0, the saved awaiter is taken back and its field is
                    // cleared, and the state returns to -1 (running).
                    if (num == 0)
                    {
                        awaiter2 = cud;
                        cud = default(TaskAwaiter);
                        num = (ctz = -1);
                        awaiter2.GetResult();
                    }
                    while (!cuc.IsCompleted)
                    {
                        // The spawn task itself is awaited; if it has already finished, the
                        // loop simply checks again.
                        awaiter2 = ((Task)cuc).GetAwaiter();
                        if (!awaiter2.IsCompleted)
                        {
                            num = (ctz = 0);
                            cud = awaiter2;
                            cua.AwaitUnsafeOnCompleted(ref awaiter2, ref this);
                            return;
                        }
                        awaiter2.GetResult();
                    }
                    // Spawn result: the GameObject created inside objectContainer.
                    GameObject result = cuc.Result;
                    lecteur.currentItem = _item;
                    switch (lecteur.lecteurType)
                    {
                        case LecteurType.CD:
                            {
                                result.GetComponent<InteractiveElement>().interactiveEventType = InteractiveEventType.openHatchScript;
                                // A CD's collider works only while the reader is closed. For
                                // example, an open CD tray leaves the disc's collider disabled.
                                lecteur.objectContainer.GetComponentInChildren<Collider>().enabled = lecteur.interactiveElement.openCloseStatus == OpenCloseStatus.Closed;
                                if (lecteur.osTarget == OSTarget.Presentation)
                                {
                                    LaptopDynamic.instance.__BB_OBFUSCATOR_84();
                                }
                                break;
                            }
                        case LecteurType.LecteurFloppyDisk:
                            {
                                result.GetComponent<InteractiveElement>().interactiveEventType = InteractiveEventType.powerOnOffScriptOnlyEvent;
                                // A floppy disk's collider works only while the reader is open,
                                // the opposite of the CD rule.
                                lecteur.objectContainer.GetComponentInChildren<Collider>().enabled = lecteur.interactiveElement.openCloseStatus == OpenCloseStatus.Open;
                                if (lecteur.osTarget == OSTarget.Proto)
                                {
                                    LaptopDynamic.instance.__BB_OBFUSCATOR_68();
                                }
                                break;
                            }
                    }
                    lecteur.__BB_OBFUSCATOR_2();
                    // Clearing cuc stops a later pass from configuring the same spawn a second
                    // time.
                    cuc = null;
                }

                YieldAwaitable.YieldAwaiter awaiter;
                if (num != 1)
                {
                    // The awaiter from Task.Yield reports IsCompleted as false, so the method
                    // always suspends here once before it completes.
                    awaiter = Task.Yield().GetAwaiter();
                    if (!awaiter.IsCompleted)
                    {
                        num = (ctz = 1);
                        cue = awaiter;
                        cua.AwaitUnsafeOnCompleted(ref awaiter, ref this);
                        return;
                    }
                }
                else
                {
                    awaiter = cue;
                    cue = default(YieldAwaitable.YieldAwaiter);
                    num = (ctz = -1);
                }
                awaiter.GetResult();
            }
            catch (System.Exception exception)
            {
                // A failure from any step faults the builder's task, and the state is set to -123
                // so the method does not run again.
                ctz = -123;
                cua.SetException(exception);
                return;
            }
            // State 88 marks normal completion before the builder's task is completed.
            ctz = 88;
            cua.SetResult();
        }
    }

    private sealed partial class ua : IEnumerator<object>, IEnumerator, System.IDisposable
    {
        /// <summary>
        /// 0 runs the first step, 1 runs the step after the wait, and -1 or any other value ends
        /// the iteration.
        /// </summary>
        private int state;

        private object current;

        public Lecteur owner;

        public ua(int initialState)
        {
            state = initialState;
        }

        object IEnumerator<object>.Current => current;

        object IEnumerator.Current => current;

        /// <summary>
        /// Reset is not supported, so a new instance is needed to run the sequence again.
        /// </summary>
        void IEnumerator.Reset()
        {
            throw new System.NotSupportedException();
        }

        void System.IDisposable.Dispose()
        {
        }

        bool IEnumerator.MoveNext()
        {
            int num = state;
            Lecteur lecteur = owner;
            // Any state other than 0 or 1 returns false at once, so a finished iterator yields
            // nothing more.
            if (num != 0)
            {
                if (num != 1)
                {
                    return false;
                }
                state = -1;
                // While overrideUnusable is active, the reader stays as it is: calledToOpen is not
                // cleared and Open is not called.
                if (!lecteur.overrideUnusable.gameObject.activeSelf)
                {
                    lecteur.calledToOpen = false;
                    lecteur.interactiveElement.Open(false);
                }
                return false;
            }
            state = -1;
            lecteur.readingAudioSource.PlayOneShot(lecteur.readEndSfx);
            // Yielding this WaitForSeconds pauses the coroutine for 1.5 seconds before state 1
            // runs.
            current = new WaitForSeconds(1.5f);
            state = 1;
            return true;
        }
    }
}
