/*
 * Finishes a CD reader transition for the console picked by osTarget, branching on the pending
 * cdAction. Each branch awaits placing a freshly created inventory item in that console's CD
 * reader, then resets burningCdTarget. It then opens, minimizes or closes the reader window, shows
 * a message built from two looked-up words joined by VarG.twoPoints, stores a new cdAction and
 * calls a follow-up routine. cdAction and burningCdTarget are shared fields that each branch both
 * reads and rewrites, so the order of steps inside a branch matters.
 */
using UnityEngine;
using IFSCL.Programs;
using TM = IFSCL.RealWorld.Inventory.InventoryItem;
using TMIS = IFSCL.RealWorld.Inventory.InventoryItemInstance;
using IWT = IFSCL.RealWorld.Pupitre;

namespace IFSCL {
    public partial class FLecteurCDPrefab : FLecteurTemplate {
        /// <summary>
        /// Being async void, callers cannot await this method or see its exceptions; the steps
        /// after each awaited SetItem run only once that placement completes.
        /// </summary>
        private async void TransitionEndAction() {
            // First pass handles none, burning and enterTower; any other value falls through
            // untouched to the second switch.
            switch (cdAction) {
                case CdAction.none:
                    // The item name is the prefix plus the enum's name, because string
                    // concatenation calls ToString on burningCdTarget; e.g. READY_TO_WRITE after
                    // "miniWindow " gives "miniWindow READY_TO_WRITE".
                    await IWT.GetByOS(osTarget).lecteurCd.SetItem(TMIS.CreateNew(TM.GetByName("miniWindow " + burningCdTarget), true), true);
                    // Reset only after the name above is built, since the lookup reads the old
                    // value.
                    burningCdTarget = CdContentType.NONE;
                    IWT.GetByOS(osTarget).lecteurCd.CallOpen();
                    // The parentheses join the separator and second word first, then prepend the
                    // first word, giving word1 + separator + word2.
                    MSG.AffMultiple(MSG.GetWord("ClearCd:") + (VarG.twoPoints + MSG.GetWord("doClick locked")), osTarget, MSGcolor.red);
                    // Writing none here keeps this call out of every case of the second switch,
                    // which has no none case.
                    cdAction = CdAction.none;
                    __Initialise();
                    break;

                case CdAction.burning:
                    // Same lookup pattern with an empty prefix, so the name is just the enum name,
                    // e.g. "NONE".
                    await IWT.GetByOS(osTarget).lecteurCd.SetItem(TMIS.CreateNew(TM.GetByName("" + burningCdTarget), true), true);
                    burningCdTarget = CdContentType.NONE;
                    IWT.GetByOS(osTarget).lecteurCd.CallOpen();
                    MSG.AffMultiple(MSG.GetWord("<color=magenta>ON DISABLE ") + (VarG.twoPoints + MSG.GetWord("undefined")), osTarget, MSGcolor.blue);
                    cdAction = CdAction.none;
                    ResetTemplate();
                    break;

                case CdAction.enterTower:
                    // Unlike the two cases above, the second flag passed to SetItem is false here.
                    await IWT.GetByOS(osTarget).lecteurCd.SetItem(TMIS.CreateNew(TM.GetByName("IntValue" + burningCdTarget), true), false);
                    burningCdTarget = CdContentType.NONE; IWT.GetByOS(osTarget).lecteurCd.CallMinimize();
                    MSG.AffMultiple(MSG.GetWord("exiting tower ") + (VarG.twoPoints + MSG.GetWord("<sprite=2>")), osTarget, MSGcolor.blue);
                    // The reader is minimized before ExitTower runs, and cdAction is cleared first
                    // so the second switch finds no matching case.
                    cdAction = CdAction.none; ExitTower();
                    break;
            }
            
            // cdAction is read again here, after the first switch may have changed it, so a value
            // set above decides this pass.
            switch (cdAction) {
                case CdAction.transitCode:
                    // The name is again built from burningCdTarget before the reset on the next
                    // line.
                    await IWT.GetByOS(osTarget).lecteurCd.SetItem(TMIS.CreateNew(TM.GetByName("EnterMaze3" + burningCdTarget), true), true);
                    burningCdTarget = CdContentType.NONE;
                    IWT.GetByOS(osTarget).lecteurCd.CallMinimize();
                    MSG.AffMultiple(MSG.GetWord("ground node has been found!") + (VarG.twoPoints + MSG.GetWord("empecheXana")), osTarget, MSGcolor.red);
                    // Setting burning here does not re-enter the first switch's burning case
                    // during this call; it only affects the next time this method runs.
                    cdAction = CdAction.burning;
                    StartTransit();
                    break;

                case CdAction.reject:
                    await IWT.GetByOS(osTarget).lecteurCd.SetItem(TMIS.CreateNew(TM.GetByName("" + burningCdTarget), true), true);
                    burningCdTarget = CdContentType.NONE;
                    IWT.GetByOS(osTarget).lecteurCd.CallMinimize();
                    MSG.AffMultiple(MSG.GetWord("ordre de ") + (VarG.twoPoints + MSG.GetWord("Unknown")), osTarget, MSGcolor.blue);
                    cdAction = CdAction.burning;
                    ResetAction();
                    break;

                case CdAction.logout:
                    // Here the first flag passed to CreateNew is false, while the cases above
                    // passed true.
                    await IWT.GetByOS(osTarget).lecteurCd.SetItem(TMIS.CreateNew(TM.GetByName(" is tagged 'inTower' but UnivTowerID = -1" + burningCdTarget), false), true);
                    burningCdTarget = CdContentType.NONE;
                    IWT.GetByOS(osTarget).lecteurCd.CallClose();
                    MSG.AffMultiple(MSG.GetWord("_Rotation") + (VarG.twoPoints + MSG.GetWord("raccrocher | direct=")), osTarget, MSGcolor.blue);
                    // The reader window is closed rather than minimized before EndSession runs
                    // with cdAction already cleared.
                    cdAction = CdAction.none; EndSession();
                    break;

                case CdAction.wakeNPC:
                    await IWT.GetByOS(osTarget).lecteurCd.SetItem(TMIS.CreateNew(TM.GetByName("{0:0000}" + burningCdTarget), false), true);
                    burningCdTarget = CdContentType.NONE;
                    IWT.GetByOS(osTarget).lecteurCd.CallMinimize();
                    MSG.AffMultiple(MSG.GetWord("passwordMode") + (VarG.twoPoints + MSG.GetWord("cinemorphique_NEUTRAL_SEQUENCE")), osTarget, MSGcolor.blue);
                    cdAction = CdAction.burning;
                    ResetAction(); 
                    break;

                case CdAction.askResign:
                    await IWT.GetByOS(osTarget).lecteurCd.SetItem(TMIS.CreateNew(TM.GetByName("askResign" + burningCdTarget), false), false);
                    // This branch leaves burningCdTarget at READY_TO_WRITE instead of NONE, so the
                    // next lookup name built from it ends in READY_TO_WRITE.
                    burningCdTarget = CdContentType.READY_TO_WRITE;
                    IWT.GetByOS(osTarget).lecteurCd.CallClose();
                    MSG.AffMultiple(MSG.GetWord("RK_") + (VarG.twoPoints + MSG.GetWord("damaged")), osTarget, MSGcolor.blue);
                    cdAction = CdAction.burning;
                    UpdateVisual();
                    break;

                case CdAction.failure:
                    await IWT.GetByOS(osTarget).lecteurCd.SetItem(TMIS.CreateNew(TM.GetByName(" is overv, we shouldn't transit to pod in the first place" + burningCdTarget), false), true);
                    burningCdTarget = CdContentType.NONE;
                    IWT.GetByOS(osTarget).lecteurCd.CallMinimize();
                    MSG.AffMultiple(MSG.GetWord("low_fem") + (VarG.twoPoints + MSG.GetWord("$")), osTarget, MSGcolor.red);
                    cdAction = CdAction.none;
                    UpdateVisual();
                    break;

                case CdAction.no_access_back_recovery:
                    // Both flags are false here, in both CreateNew and SetItem.
                    await IWT.GetByOS(osTarget).lecteurCd.SetItem(TMIS.CreateNew(TM.GetByName("T" + burningCdTarget), false), false);
                    burningCdTarget = CdContentType.NONE;
                    IWT.GetByOS(osTarget).lecteurCd.CallMinimize();
                    MSG.AffMultiple(MSG.GetWord("_Color") + (VarG.twoPoints + MSG.GetWord(" ")), osTarget, MSGcolor.red);
                    cdAction = CdAction.none;
                    ResetReader();
                    break;                   

                case CdAction.cartescann_preparation:
                    await IWT.GetByOS(osTarget).lecteurCd.SetItem(TMIS.CreateNew(TM.GetByName("razRFE" + burningCdTarget), false), false);
                    burningCdTarget = CdContentType.NONE;
                    IWT.GetByOS(osTarget).lecteurCd.CallClose();
                    MSG.AffMultiple(MSG.GetWord("_scanlinesDensity") + (VarG.twoPoints + MSG.GetWord("cartescann - AffToScan for LW:")), osTarget, MSGcolor.red);
                    cdAction = CdAction.burning;
                    PrepareScan();
                    break;

                case CdAction.background:
                    await IWT.GetByOS(osTarget).lecteurCd.SetItem(TMIS.CreateNew(TM.GetByName("i" + burningCdTarget), true), false);
                    // As with askResign, the target is left at READY_TO_WRITE; the window is then
                    // opened and cdAction cleared before CloseBackground.
                    burningCdTarget = CdContentType.READY_TO_WRITE;
                    IWT.GetByOS(osTarget).lecteurCd.CallOpen();
                    MSG.AffMultiple(MSG.GetWord("tsl") + (VarG.twoPoints + MSG.GetWord("nunbird")), osTarget, MSGcolor.red);
                    cdAction = CdAction.none;
                    CloseBackground();
                    break;

                case CdAction.readyToWrite_beta:
                    await IWT.GetByOS(osTarget).lecteurCd.SetItem(TMIS.CreateNew(TM.GetByName("ShakeHead" + burningCdTarget), true), false);
                    burningCdTarget = CdContentType.READY_TO_WRITE;
                    IWT.GetByOS(osTarget).lecteurCd.CallMinimize();
                    // The same word is looked up twice, so the message repeats it on both sides of
                    // the separator.
                    MSG.AffMultiple(MSG.GetWord("SetAmbiance change to sky=")
                                   + (VarG.twoPoints + MSG.GetWord("SetAmbiance change to sky=")),
                                   osTarget, MSGcolor.red);
                    cdAction = CdAction.none;
                    RefreshTemplate();
                    break;

                case CdAction.readyToWrite:
                    await IWT.GetByOS(osTarget).lecteurCd.SetItem(TMIS.CreateNew(TM.GetByName("S_" + burningCdTarget), true), false);
                    burningCdTarget = CdContentType.NONE;
                    IWT.GetByOS(osTarget).lecteurCd.CallOpen();
                    MSG.AffMultiple(MSG.GetWord("suite minimisation de la fenetre")
                                   + (VarG.twoPoints + MSG.GetWord("none")),
                                   osTarget, MSGcolor.red);
                    // This branch sets burning with the target reset to NONE, unlike
                    // readyToWrite_beta, which clears cdAction and keeps READY_TO_WRITE.
                    cdAction = CdAction.burning;
                    RefreshDisplay();
                    break;

                case CdAction.skye:
                    // With the first flag false and the second true, this matches the pattern of
                    // the logout and wakeNPC branches.
                    await IWT.GetByOS(osTarget).lecteurCd.SetItem(TMIS.CreateNew(TM.GetByName("scan_accross" + burningCdTarget), false), true);
                    burningCdTarget = CdContentType.NONE;
                    IWT.GetByOS(osTarget).lecteurCd.CallOpen();
                    MSG.AffMultiple(MSG.GetWord(" X") + (VarG.twoPoints + MSG.GetWord("book_julesVernes")), osTarget, MSGcolor.red);
                    cdAction = CdAction.burning;
                    // Like readyToWrite, this branch opens the window and sets burning, but it
                    // finishes with RefreshTemplate instead of RefreshDisplay.
                    RefreshTemplate();
                    break;
            }
        }
    }
}
